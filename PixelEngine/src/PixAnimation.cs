/*
 * Tracks which frame of a sprite sheet to show. Named sequences of frame indices are stored by
 * name, and one of them is current. Timed Update calls or explicit AdvanceFrame calls move through
 * the current sequence. GetSourceRectangle turns its frame index into a texture-pixel rectangle
 * for drawing. Starting a different sequence remembers the one it replaced, so a finished
 * non-looping sequence can hand control back to it.
 */
using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;

namespace PixelEngine
{
    /// <summary>
    /// Named sequences of frames of a sprite sheet. Frames are numbered left to right, then top to
    /// bottom; an index past the last frame wraps.
    /// </summary>
    public class PixAnimation
    {
        private Dictionary<string, PixSequence> sequences = new Dictionary<string, PixSequence>();
        /// <summary>
        /// The sequence that was current when a different one was started; a finished one-shot
        /// returns to it, and then it is cleared.
        /// </summary>
        private PixSequence previous;
        private float frameSeconds;

        public PixAnimation(string imageName)
            : this(PixGame.Instance.GetImage(imageName))
        {
        }

        /// <summary>
        /// One frame covering the whole image: image.Width and Height are screen pixels, which
        /// ToTexture divides back to the texture size.
        /// </summary>
        public PixAnimation(PixImage image)
            : this(image, image.Width, image.Height)
        {
        }

        /// <summary>
        /// The frame size is in screen pixels (texture pixels times PixelScale).
        /// </summary>
        public PixAnimation(PixImage image, int frameWidth, int frameHeight)
        {
            SpriteSheetImage = image;
            FrameWidth = ToTexture(frameWidth);
            FrameHeight = ToTexture(frameHeight);
        }

        public PixImage SpriteSheetImage { get; set; }

        /// <summary>
        /// In texture pixels.
        /// </summary>
        public int FrameWidth { get; private set; }

        public int FrameHeight { get; private set; }

        public PixSequence CurrentSequence { get; private set; }

        /// <summary>
        /// The index into CurrentSequence.Frames.
        /// </summary>
        public int CurrentFrame { get; private set; }

        public void AddSequence(string name, int[] frames)
        {
            // Zero frames per second means Update never moves this sequence; only AdvanceFrame
            // does.
            AddSequence(name, frames, 0, false, null);
        }

        public void AddSequence(string name, int[] frames, float framesPerSecond, bool loop)
        {
            AddSequence(name, frames, framesPerSecond, loop, null);
        }

        public void AddSequence(string name, int[] frames, float framesPerSecond, bool loop, Action frameAction)
        {
            Add(new PixSequence(name, frames, framesPerSecond, loop, frameAction, false));
        }

        public void AddMirroredSequence(string name, string sourceName)
        {
            PixSequence source = GetSequence(sourceName);
            // Copies the source's settings as they are now and shares its frames array; the source
            // must already be added, or GetSequence throws.
            Add(new PixSequence(name, source.Frames, source.FramesPerSecond, source.Loop, source.FrameAction, true));
        }

        public void PlaySequence(string name)
        {
            PixSequence sequence = GetSequence(name);
            // Playing the sequence that is already current does nothing, so calling this every
            // frame does not keep restarting it.
            if (sequence != CurrentSequence)
            {
                Start(sequence, 0);
            }
        }

        public void PlaySequence(string name, float startSeconds, bool restart)
        {
            PixSequence sequence = GetSequence(name);
            if (sequence != CurrentSequence || restart)
            {
                Start(sequence, startSeconds);
            }
        }

        /// <summary>
        /// Shows the next frame, wrapping when the sequence loops, else holding on the last.
        /// </summary>
        public void AdvanceFrame()
        {
            if (CurrentSequence == null)
            {
                return;
            }
            if (CurrentFrame < CurrentSequence.Frames.Length - 1)
            {
                CurrentFrame++;
            }
            else if (CurrentSequence.Loop)
            {
                CurrentFrame = 0;
            }
            // Runs on every call, even when a non-looping sequence is holding its last frame.
            CurrentSequence.FrameAction?.Invoke();
        }

