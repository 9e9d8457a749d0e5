/*
 * Drives whole game scenarios through GameHarness. Each test builds its own harness, places the
 * player, advances the game with Run (optionally holding a key) and sends single key presses with
 * Press. It then checks world objects and the prompt text in Screen. The tests cover the kittens
 * moving rooms and settling in their bed, the sprinkler pulling the neighbour away from mowing,
 * and the remote controlled car being dropped, driven, stopped, picked up and driven into the next
 * room.
 */
using AdventureLib;
using PixelEngine;
using UnityEngine;
using Xunit;

namespace Alone.Tests
{
    /// <summary>The kittens, the neighbour's yard and the remote controlled car.</summary>
    public class YardTests
    {
        [Fact]
        public void KittensJumpAboutAndCrossIntoTheHallwayWhereTheBedSendsThemToSleep()
        {
            GameHarness game = new GameHarness();
            Hallway hallway = game.Room<Hallway>();
            Kitten kitten = game.World.Kittens[0];
            // The starting X is saved so the later assertion can show the kitten moved on its own.
            float startX = kitten.X;
            game.PutPlayer(game.Room<Bedroom>(), 150);
            game.Run(1500);
            Assert.NotEqual(startX, kitten.X);
            game.PutPlayer(hallway, 20);
            game.Run(2400);
            // Any kitten reaching the hallway passes, not only the first one.
            Assert.Contains(game.World.Kittens, k => k.Room == hallway);

            KittyBed bed = game.Find<KittyBed>(hallway);
            // Added again after the bed and a pixel into it, so the bed sees it falling before its own update may jump.
            kitten.Room.RemoveObject(kitten);
            hallway.AddObject(kitten, bed.X - hallway.StartX, bed.Y + 1);
            // No horizontal speed and a downward speed make the kitten drop straight onto the bed.
            kitten.DX = 0;
            kitten.DY = 1;
            game.Run(2);
            Assert.True(kitten.Sleeping);
            // After a longer run the kitten must still be still and lined up exactly with the
            // bed's X.
            game.Run(300);
            Assert.Equal(0, kitten.DX);
            Assert.Equal(bed.X, kitten.X);
        }

        [Fact]
        public void SprinklerSendsTheNeighbourOverAndTheMowerFoundOffMakesHimSwear()
        {
            GameHarness game = new GameHarness();
            FrontYard yard = game.Room<FrontYard>();
            Peabody neighbor = yard.Neighbor;
            float mowerGap = neighbor.Lawnmower.X + neighbor.Lawnmower.Width - neighbor.X;
            game.Run(120);
            Assert.True(neighbor.Mowing);
            // Precision 0 compares after rounding to whole units, so the mower's right edge must
            // sit at the neighbour's X.
            Assert.Equal(0, neighbor.Lawnmower.X + neighbor.Lawnmower.Width - neighbor.X, 0);

            Sprinkler sprinkler = game.Find<Sprinkler>(yard);
            game.PutPlayerAt(sprinkler);
            Assert.Contains("Space: Turn on Sprinkler", game.Screen);
            // One press must start the howling and stop the mowing at once, with no Run between.
            game.Press(KeyCode.Space);
            Assert.True(MrPickles.Instance.Howling);
            Assert.False(neighbor.Mowing);
            Assert.Equal("He can sleep through anything!", game.Room<LivingRoom>().Dad.LookAtString);

            game.PutPlayerAt(neighbor.Lawnmower);
            Assert.Contains("Space: Turn off Lawnmower", game.Screen);
            game.Press(KeyCode.Space);
            Assert.False(neighbor.Lawnmower.On);

            // The sprinkler turns itself off, and the neighbour, finding the mower off, shows the
            // swear text and plays a sequence named starting with "Inspect".
            game.Run(1200);
            Assert.False(sprinkler.On);
            Assert.False(MrPickles.Instance.Howling);
            Assert.True(game.SawText("#&*@$!"));
            Assert.StartsWith("Inspect", neighbor.Animation.CurrentSequence.Name);
            Assert.Equal("He looks kinda mad.\nOh well, serves him right!", neighbor.LookAtString);
        }

        [Fact]
        public void RemoteControlledCarIsDrivenStoppedAndPickedUp()
        {
            GameHarness game = new GameHarness();
            BedroomBrother room = game.Room<BedroomBrother>();
            Cupboard cupboard = game.Find<Cupboard>(room);
            RCCarAsItem carItem = (RCCarAsItem)cupboard.Item;
            // The car offers no action while it is still in the cupboard.
            Assert.Null(carItem.ActionString);

            game.PutPlayerAt(carItem);
            game.Press(KeyCode.X);
            // Walking left after picking the car up gets away from the cupboard, so the drop
            // prompt shows.
            game.Run(20, KeyCode.LeftArrow);
            Assert.Contains("X: Drop Remote Controlled Car", game.Screen);
            game.Press(KeyCode.X);
            Assert.Contains("Space: Control Car", game.Screen);
            game.Press(KeyCode.Space);
            Assert.True(game.Player.ControllingCar);
            Assert.Contains("Space: Stop Driving", game.Screen);
            Assert.Contains("X: Pick Up Car", game.Screen);

            float playerX = game.Player.X;
            // While the player controls the car, the arrow key moves the car and not the player,
            // and the camera focus becomes the car.
            game.Run(60, KeyCode.LeftArrow);
            Assert.Equal(playerX, game.Player.X);
            RCCar car = (RCCar)game.World.CameraFocusEntity;
            Assert.True(car.X < playerX - 20 * GameHarness.Scale);
            // The pick-up prompt goes away once the car is more than 20 × Scale from the player.
            Assert.DoesNotContain("Pick Up Car", game.Screen);

            game.Press(KeyCode.Space);
            Assert.False(game.Player.ControllingCar);
            // Stopping puts the item back in the room's scene where the car stopped.
            Assert.Equal(car.X, carItem.X);
            Assert.Contains(carItem, room.Scene.Objects);

            game.PutPlayerAt(carItem);
            // Space takes control again, and X then picks the car up, which also ends control.
            game.Press(KeyCode.Space);
            game.Press(KeyCode.X);
            Assert.Same(carItem, game.Player.Item);
            Assert.False(game.Player.ControllingCar);
        }

        [Fact]
        public void CarCrossesIntoTheNextRoomAndTheCameraFollowsIt()
        {
            GameHarness game = new GameHarness();
            Kitchen kitchen = game.Room<Kitchen>();
            RCCarAsItem carItem = (RCCarAsItem)game.Find<Cupboard>(game.Room<BedroomBrother>()).Item;
            // Hand gives the car directly, skipping the cupboard. The drop at x 10 puts it near
            // the kitchen's left edge.
            game.Hand(carItem);
            game.PutPlayer(kitchen, 10);
            game.Press(KeyCode.X);
            game.Press(KeyCode.Space);

            game.Run(120, KeyCode.LeftArrow);
            Assert.IsType<LivingRoom>(game.World.CameraFocusEntity.Room);
            Assert.Same(kitchen, game.Player.Room);
            // The camera X is the living room's StartX cast to int.
            Assert.Equal((int)game.Room<LivingRoom>().StartX, PixGame.Instance.CameraX);
        }
    }
}
