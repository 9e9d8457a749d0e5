/*
 * Runs the end of the game from the object's own Update. It fades the scene out, clears the world
 * down to itself, and starts the scrolling credits. When the credits finish, they call InGame's
 * game-over screen. The scripted sequence is never added to the game as an object. It advances
 * only through the endSequence.Update call at the end of Update, so it stops as soon as this
 * object is removed. Each update, the Interrupt input opens the credit interrupt, and a full fade
 * turns off depth sorting.
 */
using Microsoft.Xna.Framework;
using PixelEngine;

namespace Alone {
  public class EndingSequence : PixelEngine.PixObject
  {
    private PixelEngine.ScriptedSequence endSequence;
    private PixelEngine.ScrollingCredits credits;

    public EndingSequence() {
      // FinishAction is bound to InGame.Instance when this constructor runs, not when the credits
      // end. That instance must already exist here: a null Instance throws while the delegate is
      // being made.
      credits = new PixelEngine.ScrollingCredits() {
        Credits = new string[] {"Quiet, Please!",
                                        "",
                                        "",
                                        "A Brarafen Software Game",
                                        "http://www.studio.example",
                                        "Twitter: @ExampleStudio",
                                        "",
                                        "",
                                        "Programming, Art, Sound:",
                                        "",
                                        " Alex Sample",
                                        "",
                                        "",
                                        "Game Design:",
                                        "",
                                        " Alex Sample",
                                        " Jordan Example",
                                        "",
                                        "",
                                        "Playtesting:",
                                        "",
                                        " Jordan Example",
                                        " Tester One",
                                        " Tester Two",
                                        " Studio One",
                                        " Studio Two",
                                        " Studio Three",
                                        " Tester Three",
                                        " Studio Four",
                                        " Studio Five",
                                        " Tester Four",
                                        " Tester Five",
                                        "",
                                        "",
                                        "Font:",
                                        "",
                                        "Font Designer",
                                        "",
                                        "",
                                        "Thanks to the following",
                                        "freesound.org users:",
                                        "",
                                        " sounduser01",
                                        " sounduser02",
                                        " sounduser03",
                                        " sounduser04",
                                        " sounduser05",
                                        " sounduser06",
                                        " sounduser07",
                                        " sounduser08",
                                        " sounduser09",
                                        " sounduser10",
                                        " sounduser11",
                                        " sounduser12",
                                        " sounduser13",
                                        " sounduser14",
                                        " sounduser15",
                                        " sounduser16",
                                        " sounduser17",
                                        " sounduser18",
                                        " sounduser19",
                                        " sounduser20",
                                        " sounduser21",
                                        " sounduser22",
                                        " sounduser23",
                                        " sounduser24",
                                        " sounduser25"},
        FinishAction = InGame.Instance.ShowGameOver
      };

      // Step one lasts six seconds and starts a fade-out of 5. The step with no length that
      // follows waits for that time before it rebuilds the world.
      endSequence = new PixelEngine.ScriptedSequence();
      endSequence.Steps = new PixelEngine.SequenceStep[] {
        new PixelEngine.SequenceStep() {
          StepLengthSeconds = 6,
          StartAction = delegate {
            InGame.Instance.FadeOut(5);
          }
        },
        new PixelEngine.SequenceStep() {
          StartAction = delegate {
            // Resetting the camera to 0,0 makes the credits draw from the screen origin. This
            // holds even if the camera was last moved elsewhere in the level.
            InGame.Instance.InCredits = true;

            PixelEngine.PixGame.Instance.CameraX = PixelEngine.PixGame.Instance.CameraY = 0;
            // Keeping this object alive is essential. Its Update is the only thing that drives
            // endSequence, and it also handles the Interrupt input.
            PixelEngine.PixGame.Instance.RemoveAllObjectsExcept(this);
            PixelEngine.PixGame.Instance.AddObject(credits);
            // A fade-in of 0 removes the black cover at once, so the credits show straight away on
            // the black background set next.
            InGame.Instance.FadeIn(0);
            PixelEngine.PixGame.Instance.BackgroundColor =
              PixelEngine.PixColor.Black;
          }
        }
      };
    }

    public override void AddedToGame()
    {
      base.AddedToGame();

      // The script only begins once the object is in the game. Building it does not start it.
      endSequence.Start();
    }

    public override void Update(float secondsElapsed)
    {
      base.Update(secondsElapsed);

      // The interrupt check runs before the sequence update in every frame, including during the
      // fade-out before the credits appear.
      if (PixelEngine.PixGameBase.InputManager.WasClicked("Interrupt")) {
        InGame.Instance.ShowCreditInterrupt();
        // Clearing pressed input stops the same click from being seen again by anything else that
        // reads the input manager this frame.
        PixelEngine.PixGameBase.InputManager.ClearPressed();
      }

      // This is an exact float comparison. Depth sorting is only suppressed once FadeLevel reaches
      // exactly 1.
      if (InGame.Instance.FadeLevel == 1) {
        PixelEngine.PixGameBase.SuppressDepthSort = true;
      }

      // The sequence advances after input handling, using the same elapsed time as the base
      // update.
      endSequence.Update(secondsElapsed);
    }
  }
}
