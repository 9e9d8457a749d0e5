/*
 * Holds one sequence's fixed settings for PixAnimation: its frame indices and rate, whether it
 * loops, an action run on each frame shown, and whether it draws mirrored.
 */
using System;

namespace PixelEngine
{
    /// <summary>
    /// A named run of frame indices shown at FramesPerSecond; Mirrored ones draw flipped.
    /// </summary>
    public class PixSequence
    {
        public PixSequence(string name, int[] frames, float framesPerSecond, bool loop, Action frameAction, bool mirrored)
        {
            Name = name;
            // The caller's array is kept, not copied, and mirrored sequences share it.
            Frames = frames;
            FramesPerSecond = framesPerSecond;
            Loop = loop;
            FrameAction = frameAction;
            Mirrored = mirrored;
        }

        public string Name { get; private set; }

        public int[] Frames { get; private set; }

        public float FramesPerSecond { get; private set; }

        public bool Loop { get; private set; }

        public Action FrameAction { get; private set; }

        public bool Mirrored { get; private set; }
    }
}
