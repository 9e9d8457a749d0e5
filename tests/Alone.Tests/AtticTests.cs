/*
 * Drives the game through GameHarness by pressing keys and running frames, and checks the ladder
 * and attic puzzle through on-screen prompts and speech and through object state: where the ladder
 * can be extended, climbing under the trapdoor between the hallway and the right attic, the lamp
 * opening the attic's left exit, and no pickup from above.
 */
using AdventureLib;
using PixelEngine;
using UnityEngine;
using Xunit;

namespace Alone.Tests
{
    /// <summary>The ladder, the trapdoor and the dark attic.</summary>
    public class AtticTests
    {
        [Fact]
        public void LadderIsCarriedAndExtendsOnlyWhereTheCodeAllows()
        {
            GameHarness game = new GameHarness();
            Ladder ladder = game.Find<Ladder>(game.Room<Backyard>());
            game.PutPlayerAt(ladder);

            Assert.Contains("X: Pick up Ladder", game.Screen);
            game.Press(KeyCode.X);
            Assert.Same(ladder, game.Player.Item);

            // Pressing X with the ladder held in the kitchen must not offer extending it; the
            // hallway does.
            game.PutPlayer(game.Room<Kitchen>(), 20);
            game.Press(KeyCode.X);
            Assert.DoesNotContain("Extend Ladder", game.Screen);

            Hallway hallway = game.Room<Hallway>();
            game.Hand(ladder);
            game.PutPlayer(hallway, 20);
            game.Press(KeyCode.X);
            Assert.Contains("Space: Extend Ladder", game.Screen);
            // At this hallway spot extending is refused and the trapdoor stays closed.
            Assert.Contains("I don't want to hit the roof\nwith it!", game.Press(KeyCode.Space));
            Assert.Equal("Closed", Trapdoor.Instance.Animation.CurrentSequence.Name);
        }

        [Fact]
        public void ClimbingTheLadderUnderTheTrapdoorReachesTheDarkAtticAndBack()
        {
            GameHarness game = new GameHarness();
            Hallway hallway = game.Room<Hallway>();
            AtticRight attic = game.Room<AtticRight>();
            game.Hand(game.Find<Ladder>(game.Room<Backyard>()));
            game.PutPlayer(hallway, 110);
            game.Press(KeyCode.X);

            // Further along the hallway the same press offers climbing and opens the trapdoor.
            Assert.Contains("Space: Climb Ladder", game.Press(KeyCode.Space));
            Assert.Equal("Open", Trapdoor.Instance.Animation.CurrentSequence.Name);
            game.Press(KeyCode.Space);
            Assert.Same(attic, game.Player.Room);

            // Walking left for 400 frames in the unlit attic stays in the room and shows the dark
            // warning.
            game.Run(400, KeyCode.LeftArrow);
            Assert.Same(attic, game.Player.Room);
            Assert.Contains("Dark...\nToo scary!", game.Screen);

            // Space at this attic spot climbs back down to the hallway.
            game.PutPlayer(attic, 110);
            game.Press(KeyCode.Space);
            Assert.Same(hallway, game.Player.Room);
        }

        [Fact]
        public void LampOnInTheAtticLightsTheWayLeft()
        {
            GameHarness game = new GameHarness();
            AtticRight attic = game.Room<AtticRight>();
            Lamp lamp = game.Find<Lamp>(game.Room<Garage>());
            game.Hand(lamp);
            game.PutPlayer(attic, 60);

            Assert.Contains("Space: Turn Lamp on", game.Press(KeyCode.X));
            game.Press(KeyCode.Space);
            Assert.True(lamp.On);
            // With the lamp on, the left exit exists, and 400 frames of walking left go through
            // it.
            Assert.True(attic.HasLeftExit);

            game.Run(400, KeyCode.LeftArrow);
            Assert.IsType<AtticLeft>(game.Player.Room);

            // Pressing X at the lamp turns it off again, and the exit closes with it.
            game.PutPlayerAt(lamp);
            game.Press(KeyCode.X);
            Assert.False(lamp.On);
            Assert.False(attic.HasLeftExit);
        }

        [Fact]
        public void LadderCannotBePickedUpFromAbove()
        {
            GameHarness game = new GameHarness();
            Ladder ladder = game.Find<Ladder>(game.Room<Backyard>());
            game.PutPlayerAt(ladder);
            // One unit above the ladder's Y, CanPickup is false and a single frame shows no pickup
            // prompt.
            game.Player.Y = ladder.Y - 1;

            Assert.False(ladder.CanPickup());
            Assert.DoesNotContain("Pick up Ladder", game.Run(1));
        }
    }
}
