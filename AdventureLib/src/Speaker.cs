/*
 * Gives an interactable entity a timed line of speech drawn centred above it. Every SayText
 * overload ends in the four-argument version, which puts in the new line and its timer. Update
 * counts the timer down and, at zero, clears the line and runs its end action; Draw shows the text
 * only while Speaking holds. The speechFrozen flag records whether this line set Frozen, so
 * EndFreeze clears only a freeze the speech caused.
 */
using System;
using PixelEngine;

namespace AdventureLib
{
    /// <summary>Shows a line of text over itself for a while, then runs the line's end action.</summary>
    public class Speaker : InteractableEntity
    {
        private float speechSeconds;
        private Action speechEndAction;
        private bool speechFrozen;

        public float SpeechYOffset { get; set; }
        public string SpeechText { get; private set; }
        public bool Speaking { get { return SpeechText != null; } }
        public bool Frozen { get; set; }

        public void SayText(string text)
        {
            // The default time grows with length: a 20-character line lasts 2 + 20 × 0.05 = 3
            // seconds.
            SayText(text, 2 + text.Length * 0.05f);
        }

        public void SayText(string text, float seconds)
        {
            SayText(text, seconds, false, null);
        }

        public void SayText(string text, float seconds, Action endAction)
        {
            SayText(text, seconds, false, endAction);
        }

        /// <summary>A new line replaces the one shown; the replaced line's end action still runs.</summary>
        public virtual void SayText(string text, float seconds, bool freezeSpeaker, Action endAction)
        {
            // The old end action is read before the fields are overwritten and runs only after the
            // new line is set, so it sees the new line already in place.
            Action replaced = speechEndAction;
            EndFreeze();

            SpeechText = text;
            speechSeconds = seconds;
            speechEndAction = endAction;
            if (freezeSpeaker)
            {
                Frozen = speechFrozen = true;
            }

            if (replaced != null) replaced();
        }

        public override void Update(float secondsElapsed)
        {
            base.Update(secondsElapsed);
            if (!Speaking) return;

            speechSeconds -= secondsElapsed;
            if (speechSeconds > 0) return;

            // The action is copied and the fields cleared before it runs, so an end action that
            // calls SayText starts a fresh line that is not wiped afterwards.
            Action endAction = speechEndAction;
            SpeechText = null;
            speechEndAction = null;
            EndFreeze();
            if (endAction != null) endAction();
        }

        public override void Draw()
        {
            base.Draw();
            if (!Speaking) return;

            float x = MidX - PixText.MeasureWidth(SpeechText) / 2;
            float y = Y - SpeechYOffset - PixText.MeasureHeight(SpeechText);
            Scene.DrawText(SpeechText, x, y, 0, PixColor.White);
        }

        private void EndFreeze()
        {
            if (speechFrozen) Frozen = false;
            speechFrozen = false;
        }
    }
}
