/*
 * Scenario tests for the front of the house, played through GameHarness as the player would play
 * them. Each test builds a new harness, places the girl next to an object, hands her items and
 * presses keys. It then checks the prompt and speech text on screen, as well as the state of
 * objects such as Mom, the clock, the TV, Dad and the phone dock. Static singletons such as
 * Mom.Instance and PhoneDock.Instance are read directly to check the outcome.
 */
using System.Collections.Generic;
using AdventureLib;
using PixelEngine;
using UnityEngine;
using Xunit;

namespace Alone.Tests
{
    /// <summary>Mom, the clock, the TV and Dad, and the music.</summary>
    public class FrontOfHouseTests
    {
        /// <summary>
        /// Stands in as the achievement interface and records each awarded name, so a test can
        /// check which achievements were given and how many times.
        /// </summary>
        private class Achievements : IAchievementInterface
        {
            public List<string> Awarded = new List<string>();
            public void AwardAchievement(string name) { Awarded.Add(name); }
        }

        /// <summary>
        /// Hand first picks the wine out of the garage fridge, so the fridge is left empty.
        /// Pressing X at the kitchen table then puts the wine on it.
        /// </summary>
        private static void GiveMomWine(GameHarness game)
        {
            WineBottle wine = (WineBottle)game.Find<Fridge>(game.Room<Garage>()).Item;
            game.Hand(wine);
            game.PutPlayerAt(game.Find<Table>(game.Room<Kitchen>()));
            game.Press(KeyCode.X);
        }

        [Fact]
        public void WineOnTheKitchenTableDistractsMomWhoThenGoesUpToMeditate()
        {
            GameHarness game = new GameHarness();
            Table table = game.Find<Table>(game.Room<Kitchen>());
            game.Hand(new Steak());
            game.PutPlayerAt(table);
            game.Press(KeyCode.X);
            Assert.False(Mom.Instance.Distracted);
            // The table holds one item, so the steak is removed first to make room for the wine.
            table.RemoveItem(table.Item, true);

            GiveMomWine(game);
            Assert.True(Mom.Instance.Distracted);
            Assert.Contains("Thanks, honey!\nGo on upstairs if you like.", game.Screen);
            // The wine can no longer collide, so no "Pick up Wine" prompt appears while Mom has
            // it.
            Assert.False(table.Item.CollisionEnabled);
            Assert.DoesNotContain("Pick up Wine", game.Screen);
            Assert.Contains(Mom.Instance, game.World.Scene.Objects);

            // The 60 here is an x position in game pixels, not a frame count. Moving to the dining
            // room changes the current scene, and Mom is expected gone from it with her meditating
            // form in the parents' bedroom.
            game.PutPlayer(game.Room<DiningRoom>(), 60);
            Assert.DoesNotContain(Mom.Instance, game.World.Scene.Objects);
            Assert.IsType<BedroomParents>(MomMeditating.Instance.Room);
            Assert.True(PhoneDock.Instance.Docked && PhoneDock.Instance.MusicOn);
        }

        [Fact]
        public void ClockKeyUnlocksTheClockWhosePendulumStopsForGood()
        {
            GameHarness game = new GameHarness();
            GrandfatherClock clock = game.Room<DiningRoom>().Clock;
            game.PutPlayerAt(clock);
            Assert.Contains("Space: Open Grandfather Clock", game.Screen);
            Assert.Contains("It's locked.", game.Press(KeyCode.Space));
            Assert.False(clock.Open);

            game.Hand(game.Find<Cupboard>(game.Room<BedroomParents>()).Item);
            // Hand changes the item without running a frame, so Run(1) draws the new prompt.
            Assert.Contains("X: Unlock Grandfather Clock", game.Run(1));
            game.Press(KeyCode.X);
            // Unlocking uses up the key.
            Assert.Null(game.Player.Item);

            Assert.Contains("Space: Stop Pendulum", game.Press(KeyCode.Space));
            game.Hand(new Steak());
            // With the steak in hand, X offers only Drop. After the pendulum stops, no Space
            // prompt is left.
            Assert.Contains("X: Drop Steak", game.Run(1));
            Assert.DoesNotContain("Space:", game.Press(KeyCode.Space));
            Assert.False(clock.Ticking);
        }

