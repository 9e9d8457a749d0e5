/*
 * Exercises the brother through GameHarness: following the girl out of his bedroom with random
 * chatter, the #that# and #item# placeholders in his speech, a comic that sets him reading and a
 * tickle that ends it, fetching the detergent, and the pyjamas, which must be washed with
 * detergent, dried and handed over while he reads before he goes to bed. Set-up places the player
 * and items directly with Hand, PutPlayer and PutPlayerAt instead of playing there.
 */
using AdventureLib;
using PixelEngine;
using UnityEngine;
using Xunit;

namespace Alone.Tests
{
    /// <summary>The brother, the laundry and the pyjamas.</summary>
    public class BrotherTests
    {
        [Fact]
        public void BrotherFollowsTheGirlFromHisRoomAndChatters()
        {
            GameHarness game = new GameHarness();
            BedroomBrother room = game.Room<BedroomBrother>();
            game.PutPlayerAt(game.Find<Door>(room));
            game.Hand(new Steak());
            game.Run(60);
            game.Press(KeyCode.Space);
            Assert.IsType<Hallway>(game.Player.Room);

            // After 900 more frames he must be in the hallway too; his line is random, so any
            // known line is accepted, including one naming the steak in hand.
            game.Run(900);
            Assert.IsType<Hallway>(Brother.Instance.Room);
            Assert.True(game.SawText("Hi Sis!") || game.SawText("What are you doing?") || game.SawText("Wanna play?")
                || game.SawText("Running is fun!") || game.SawText("Let's race!") || game.SawText("I'm the fastest!")
                || game.SawText("Whatcha doing with\nthat Steak?"));
        }

        [Fact]
        public void ReplaceItemTextNamesTheItemAndItsNumber()
        {
            GameHarness game = new GameHarness();
            game.Hand(new Pyjamas());
            // With pyjamas held, #that# and #item# become "those" and the item's name, "Dirty
            // Pyjamas".
            Brother.Instance.SayText("Whatcha doing with\n#that# #item#?", 2, false, null);
            Assert.Equal("Whatcha doing with\nthose Dirty Pyjamas?", Brother.Instance.SpeechText);

            // With nothing held, the placeholders must still be replaced, whatever the text
            // becomes.
            game.Player.Item = null;
            Brother.Instance.SayText("Whatcha doing with\n#that# #item#?", 2, false, null);
            Assert.NotEqual("Whatcha doing with\n#that# #item#?", Brother.Instance.SpeechText);
        }

        [Fact]
        public void ComicMakesHimReadAndTicklingMakesHimDropItAndWander()
        {
            GameHarness game = new GameHarness();
            game.PutPlayer(game.Room<BedroomBrother>(), 60);
            game.Hand(game.Find<ComicBook>(game.Room<DiningRoom>()));
            game.PutPlayerAt(Brother.Instance);

            // Giving the comic makes him read and keep it; tickling then ends the reading and
            // leaves his hands empty.
            Assert.Contains("X: Give Comic to Brother", game.Screen);
            Assert.Contains("Cool!", game.Press(KeyCode.X));
            Assert.True(Brother.Instance.Reading);
            Assert.IsType<ComicBook>(Brother.Instance.Item);

            Assert.Contains("Space: Tickle Little Brother", game.Screen);
            Assert.Contains("Hee hee!", game.Press(KeyCode.Space));
            Assert.False(Brother.Instance.Reading);
            Assert.Null(Brother.Instance.Item);
        }

        [Fact]
        public void BrotherFetchesTheDetergentFromBehindTheFurnace()
        {
            GameHarness game = new GameHarness();
            LaundryRoom laundry = game.Room<LaundryRoom>();
            Detergent detergent = game.Find<Detergent>(laundry);
            game.PutPlayer(laundry, 40);
            // He is placed on the laundry floor by hand and activated, then has 600 frames to
            // fetch the detergent.
            Brother.Instance.Room = laundry;
            Brother.Instance.X = laundry.StartX + 60 * GameHarness.Scale;
            Brother.Instance.Y = laundry.FloorMid - Brother.Instance.Height;
            Brother.Instance.Activate();

            game.Run(600);
            Assert.Same(detergent, Brother.Instance.Item);

            game.PutPlayerAt(Brother.Instance);
            // Space at him puts the detergent down in the laundry room, outside any container.
            game.Press(KeyCode.Space);
            Assert.Same(laundry, detergent.Room);
            Assert.Null(detergent.Container);
        }

