using System;

namespace PixelEngine
{
    /// <summary>
    /// A step of a ScriptedSequence: it starts with StartAction and ends after StepLengthSeconds or,
    /// without a length, once FinishCheck says so; with neither it ends at once.
    /// </summary>
    public class SequenceStep
    {
        public float StepLengthSeconds { get; set; }

        public Action StartAction { get; set; }

        public Func<ScriptedSequence, bool> FinishCheck { get; set; }
    }
}
