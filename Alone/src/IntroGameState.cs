/*
 * Plays the title intro: a school bus crossing the screen while the camera sways, a girl opening a
 * window and sighing, then title credits, then the switch to the "InGame" state. The constructor
 * builds the UI, the fade, the credits and a script whose steps read fields at run time. Start
 * builds the scene objects and the looping bus sound, then adds and starts the script. Update lets
 * the player skip to "InGame" and, while doBus holds, drives the sway and the bus volume. Stop
 * silences the bus sound if the state ends before the script does.
 */
using System;
using Microsoft.Xna.Framework;
using PixelEngine;

namespace Alone {
  public class IntroGameState : PixelEngine.UIGameState
  {
    private PixelEngine.ScriptedSequence introSequence;
    private PixelEngine.PixDrawable schoolBus;
    private GirlOnBus girlOnBus;
    private PixelEngine.PixSoundInstance busSound;
    /// <summary>
    /// While true, Update keeps moving the camera and adjusting the bus volume. The script's
    /// seventh step clears it.
    /// </summary>
    private bool doBus = true;
    /// <summary>
    /// These are vertical camera offsets for the sway: desiredY is the target, and currentY eases
    /// toward it.
    /// </summary>
    private float desiredY;
    private float currentY;
    private PixelEngine.FadeCredits introCredits;
    /// <summary>
    /// Update only accepts the non-touch skip while this is false. The fade-out step resets it.
    /// </summary>
    private bool pressStartVisible = false;
    private PixelEngine.PixText pressStartText;
    private PixelEngine.ScreenFade screenFade;
    private LetterBox letterBox;
    private PixelEngine.Dock mainDock;

    public IntroGameState() {
      UpdateWhenPaused = false;
      DrawScene = true;

      mainDock = new PixelEngine.Dock();
      Element = mainDock;

      letterBox = new LetterBox();
      mainDock.Children.Add(letterBox);

      introSequence = new PixelEngine.ScriptedSequence();
      // The step delegates use girlOnBus, busSound and screenFade only when a step starts. Start
      // assigns girlOnBus and busSound before it starts the script, which keeps them non-null by
      // then.
      introSequence.Steps = new PixelEngine.SequenceStep[] {
        new PixelEngine.SequenceStep() {
          StepLengthSeconds = 10,
          StartAction = delegate {
            screenFade.FadeIn(2);
          }
        },
        new PixelEngine.SequenceStep() {
          StepLengthSeconds = 1,
          StartAction = delegate {
            girlOnBus.Animation.PlaySequence("StartOpen");
          }
        },
        new PixelEngine.SequenceStep() {
          StepLengthSeconds = 3,
          StartAction = delegate {
            girlOnBus.Animation.PlaySequence("EndOpen");
            PixelEngine.PixGame.Instance.PlaySound("OpenWindow");
          }
        },
        new PixelEngine.SequenceStep() {
          StepLengthSeconds = 3,
          StartAction = delegate {
            girlOnBus.SayText("<sigh>", 2);
          }
        },
        new PixelEngine.SequenceStep() {
          StepLengthSeconds = 1.5f,
          StartAction = delegate {
            pressStartVisible = false;
            PixelEngine.PixGame.Instance.RemoveObject(pressStartText);
            screenFade.FadeOut(1.5f);
          }
        },
        new PixelEngine.SequenceStep() {
          StepLengthSeconds = 5,
          StartAction = delegate {
            // Clearing busSound after stopping it lets both the volume update in Update and Stop
            // skip the sound from now on.
            busSound.Stop();
            busSound = null;
            PixelEngine.PixGame.Instance.PlaySound("BusStop");
          }
        },
        new PixelEngine.SequenceStep() {
          StartAction = delegate {
            // doBus is cleared before the world is emptied, so later updates no longer touch the
            // camera or the removed sound. Only introSequence survives the removal, so the script
            // keeps running while the title credits play.
            doBus = false;
            PixelEngine.PixGame.Instance.RemoveAllObjectsExcept(introSequence);
            screenFade.FadeIn(0);
            PixelEngine.PixGame.Instance.AddObject(introCredits);
          },
          FinishCheck = (seq) =>
          {
            return introCredits.Finished;
          }
        },
        new PixelEngine.SequenceStep() {
          StartAction = delegate {
            PixelEngine.PixGame.Instance.SetGameState("InGame");
          }
        }
      };

      pressStartText = new PixelEngine.PixText() {
        Text = "Press Start"
      };
      // The text is centred horizontally and placed at 60% of screen height. For example, on a
      // 720-pixel screen it sits at Y 432.
      pressStartText.X = (PixelEngine.PixGame.Instance.ScreenWidth - pressStartText.Width) / 2;
      pressStartText.Y = PixelEngine.PixGame.Instance.ScreenHeight * 0.6f;

      introCredits = new PixelEngine.FadeCredits() {
        Credits = new string[] { "Quiet, Please!",
                                        "A Brarafen Software Game" },
        Centered = true
      };

      mainDock.Children.Add(new PixelEngine.TouchButton("Interrupt") {
        HorizontalAlignment = EHorizontalAlignment.Right,
        VerticalAlignment = EVerticalAlignment.Bottom
      });

      screenFade = new PixelEngine.ScreenFade(PixelEngine.PixColor.Black, 0.01f);
    }

