/*
 * Unit tests for the engine pieces: scripted step sequences, frame animations, weighted random
 * choice, input press detection, screen fades, scrolling credits and switching game states. Each
 * test drives one component directly with explicit elapsed seconds, so the timing is exact and
 * needs no frame loop. Results are checked through call counts or string logs that record the
 * order of callbacks. The constructor resets the static engine settings before each test because
 * the other test classes share them.
 */
using System.Collections.Generic;
using PixelEngine;
using Xunit;

namespace Alone.Tests
{
    public class EngineTests
    {
        private PixGame game;

        public EngineTests()
        {
            // PixelScale and SuppressDepthSort are static, and xUnit builds a new instance for
            // each test, so this resets them per test; the host start in StartTests sets the scale
            // to 8.
            PixGame.PixelScale = 1;
            PixGameBase.SuppressDepthSort = false;
            // The comment in the credits test assumes this 960 px screen height.
            game = new PixGame(1280, 960);
        }

        /// <summary>
        /// With 1 x 1 frames, a frame number equals its source rectangle's X, so the animation
        /// tests can read the frame shown from GetSourceRectangle().X.
        /// </summary>
        private static PixImage Strip()
        {
            // Four frames of 1 x 1 texture pixels side by side.
            return new PixImage(new UnityEngine.Texture2D(4, 1));
        }

        /// <summary>
        /// Step 0 ends by length: it runs 0.6 s, then 1.2 s, passing its 1 s. Step 1 has no length
        /// and waits on FinishCheck, so even 10 s does not end it. Once done is true, the next
        /// update starts step 2, and the sequence reports Finished in that same update.
        /// </summary>
        [Fact]
        public void ScriptedSequenceEndsStepsByLengthAndByFinishCheck()
        {
            List<int> started = new List<int>();
            bool done = false;
            ScriptedSequence sequence = new ScriptedSequence();
            sequence.Steps = new SequenceStep[] {
                new SequenceStep { StepLengthSeconds = 1, StartAction = () => started.Add(0) },
                new SequenceStep { StartAction = () => started.Add(1), FinishCheck = s => done },
                new SequenceStep { StartAction = () => started.Add(2) }
            };
            sequence.Start();
            sequence.Update(0.6f);
            Assert.Equal(new[] { 0 }, started);
            sequence.Update(0.6f);
            Assert.Equal(new[] { 0, 1 }, started);
            sequence.Update(10);
            Assert.Equal(new[] { 0, 1 }, started);
            done = true;
            sequence.Update(0.1f);
            Assert.Equal(new[] { 0, 1, 2 }, started);
            Assert.True(sequence.Finished);
        }

        [Fact]
        public void AnimationAdvancesAtItsRateLoopsAndRunsItsFrameAction()
        {
            int shown = 0;
            // Frames are 1 x 1 texture pixels, to match Strip.
            PixAnimation animation = new PixAnimation(Strip(), 1, 1);
            // Walk shows texture frames 3, 1, 2 at rate 2, looping, so each lasts 0.5 s. The last
            // argument is the frame action that the test counts.
            animation.AddSequence("Walk", new[] { 3, 1, 2 }, 2, true, () => shown++);
            // At 0.4 s the index is still 0, which maps to texture frame 3.
            animation.Update(0.4f);
            Assert.Equal(0, animation.CurrentFrame);
            Assert.Equal(3, animation.GetSourceRectangle().X);
            animation.Update(0.2f);
            Assert.Equal(1, animation.CurrentFrame);
            Assert.Equal(1, animation.GetSourceRectangle().X);
            // The total reaches 1.6 s, or 3.2 frames, which wraps to index 0. The three counted
            // actions match the advances at 0.5, 1.0 and 1.5 s.
            animation.Update(1.0f);
            Assert.Equal(0, animation.CurrentFrame);
            Assert.Equal(3, shown);
        }

        [Fact]
        public void PlaySequenceRestartsOnlyWhenAskedAndOneShotsReturn()
        {
            PixAnimation animation = new PixAnimation(Strip(), 1, 1);
            animation.AddSequence("Sit", new[] { 0 });
            animation.AddSequence("Wave", new[] { 1, 2 }, 1, false);
            // Wave has two frames at rate 1 and does not loop. After 1 s it is at index 1.
            animation.PlaySequence("Wave");
            animation.Update(1);
            Assert.Equal(1, animation.CurrentFrame);
            // Playing the current sequence again keeps its frame. The restart flag in the call
            // after this one forces it back to frame 0.
            animation.PlaySequence("Wave");
            Assert.Equal(1, animation.CurrentFrame);
            animation.PlaySequence("Wave", 0, true);
            Assert.Equal(0, animation.CurrentFrame);
            animation.Update(1);
            Assert.Equal("Wave", animation.CurrentSequence.Name);
            // Going past Wave's last frame makes the one-shot hand back to Sit, the sequence added
            // first.
            animation.Update(1);
            Assert.Equal("Sit", animation.CurrentSequence.Name);
        }