        [Fact]
        public void PyjamasAreRefusedDirtyWetAndWhileHeIsNotReading()
        {
            GameHarness game = new GameHarness();
            Pyjamas pyjamas = game.Find<Pyjamas>(game.Room<BedroomBrother>());
            game.PutPlayerAt(Brother.Instance);
            game.Hand(pyjamas);

            // Each refusal is reached by clearing the one before: playing the Clean sequence, then
            // setting Wet back to false.
            Assert.Contains("X: Put Pyjamas on Brother", game.Run(1));
            Assert.Contains("Not while they are dirty!", game.Press(KeyCode.X));
            pyjamas.Animation.PlaySequence("Clean");
            pyjamas.Wet = true;
            Assert.Contains("Not while they are wet!", game.Press(KeyCode.X));
            pyjamas.Wet = false;
            Assert.Contains("I need to get him to\nsit still first.", game.Press(KeyCode.X));
        }

        [Fact]
        public void WashedAndDriedPyjamasPutHimToBed()
        {
            GameHarness game = new GameHarness();
            LaundryRoom laundry = game.Room<LaundryRoom>();
            WashingMachine washer = game.Find<WashingMachine>(laundry);
            ClothesDryer dryer = game.Find<ClothesDryer>(laundry);
            Pyjamas pyjamas = game.Find<Pyjamas>(game.Room<BedroomBrother>());

            game.PutPlayerAt(washer);
            Assert.Contains("Space: Open Washing Machine", game.Screen);
            game.Press(KeyCode.Space);
            game.Hand(pyjamas);
            // The open washer refuses pyjamas without detergent and refuses a steak, then takes
            // the detergent and the pyjamas.
            Assert.Contains("Nope. Not without some\ndetergent in there.", game.Press(KeyCode.X));
            game.Hand(new Steak());
            Assert.Contains("Why would I want to\nwash that?", game.Press(KeyCode.X));
            game.Hand(game.Find<Detergent>(laundry));
            Assert.Contains("Good! Ready to wash!", game.Press(KeyCode.X));
            game.Hand(pyjamas);
            game.Press(KeyCode.X);
            Assert.Contains("Space: Wash Pyjamas", game.Screen);
            game.Press(KeyCode.Space);
            // A second Space while it runs is refused; 620 frames later the pyjamas are clean but
            // wet.
            Assert.Contains("Not while it is running!", game.Press(KeyCode.Space));
            game.Run(620);
            Assert.Equal("Clean, Wet Pyjamas", pyjamas.Name);

            // Space then X bring the pyjamas back into hand.
            game.Press(KeyCode.Space);
            game.Press(KeyCode.X);
            Assert.Same(pyjamas, game.Player.Item);
            game.PutPlayerAt(dryer);
            game.Press(KeyCode.Space);
            game.Hand(new Steak());
            // The dryer refuses the steak, then dries the pyjamas in 620 frames.
            Assert.Contains("That would be silly.", game.Press(KeyCode.X));
            game.Hand(pyjamas);
            game.Press(KeyCode.X);
            Assert.Contains("Space: Dry Pyjamas", game.Screen);
            game.Press(KeyCode.Space);
            game.Run(620);
            Assert.Equal("Clean Pyjamas", pyjamas.Name);

            BedroomBrother room = game.Room<BedroomBrother>();
            game.PutPlayer(room, 100);
            // He must be reading the comic before the clean pyjamas send him to bed.
            game.Hand(game.Find<ComicBook>(game.Room<DiningRoom>()));
            game.PutPlayerAt(Brother.Instance);
            game.Press(KeyCode.X);
            game.Hand(pyjamas);
            Assert.Contains("I'm going to bed!", game.Press(KeyCode.X));
            game.Run(600);
            Assert.True(Brother.Instance.InBed);
            // In bed he is gone from the scene's objects, and the bed shows him in it.
            Assert.DoesNotContain(Brother.Instance, room.Scene.Objects);
            Assert.Equal("BrotherInBed", room.BrotherBed.Animation.CurrentSequence.Name);

            // Leaving and re-entering the bedroom turns the bed to its asleep sequence.
            game.PutPlayer(game.Room<Hallway>(), 40);
            game.PutPlayer(room, 100);
            Assert.Equal("BrotherAsleep", room.BrotherBed.Animation.CurrentSequence.Name);
        }
    }
}
