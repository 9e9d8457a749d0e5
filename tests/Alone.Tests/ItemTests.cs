/*
 * Item tests played through GameHarness. They pick up, drop, look at and move items between the
 * girl's single carried slot and containers that hold one item each. Each test places her at an
 * object and checks the Space and X prompts before and after each press. Item and container state
 * is then read directly from the objects.
 */
using AdventureLib;
using PixelEngine;
using UnityEngine;
using Xunit;

namespace Alone.Tests
{
    /// <summary>Picking up, dropping, looking at, and putting items into and out of containers.</summary>
    public class ItemTests
    {
        [Fact]
        public void FridgeOpensAndItsItemGoesToTheTableAndBack()
        {
            GameHarness game = new GameHarness();
            Kitchen kitchen = game.Room<Kitchen>();
            Fridge fridge = game.Find<Fridge>(kitchen);
            game.PutPlayerAt(fridge);

            Assert.Contains("Space: Open Fridge", game.Screen);
            // A closed fridge offers no pickup.
            Assert.DoesNotContain("Pick up", game.Screen);
            Assert.Contains("X: Pick up Steak", game.Press(KeyCode.Space));
            // Taking the steak brings the prompt back to closing the fridge.
            Assert.Contains("Space: Close Fridge", game.Press(KeyCode.X));
            Assert.IsType<Steak>(game.Player.Item);
            Assert.Null(fridge.Item);

            Table table = game.Find<Table>(kitchen);
            game.PutPlayerAt(table);
            Assert.Contains("X: Put Steak on table", game.Screen);
            game.Press(KeyCode.X);
            Assert.IsType<Steak>(table.Item);
            Assert.Null(game.Player.Item);
            // A steak on the table does not distract Mom, unlike the wine in the front-of-house
            // tests.
            Assert.False(Mom.Instance.Distracted);
        }

        [Fact]
        public void ContainerHoldsOneItemAndTheGirlCarriesOne()
        {
            GameHarness game = new GameHarness();
            DiningRoom dining = game.Room<DiningRoom>();
            Cupboard cupboard = game.Find<Cupboard>(dining);
            game.Hand(new Steak());
            game.PutPlayerAt(cupboard);

            Assert.Contains("X: Drop Steak", game.Screen);
            // The cupboard already holds the vase, so AddItem refuses a second item. X then drops
            // the steak instead of putting it in.
            Assert.False(cupboard.AddItem(new Steak()));
            game.Press(KeyCode.X);
            Assert.Null(game.Player.Item);
            Assert.IsType<Vase>(cupboard.Item);

            Assert.Contains("X: Pick up Vase", game.Screen);
            // Picking up the vase empties the cupboard, and the X prompt turns to putting it back.
            Assert.Contains("X: Put Vase in cupboard", game.Press(KeyCode.X));
            Assert.Null(cupboard.Item);
        }

        [Fact]
        public void LookOnlyThingsAreLookedAt()
        {
            GameHarness game = new GameHarness();
            Bedroom bedroom = game.Room<Bedroom>();
            // At x 76 in the bedroom she stands at the mirror, which offers only a look.
            game.PutPlayer(bedroom, 76);

            Assert.Contains("Space: Look at Mirror", game.Screen);
            Assert.Contains("Looking good!", game.Press(KeyCode.Space));
        }

        [Fact]
        public void LampGoesOffWhenTakenAndTheRaincoatLiesFlat()
        {
            GameHarness game = new GameHarness();
            Garage garage = game.Room<Garage>();
            Lamp lamp = game.Find<Lamp>(garage);
            RainCoat coat = game.Find<RainCoat>(garage);
            game.PutPlayerAt(lamp);

            Assert.Contains("Space: Turn Lamp on", game.Screen);
            game.Press(KeyCode.Space);
            Assert.True(lamp.On);
            game.Press(KeyCode.X);
            Assert.Same(lamp, game.Player.Item);
            Assert.False(lamp.On);

            // Clearing the item directly empties her hands without putting the lamp back in the
            // room.
            game.Player.Item = null;
            game.PutPlayerAt(coat);
            Assert.Contains("X: Pick up Raincoat", game.Screen);
            game.Press(KeyCode.X);
            // After the pickup, the coat is expected to show its flat image.
            Assert.Equal("RainCoatFlat", coat.Image.Name);
        }

        [Fact]
        public void SinkFillsTheVaseOnlyWhileRunning()
        {
            GameHarness game = new GameHarness();
            Sink sink = game.Room<Kitchen>().Sink;
            Vase vase = new Vase();
            game.Hand(vase);
            game.PutPlayerAt(sink);

            Assert.Contains("Space: Turn Water on", game.Screen);
            // The fill option appears only once the water is running.
            Assert.DoesNotContain("Fill Vase", game.Screen);
            Assert.Contains("X: Fill Vase with water", game.Press(KeyCode.Space));
            Assert.Contains("I'll just fill this up.", game.Press(KeyCode.X));
            Assert.True(vase.Full);
            game.Run(100);
            // A full vase is refused. The Space press turns the water off, and the prompt goes
            // back to turning it on.
            Assert.Contains("It is already full.", game.Press(KeyCode.X));
            Assert.Contains("Space: Turn Water on", game.Press(KeyCode.Space));
        }

        [Fact]
        public void FurnaceStopsTheGirlWalkingLeftIntoIt()
        {
            GameHarness game = new GameHarness();
            LaundryRoom laundry = game.Room<LaundryRoom>();
            game.PutPlayer(laundry, 50);

            // Five seconds of walking left stop her past x 25 at the furnace with its text. Half a
            // second to the right then moves her past x 33.
            game.Run(300, KeyCode.LeftArrow);

            Assert.Contains("I could squeeze back there,\nbut Ick! Too dirty for me!", game.Screen);
            Assert.True(game.Player.X > laundry.StartX + 25 * GameHarness.Scale);
            game.Run(30, KeyCode.RightArrow);
            Assert.True(game.Player.X > laundry.StartX + 33 * GameHarness.Scale);
        }

        [Fact]
        public void LivingRoomLightFollowsTheTvAndOutsideFollowsTheOverallLight()
        {
            GameHarness game = new GameHarness();
            LivingRoom living = game.Room<LivingRoom>();
            // Turning the TV off and delaying Dad's channel change by 100 s keeps it off for the 2
            // s that the room light takes to settle at 0.7.
            living.TV.Interact(game.Player);
            living.Dad.ChangeChannelSeconds = 100;
            game.Run(120);
            Assert.Equal(0.7f, living.LightLevel, 2);

            AloneRoom.DesiredLightLevel = 0.5f;
            game.Run(600);
            Assert.Equal(0.5f, game.Room<FrontYard>().LightLevel, 2);
            // After ten seconds the front yard has followed the new overall light of 0.5, while
            // the left attic stays exactly at 0.8.
            Assert.Equal(0.8f, game.Room<AtticLeft>().LightLevel);
        }
    }
}
