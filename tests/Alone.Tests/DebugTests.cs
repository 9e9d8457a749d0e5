using System;
using System.Linq;
using Xunit;
using Xunit.Abstractions;
using UnityEngine;
namespace Alone.Tests {
public class DebugTests {
  ITestOutputHelper o; public DebugTests(ITestOutputHelper o) { this.o = o; }
  [Fact] public void Dbg() {
    GameHarness game = new GameHarness();
    var door = game.Find<StairsDown>(game.Room<BackRoomFront>());
    game.PutPlayerAt(door);
    o.WriteLine(door.GetType().Name + " " + door.BoundingBox + " target " + door.TargetDoor?.BoundingBox + " player " + game.Player.BoundingBox + " | " + game.Screen);
    o.WriteLine(game.Press(KeyCode.Space) + " room " + game.Player.Room.GetType().Name + " " + game.Player.BoundingBox);
  }
}}