        public void Update(float secondsElapsed)
        {
            if (CurrentSequence == null || CurrentSequence.FramesPerSecond <= 0)
            {
                return;
            }
            frameSeconds += secondsElapsed;
            // Each pass uses up one frame's time, so a long step can advance several frames. For
            // example, at 10 frames per second, 0.25 seconds gives two frames and leaves about
            // 0.05 seconds carried over.
            while (CurrentSequence.FramesPerSecond > 0 && frameSeconds >= 1 / CurrentSequence.FramesPerSecond)
            {
                frameSeconds -= 1 / CurrentSequence.FramesPerSecond;
                if (CurrentFrame < CurrentSequence.Frames.Length - 1 || CurrentSequence.Loop)
                {
                    AdvanceFrame();
                }
                else
                {
                    // A finished one-shot sequence goes back to the one it interrupted, else holds.
                    frameSeconds = 0;
                    // previous is cleared after Start, because Start records the finished sequence
                    // as previous when it switches.
                    if (previous != null)
                    {
                        Start(previous, 0);
                        previous = null;
                    }
                    return;
                }
            }
        }

        /// <summary>
        /// The current frame in texture pixels.
        /// </summary>
        public Rectangle GetSourceRectangle()
        {
            int frame = CurrentSequence == null ? 0 : CurrentSequence.Frames[CurrentFrame];
            return FrameRectangle(SpriteSheetImage, FrameWidth, FrameHeight, frame);
        }

        /// <summary>
        /// The texture-pixel rectangle of a frame, for sprite sizes in screen pixels.
        /// </summary>
        public static Rectangle GetFrameRectangle(PixImage image, int spriteWidth, int spriteHeight, int frame)
        {
            return FrameRectangle(image, ToTexture(spriteWidth), ToTexture(spriteHeight), frame);
        }

        private static Rectangle FrameRectangle(PixImage image, int width, int height, int frame)
        {
            // Columns and rows that fit in the texture, at least 1 each; the index wraps over
            // their product. For example, a 64 by 32 texture with 16 by 16 frames has 4 columns
            // and 2 rows, so frame 10 wraps to 2 at 32, 0.
            int columns = Math.Max(1, image.TextureWidth / width);
            int rows = Math.Max(1, image.TextureHeight / height);
            frame %= columns * rows;
            return new Rectangle(frame % columns * width, frame / columns * height, width, height);
        }

        private static int ToTexture(int screenPixels)
        {
            // Integer division rounds down, and the result is at least 1, so FrameRectangle never
            // divides by zero.
            return Math.Max(1, screenPixels / PixGame.PixelScale);
        }

        private void Add(PixSequence sequence)
        {
            // A name added again replaces the stored entry. The first sequence added becomes
            // current without Start, so its FrameAction does not run then.
            sequences[sequence.Name] = sequence;
            if (CurrentSequence == null)
            {
                CurrentSequence = sequence;
                CurrentFrame = 0;
            }
        }

        private PixSequence GetSequence(string name)
        {
            PixSequence sequence;
            if (!sequences.TryGetValue(name, out sequence))
            {
                throw new ArgumentException("Unknown sequence: " + name);
            }
            return sequence;
        }

        private void Start(PixSequence sequence, float startSeconds)
        {
            if (sequence != CurrentSequence)
            {
                previous = CurrentSequence;
            }
            CurrentSequence = sequence;
            CurrentFrame = 0;
            frameSeconds = 0;
            sequence.FrameAction?.Invoke();
            if (startSeconds > 0)
            {
                // Skips ahead through Update, so a one-shot started late may already finish and
                // return to previous.
                Update(startSeconds);
            }
        }
    }
}
