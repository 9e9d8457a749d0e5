using System;
using System.Linq;
using Xunit;
using Xunit.Abstractions;
namespace Alone.Tests {
public class DebugTests {
  ITestOutputHelper o; public DebugTests(ITestOutputHelper o) { this.o = o; }
  [Fact] public void Dbg() {
    GameHarness game = new GameHarness();
    game.PutPlayerAt(game.Find<Bed>(game.Room<Bedroom>()));
    typeof(StartTests).GetMethod("QuietTheHouse", System.Reflection.BindingFlags.NonPublic|System.Reflection.BindingFlags.Static).Invoke(null, new object[]{game});
    game.Press(UnityEngine.KeyCode.Space);
    for (int i = 0; i < 40; i++) { game.Run(100); o.WriteLine(i + ": " + game.World.InCredits + " " + game.World.FadeLevel + " objs=" + string.Join(",", game.World.Scene.Objects.Select(x => x.GetType().Name)) + " | " + game.Screen.Replace("\n"," / ")); }
  }
}}
