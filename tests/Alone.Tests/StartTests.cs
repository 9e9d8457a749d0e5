/*
 * Tests the host start-up, the intro and the end of the game. They check the settings made by the
 * host's Start, the order of the intro texts and that any key skips the intro. They also cover the
 * bed, which refuses sleep until every noise source is quieted, and then the credits, the skip
 * dialog and the final Game Over screen.
 */
using AdventureLib;
using PixelEngine;
using UnityEngine;
using Xunit;

namespace Alone.Tests
{
    public class StartTests
    {
        [Fact]
        public void HostStartSetsTheStoreAndScaleAndStartsTheIntro()
        {
            // skipIntro is false, so the intro state is still current when the checks run.
            GameHarness game = new GameHarness(skipIntro: false);

            Assert.True(game.Host.IsTrialMode);
            Assert.Equal(EAppStore.EAppStore_Default, AppStore.StoreType);
            Assert.Equal("YOUR_FREE_APP_ID", AppStore.AppID);
            Assert.Equal("http://www.gamestudio.example/p/android.html", PixGameBase.WebsiteURL);
            // The host sets the pixel scale to 8. This static value overrides the 1 that
            // EngineTests sets.
            Assert.Equal(8, PixGame.PixelScale);
            Assert.IsType<AloneGame>(game.Host.Game);
            Assert.IsType<IntroGameState>(game.Host.Game.CurrentState);
        }

        [Fact]
        public void IntroPlaysTheBusTheCreditsThenTheHouse()
        {
            GameHarness game = new GameHarness(skipIntro: false);

            // 2000 frames are about 33 s, long enough for the whole intro to run on its own into
            // the game.
            game.Run(2000);

            Assert.Equal(new[] { "<sigh>", "Quiet, Please!", "A Brarafen Software Game",
                "Finally home...\nI need some peace and quiet." }, game.Seen.GetRange(0, 4));
            Assert.IsType<InGame>(game.Host.Game.CurrentState);
            Assert.IsType<FrontStreet>(game.Player.Room);
            Assert.Equal(game.Player.Room.StartMoveX, game.Player.X);
        }

        [Fact]
        public void AnyKeySkipsTheIntro()
        {
            GameHarness game = new GameHarness(skipIntro: false);
            game.Run(100);

            Assert.Contains("Finally home...", game.Press(KeyCode.X));
            Assert.IsType<InGame>(game.Host.Game.CurrentState);
        }

        /// <summary>
        /// Quiets each noise source directly through its objects instead of by play. The single
        /// frame lets the game react to the wine before the music is turned off.
        /// </summary>
        private static void QuietTheHouse(GameHarness game)
        {
            LivingRoom living = game.Room<LivingRoom>();
            living.Dad.Sleep();
            living.TV.Interact(game.Player);
            game.Find<Table>(game.Room<Kitchen>()).AddItem(new WineBottle(), true);
            game.Run(1);
            PhoneDock.Instance.MusicOn = false;
            GrandfatherClock clock = game.Room<DiningRoom>().Clock;
            // The key, then two interactions, should leave the clock unlocked and its pendulum
            // stopped.
            clock.ItemInteract(new ClockKey());
            clock.Interact(game.Player);
            clock.Interact(game.Player);
            Brother.Instance.InBed = true;
            game.World.Kittens.ForEach(kitten => kitten.Sleep());
            Peabody.Instance.Lawnmower.Interact(game.Player);
        }

        [Fact]
        public void BedRefusesWhileNoisyThenEndsTheGameWhenQuiet()
        {
            GameHarness game = new GameHarness();
            Bedroom bedroom = game.Room<Bedroom>();
            game.PutPlayerAt(game.Find<Bed>(bedroom));

            Assert.Contains("Space: Go to Sleep", game.Screen);
            // While anything is still noisy, the bed refuses.
            Assert.Contains("too noisy", game.Press(KeyCode.Space));

            QuietTheHouse(game);
            game.Press(KeyCode.Space);
            // About 7 s after lying down, the credits are running and no prompts are shown.
            game.Run(400);
            Assert.True(game.World.InCredits);
            Assert.DoesNotContain("Space:", game.Screen);

            game.Run(3000);
            Assert.True(game.SawText("Playtesting:"));
            Assert.Equal("Game Over", game.Screen);
        }

        [Fact]
        public void EscapeDuringTheCreditsAsksThenEndsThem()
        {
            GameHarness game = new GameHarness();
            QuietTheHouse(game);
            game.PutPlayerAt(game.Find<Bed>(game.Room<Bedroom>()));
            game.Press(KeyCode.Space);
            game.Run(400);

            // Escape asks first, and Return confirms. A further Escape leaves the Game Over screen
            // as it is.
            Assert.Contains("Skip the credits?", game.Press(KeyCode.Escape));
            Assert.Equal("Game Over", game.Press(KeyCode.Return));
            Assert.Equal("Game Over", game.Press(KeyCode.Escape));
        }
    }
}
