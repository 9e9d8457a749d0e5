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
    DiningRoom dining = game.Room<DiningRoom>();
    Cupboard cupboard = game.Find<Cupboard>(dining);
    game.Hand(new Steak());
    game.PutPlayerAt(cupboard);
    o.WriteLine("A " + game.Screen.Replace("\n"," / ") + " p=" + game.Player.BoundingBox + " c=" + cupboard.BoundingBox + " v=" + cupboard.Item.BoundingBox);
    game.Press(KeyCode.X);
    o.WriteLine("B " + game.Screen.Replace("\n"," / ") + " item=" + game.Player.Item);
    foreach (var ob in game.World.Scene.Objects.OfType<AdventureLib.InventoryItem>()) o.WriteLine(ob.GetType().Name + " " + ob.BoundingBox + " room " + ob.Room?.GetType().Name + " cont " + ob.Container);
  }
}}