    public override void Start()
    {
      base.Start();

      pressStartVisible = false;

      schoolBus = new PixelEngine.PixDrawable() {
        Image = PixelEngine.PixGame.Instance.GetImage("Schoolbus"),
        Depth = 0.6f,
        Scale = PixelEngine.PixGame.PixelScale
      };

      // x and y centre the bus image on screen. Every figure and wheel below is positioned as an
      // offset from them.
      float x = (PixelEngine.PixGame.Instance.ScreenWidth - schoolBus.Width) / 2;
      float y = (PixelEngine.PixGame.Instance.ScreenHeight - schoolBus.Height) / 2;
      schoolBus.X = x;
      schoolBus.Y = y;

      PixelEngine.PixGame.Instance.BackgroundColor = PixelEngine.PixColor.Black;

      PixelEngine.PixGame.Instance.AddObject(screenFade);
      PixelEngine.PixGame.Instance.AddObject(schoolBus);

      BusTire busTire = new BusTire();
      // Offsets are in bus-image pixels times PixelScale, so the wheels stay aligned at any scale.
      busTire.X = x + (PixelEngine.PixGame.PixelScale * 23);
      busTire.Y = y + (PixelEngine.PixGame.PixelScale * 63);
      PixelEngine.PixGame.Instance.AddObject(busTire);

      busTire = new BusTire();
      busTire.X = x + (PixelEngine.PixGame.PixelScale * 117);
      busTire.Y = y + (PixelEngine.PixGame.PixelScale * 63);
      PixelEngine.PixGame.Instance.AddObject(busTire);

      // The loop starts silent. Update then sets its volume from the fade's current value, so the
      // sound follows the fade.
      busSound = PixelEngine.PixGame.Instance.StartSound("Bus", true, 0);
      busSound.SetVolume(0);

      desiredY = 0;

      girlOnBus = new GirlOnBus();
      girlOnBus.X = x + (PixelEngine.PixGame.PixelScale * 63);
      girlOnBus.Y = y + (PixelEngine.PixGame.PixelScale * 14);
      girlOnBus.Animation.PlaySequence("Sit");
      PixelEngine.PixGame.Instance.AddObject(girlOnBus);

      KidOnBus kid = new KidOnBus();
      kid.X = x + (PixelEngine.PixGame.PixelScale * -3);
      kid.Y = y + (PixelEngine.PixGame.PixelScale * 14);
      kid.Animation.PlaySequence("Kid0");
      PixelEngine.PixGame.Instance.AddObject(kid);

      kid = new KidOnBus();
      kid.X = x + (PixelEngine.PixGame.PixelScale * 19);
      kid.Y = y + (PixelEngine.PixGame.PixelScale * 14);
      kid.Animation.PlaySequence("Kid1");
      PixelEngine.PixGame.Instance.AddObject(kid);

      kid = new KidOnBus();
      kid.X = x + (PixelEngine.PixGame.PixelScale * 41);
      kid.Y = y + (PixelEngine.PixGame.PixelScale * 14);
      kid.Animation.PlaySequence("Kid2");
      PixelEngine.PixGame.Instance.AddObject(kid);

      kid = new KidOnBus();
      kid.X = x + (PixelEngine.PixGame.PixelScale * 85);
      kid.Y = y + (PixelEngine.PixGame.PixelScale * 14);
      kid.Animation.PlaySequence("Kid3");
      PixelEngine.PixGame.Instance.AddObject(kid);

      kid = new KidOnBus();
      kid.X = x + (PixelEngine.PixGame.PixelScale * 107);
      kid.Y = y + (PixelEngine.PixGame.PixelScale * 14);
      kid.Animation.PlaySequence("Kid4");
      PixelEngine.PixGame.Instance.AddObject(kid);

      kid = new KidOnBus();
      kid.X = x + (PixelEngine.PixGame.PixelScale * 129);
      kid.Y = y + (PixelEngine.PixGame.PixelScale * 14);
      kid.Animation.PlaySequence("Kid5");
      PixelEngine.PixGame.Instance.AddObject(kid);

      // currentY begins at a random offset, so the first frames already show a bus that is not
      // level.
      currentY = PixelEngine.PixGameBase.Random.Next() *
        PixelEngine.PixGame.PixelScale * 2;

      doBus = true;

      // The visible area is the bus's centred rectangle, using integer division, minus two scaled
      // pixels at the bottom. For example, with a 1280x720 screen, an 800x300 bus and PixelScale
      // 4, the area is (240, 210, 800, 292).
      letterBox.SetVisibleArea(new Rectangle((PixelEngine.PixGame.Instance.ScreenWidth -
        (int)schoolBus.Width) / 2,
        (PixelEngine.PixGame.Instance.ScreenHeight - (int)schoolBus.Height) / 2,
        (int)schoolBus.Width, (int)schoolBus.Height -
        (PixelEngine.PixGame.PixelScale * 2)));

      // The script is added as a game object, which keeps it updating. This is also why step seven
      // exempts it from RemoveAllObjectsExcept.
      PixelEngine.PixGame.Instance.AddObject(introSequence);
      introSequence.Start();
    }

