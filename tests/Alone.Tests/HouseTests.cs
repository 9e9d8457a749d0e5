/*
 * Movement tests for the house and yards. Arrow keys are held for a set number of harness frames,
 * each 1/60 s, so 60 frames are one second of walking. After each walk the tests check which room
 * the girl ends in, or the order in which speech texts first appeared in the harness's Seen list.
 * Exits are tested both where they allow a move and where they block it.
 */
using AdventureLib;
using PixelEngine;
using UnityEngine;
using Xunit;

namespace Alone.Tests
{
    /// <summary>Walking the house and yards: exits, stairs, doors and windows.</summary>
    public class HouseTests
    {
        [Fact]
        public void WalkingRightTakesTheGirlFromTheStreetThroughTheGroundFloor()
        {
            GameHarness game = new GameHarness();

            // 1300 frames, about 22 s of walking right from the street start, are enough to reach
            // the back room's right edge.
            game.Run(1300, KeyCode.RightArrow);

            Assert.IsType<BackRoomFront>(game.Player.Room);
            Assert.Equal(game.Player.Room.EndMoveX, game.Player.X + game.Player.Width);
            int yard = game.Seen.FindIndex(text => text.StartsWith("Mr. Peabody is always mowing."));
            int living = game.Seen.FindIndex(text => text.StartsWith("I just want to be quietly alone."));
            int kitchen = game.Seen.FindIndex(text => text.StartsWith("Mom's on the phone again."));
            // Seen keeps texts in first-seen order, so these indices prove the yard, living room
            // and kitchen lines came in that order. The condition 0 < yard requires some earlier
            // text before the yard line.
            Assert.True(0 < yard && yard < living && living < kitchen);
        }

        [Fact]
        public void StairsAndTheHallwayDoorLeadUpstairsDownstairsAndToTheBrother()
        {
            GameHarness game = new GameHarness();
            game.PutPlayerAt(game.Find<StairsUp>(game.Room<LivingRoom>()));

            Assert.Contains("Space: Go Upstairs", game.Screen);
            Assert.Contains("I don't want kittens right now.", game.Press(KeyCode.Space));
            Assert.IsType<Bedroom>(game.Player.Room);

            game.Run(700, KeyCode.RightArrow);
            Assert.IsType<BedroomParents>(game.Player.Room);
            game.Run(700, KeyCode.LeftArrow);
            // Walking from the bedroom to the parents' room and back must not repeat the kitten
            // line.
            Assert.Single(game.Seen.FindAll(text => text.StartsWith("I don't want kittens")));

            game.PutPlayerAt(game.Find<Door>(game.Room<Hallway>()));
            game.Press(KeyCode.Space);
            Assert.IsType<BedroomBrother>(game.Player.Room);

            game.PutPlayerAt(game.Find<StairsDown>(game.Room<BackRoomFront>()));
            game.Press(KeyCode.Space);
            Assert.IsType<BackRoomBasement>(game.Player.Room);
            game.Run(300, KeyCode.LeftArrow);
            Assert.IsType<LaundryRoom>(game.Player.Room);
        }

        /// <summary>
        /// Checks a window both ways. The first Space opens it and she stays put. The second Space
        /// moves her to the arrival room, and the world's scene switches with her. She then steps
        /// down briefly and climbs back.
        /// </summary>
        private static void ClimbThrough(GameHarness game, InteractableEntity window, Room arrival)
        {
            game.PutPlayerAt(window);
            Assert.Contains("Space: Open Window", game.Screen);
            Assert.Contains("Space: Climb Through Window", game.Press(KeyCode.Space));
            Assert.Same(window.Room, game.Player.Room);
            game.Press(KeyCode.Space);
            Assert.Same(arrival, game.Player.Room);
            Assert.Same(arrival.Scene, game.World.Scene);
            game.Run(10, KeyCode.DownArrow);
            game.Press(KeyCode.Space);
            Assert.Same(window.Room, game.Player.Room);
        }

        [Fact]
        public void WindowsOpenThenLeadOutAndBack()
        {
            GameHarness game = new GameHarness();
            WallOutsideBack wall = game.Room<WallOutsideBack>();

            ClimbThrough(game, game.Find<InsideWindow>(game.Room<LivingRoom>()), game.Room<Porch>());
            ClimbThrough(game, game.Room<BedroomParents>().Window, wall);
            ClimbThrough(game, game.Find<SideWindow>(game.Room<BedroomBrother>()), wall);
        }

        [Fact]
        public void PorchLeftExitIsOnlyInFrontOfTheBackFloorLine()
        {
            GameHarness game = new GameHarness();
            Porch porch = game.Room<Porch>();
            // Up for one second moves her to the back floor line. From there, walking left must
            // not leave the porch.
            game.PutPlayer(porch, 5);
            game.Run(60, KeyCode.UpArrow);

            game.Run(120, KeyCode.LeftArrow);
            Assert.Same(porch, game.Player.Room);

            // Moving down and left together brings her to the front of the floor, where the left
            // exit leads to the garage.
            game.Run(120, KeyCode.DownArrow, KeyCode.LeftArrow);
            Assert.IsType<Garage>(game.Player.Room);
        }

        [Fact]
        public void GarageDoorControlOpensTheWayToTheBackyard()
        {
            GameHarness game = new GameHarness();
            Garage garage = game.Room<Garage>();
            game.PutPlayer(garage, 5);

            // While the door is shut, the left side of the garage is not an exit.
            game.Run(120, KeyCode.LeftArrow);
            Assert.Same(garage, game.Player.Room);

            game.PutPlayerAt(game.Find<WallSwitch>(garage));
            Assert.Contains("Space: Use Door Control", game.Screen);
            game.Press(KeyCode.Space);
            Assert.True(garage.GarageDoor.Open);
            game.Run(100, KeyCode.LeftArrow, KeyCode.DownArrow);
            Assert.IsType<Backyard>(game.Player.Room);
            game.Run(400, KeyCode.LeftArrow);
            Assert.IsType<BackRoomBack>(game.Player.Room);

            // Toggle closes the door again. From the backyard, walking right must then stay
            // outside the garage.
            garage.GarageDoor.Toggle();
            game.PutPlayer(game.Room<Backyard>(), 140);
            game.Run(120, KeyCode.RightArrow);
            Assert.IsType<Backyard>(game.Player.Room);
        }
    }
}