        [Fact]
        public void DadTurnsTheTvBackOnUntilTheDishIsBroken()
        {
            GameHarness game = new GameHarness();
            LivingRoom living = game.Room<LivingRoom>();
            game.PutPlayerAt(living.TV);
            Assert.Contains("Space: Turn TV Off", game.Screen);
            Assert.Contains("Space: Turn TV On", game.Press(KeyCode.Space));
            // 60 frames are one second, which is enough for Dad to have turned the TV back on.
            game.Run(60);
            Assert.True(living.TV.On);

            SatteliteDish dish = game.Find<SatteliteDish>(game.Room<Porch>());
            game.PutPlayerAt(dish);
            Assert.Contains("With what?", game.Press(KeyCode.Space));
            game.Hand(new Steak());
            // The dish takes an item, but the steak is refused. Only the end-table item from the
            // right attic works.
            Assert.Contains("X: Short out TV Antenna with Steak", game.Run(1));
            Assert.Contains("That won't work!", game.Press(KeyCode.X));
            game.Hand(game.Find<EndTable>(game.Room<AtticRight>()).Item);
            Assert.Contains("Ha! No more\nTV signals tonight!", game.Press(KeyCode.X));

            Assert.True(living.Dad.Sleeping);
            Assert.Equal(0.5f, AloneRoom.DesiredLightLevel);
            Assert.Equal("It's getting dark and\nhe's *still* mowing...", game.Room<FrontYard>().PlayerSayText);
            game.PutPlayerAt(living.TV);
            // With the dish shorted, the TV is turned off and on again and shows the Broken
            // sequence. After it is switched off once more, ten seconds pass without it coming
            // back on.
            game.Press(KeyCode.Space);
            game.Press(KeyCode.Space);
            Assert.Equal("Broken", living.TV.Animation.CurrentSequence.Name);
            game.Press(KeyCode.Space);
            game.Run(600);
            Assert.False(living.TV.On);
        }

        [Fact]
        public void MusicOffWakesMomUnlessTheGirlWearsSlippers()
        {
            GameHarness game = new GameHarness();
            Achievements achievements = new Achievements();
            BedroomParents parents = game.Room<BedroomParents>();
            GiveMomWine(game);
            // The x of 60 in the dining room is the same placement that moved Mom upstairs in the
            // wine test, so the dock is docked and playing here.
            game.PutPlayer(game.Room<DiningRoom>(), 60);
            game.PutPlayerAt(PhoneDock.Instance);

            Assert.Contains("Space: Turn Music Off", game.Screen);
            game.Press(KeyCode.Space);
            Assert.False(PhoneDock.Instance.MusicOn);
            // Once off, the music refuses to be turned back on by the girl.
            Assert.Contains("I don't want that back on!", game.Press(KeyCode.Space));
            // Walking left for 200 frames without slippers wakes Mom, who then turns the music
            // back on.
            game.Run(200, KeyCode.LeftArrow);
            Assert.True(game.SawText("Uhnm? Huh?\nMy music!"));
            game.Run(200);
            Assert.True(game.SawText("Darn, she heard me!"));
            Assert.True(PhoneDock.Instance.MusicOn);
            game.PutPlayerAt(PhoneDock.Instance);
            Assert.Contains("She'll see me!", game.Press(KeyCode.Space));

            // Ten seconds pass before she tries again.
            game.Run(600);
            game.PutPlayerAt(game.Find<Slippers>(game.Room<Bedroom>()));
            Assert.Contains("Space: Wear Slippers", game.Screen);
            game.Press(KeyCode.Space);
            Assert.Equal("GirlSlippers", game.Player.Image.Name);
            game.PutPlayerAt(PhoneDock.Instance);
            game.Press(KeyCode.Space);
            // The slippers change the run speed, which is measured in screen pixels and so scales
            // with the harness scale.
            Assert.Equal(250 * GameHarness.Scale, game.Player.RunSpeed);
            // The interface is set only now, so Awarded records just the successful switch-off
            // that follows.
            AppStore.AchievementInterface = achievements;
            game.Run(300, KeyCode.LeftArrow);
            Assert.IsType<Hallway>(game.Player.Room);
            Assert.False(PhoneDock.Instance.MusicOn);
            Assert.Equal(new[] { "MusicOff" }, achievements.Awarded);
        }
    }
}