    public override void Stop()
    {
      base.Stop();

      // This check covers leaving the state, for example by skipping, before the step that stops
      // the looping bus sound.
      if (busSound != null) {
        busSound.Stop();
        busSound = null;
      }
    }

    public override void Update(float secondsElapsed)
    {
      base.Update(secondsElapsed);

      // On touch devices only the Interrupt button skips. On other devices any initial input
      // skips, unless pressStartVisible is set. The early return keeps the sway code from running
      // after the state change.
      if (PixelEngine.PixGameBase.SupportsTouch) {
        if (PixelEngine.PixGameBase.InputManager.WasClicked("Interrupt")) {
          PixelEngine.PixGame.Instance.SetGameState("InGame");
          return;
        }
      } else if (!pressStartVisible &&
          PixelEngine.PixGameBase.InputManager.GetInitialInput(true, true)) {
        PixelEngine.PixGame.Instance.SetGameState("InGame");
        return;
      }

      if (doBus) {
        if (busSound != null) {
          busSound.SetVolume(screenFade.CurrentValue);
        }

        // A new target height is picked only when a random draw falls below 0.05. Between picks,
        // the camera keeps drifting toward the previous target.
        if (PixelEngine.PixGameBase.Random.Next() < 0.05f) {
          desiredY = PixelEngine.PixGameBase.Random.Next() *
            PixelEngine.PixGame.PixelScale * 2;
        }

        // The 0.04 factor is applied once per update and ignores secondsElapsed, so the speed of
        // the sway depends on the frame rate.
        currentY = PixelEngine.PixUtil.Lerp(currentY, desiredY, 0.04f);

        // The cast to int keeps the camera on whole pixels while currentY keeps its fractional
        // progress.
        PixelEngine.PixGame.Instance.CameraY = (int)currentY;
      }
    }
  }
}