        [Fact]
        public void RandomBucketNeverPicksAZeroWeight()
        {
            // Zero weights sit at both ends of the list, so a draw that went past the first or
            // last weighted entry would show up in the 200 draws.
            RandomBucket<string> bucket = new RandomBucket<string>()
                .Add("never", 0).Add("always", 1).Add("nor this", 0);
            for (int i = 0; i < 200; i++)
            {
                Assert.Equal("always", bucket.Choose());
            }
        }

        [Fact]
        public void WasClickedOnlyOnTheFrameAnInputGoesDownUntilCleared()
        {
            // Update takes the names of the inputs held this frame. WasClicked is true only on the
            // frame an input changes from up to down.
            PixInputManager input = new PixInputManager();
            input.Update(new[] { "Interact" });
            Assert.True(input.WasClicked("Interact"));
            Assert.False(input.WasClicked("Item"));
            Assert.True(input.GetInitialInput(true, true));
            // ClearPressed drops this frame's press. The held input that follows is not a new
            // press, so it stays false until an empty frame releases it.
            input.ClearPressed();
            Assert.False(input.WasClicked("Interact"));
            input.Update(new[] { "Interact" });
            Assert.False(input.WasClicked("Interact"));
            Assert.False(input.GetInitialInput(true, true));
            input.Update(new string[0]);
            input.Update(new[] { "Interact" });
            Assert.True(input.WasClicked("Interact"));
        }

        [Fact]
        public void ScreenFadeReachesItsEnds()
        {
            // FadeIn(2) runs over 2 s. After 1 s the value is near 0.5, and extra time clamps it
            // at 1.
            ScreenFade fade = new ScreenFade(PixColor.Black, 0.01f);
            fade.FadeIn(2);
            fade.Update(1);
            Assert.InRange(fade.CurrentValue, 0.4f, 0.6f);
            fade.Update(1.5f);
            Assert.Equal(1, fade.CurrentValue);
            fade.FadeOut(1);
            fade.Update(2);
            Assert.Equal(0, fade.CurrentValue);
            // A zero-length fade sets its end value at once, with no Update needed.
            fade.FadeIn(0);
            Assert.Equal(1, fade.CurrentValue);
        }

        [Fact]
        public void ScrollingCreditsCallFinishActionOnceTheLastLineHasGone()
        {
            int finished = 0;
            ScrollingCredits credits = new ScrollingCredits {
                Credits = new[] { "Quiet, Please!", "The End" },
                FinishAction = () => finished++
            };
            // 960 px of screen and two 10 px lines at 20 px/s: gone after 49 s.
            credits.Update(45);
            Assert.Equal(0, finished);
            credits.Update(5);
            Assert.Equal(1, finished);
            credits.Update(5);
            Assert.Equal(1, finished);
        }

        /// <summary>
        /// Probe logs each lifecycle hook, so the state test can check when scene objects are
        /// added, updated and removed.
        /// </summary>
        private class Probe : PixObject
        {
            public List<string> Log;

            public override void AddedToGame() { Log.Add("added"); }

            public override void RemovedFromGame() { Log.Add("removed"); }

            public override void Update(float secondsElapsed) { Log.Add("update"); }
        }

        private class ProbeState : UIGameState
        {
            public List<string> Log;
            public string Name;

            /// <summary>
            /// Logging before base.Start and base.Stop puts "start A" before "added" and "stop A"
            /// before "removed" in the expected log.
            /// </summary>
            public override void Start() { Log.Add("start " + Name); base.Start(); }

            public override void Stop() { Log.Add("stop " + Name); base.Stop(); }
        }

        [Fact]
        public void SwitchingStatesStopsAndStartsThemAndTheirObjects()
        {
            List<string> log = new List<string>();
            ProbeState a = new ProbeState { Log = log, Name = "A" };
            ProbeState b = new ProbeState { Log = log, Name = "B" };
            Probe probe = new Probe { Log = log };
            // The probe goes into A's scene before A is registered. Its AddedToGame is expected
            // only when A starts.
            a.Scene.AddObject(probe);
            game.RegisterGameState("A", a);
            game.RegisterGameState("B", b);
            game.SetGameState("A");
            game.Update(0.1f);
            // Switching stops A and removes its objects before B starts. Adding and removing
            // directly on the game then calls the hooks at once.
            game.SetGameState("B");
            Assert.Equal(new[] { "start A", "added", "update", "stop A", "removed", "start B" }, log);
            log.Clear();
            game.AddObject(probe);
            game.RemoveObject(probe);
            Assert.Equal(new[] { "added", "removed" }, log);
        }
    }
}
