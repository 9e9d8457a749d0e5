/*
 * Adapts Unity's per-frame messages to PixGame. Update turns held keys into the engine's named
 * inputs, feeds them to the input manager and then advances the game by Unity's frame time. OnGUI
 * has the game draw, then replays its recorded commands: text through GUI.Label and images through
 * Graphics.DrawTexture. Both do nothing until StartGame sets a game.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace PixelEngine
{
    /// <summary>
    /// The engine's bridge to Unity: feeds input and time to the game and draws its frames.
    /// </summary>
    public class UnityHost : MonoBehaviour
    {
        public bool IsTrialMode { get; set; }

        public PixGame Game { get; private set; }

        /// <summary>
        /// Sets the game's screen size (a 0 side follows the screen's aspect) and its PixelScale,
        /// for a picture 120 game pixels high.
        /// </summary>
        protected void SetScreenScale(int width, int height, float scale, out int screenWidth, out int screenHeight)
        {
            if (width == 0 && height == 0)
            {
                width = Screen.width;
                height = Screen.height;
            }
            else if (width == 0)
            {
                // For example, height 240 on a 1280×960 screen gives width 240·1280/960 = 320;
                // integer division rounds down.
                width = height * Screen.width / Screen.height;
            }
            else if (height == 0)
            {
                height = width * Screen.height / Screen.width;
            }
            screenWidth = width;
            screenHeight = height;
            // Truncation and the floor of 1 apply: scale 1 with height 480 gives 4, and with
            // height 100 gives 1 rather than 0.
            PixGame.PixelScale = Math.Max(1, (int)(scale * screenHeight / 120));
        }

        protected void StartGame(PixGame game)
        {
            Game = game;
        }

        public void Update()
        {
            if (Game == null)
            {
                return;
            }
            // Rebuilt every frame, so it names only the keys held now; Escape and Return both give
            // a single Interrupt.
            List<string> down = new List<string>();
            AddIfHeld(down, KeyCode.LeftArrow, "Left");
            AddIfHeld(down, KeyCode.RightArrow, "Right");
            AddIfHeld(down, KeyCode.UpArrow, "Up");
            AddIfHeld(down, KeyCode.DownArrow, "Down");
            AddIfHeld(down, KeyCode.Space, "Interact");
            AddIfHeld(down, KeyCode.X, "Item");
            if (Input.GetKey(KeyCode.Escape) || Input.GetKey(KeyCode.Return))
            {
                down.Add("Interrupt");
            }
            // Input goes in before Game.Update so the game sees this frame's keys.
            PixGameBase.InputManager.Update(down);
            Game.Update(Time.deltaTime);
        }

        public void OnGUI()
        {
            if (Game == null)
            {
                return;
            }
            Game.Draw();
            foreach (PixDrawCommand command in Game.DrawCommands)
            {
                Microsoft.Xna.Framework.Rectangle d = command.Destination;
                // Commands wholly outside the game screen are skipped; Right and Bottom are
                // exclusive, so merely touching an edge counts as outside.
                if (d.Right <= 0 || d.Bottom <= 0 || d.Left >= Game.ScreenWidth || d.Top >= Game.ScreenHeight)
                {
                    continue;
                }
                Rect screenRect = new Rect(d.X, d.Y, d.Width, d.Height);
                if (command.Image == null)
                {
                    GUI.Label(screenRect, command.Text);
                }
                else
                {
                    Graphics.DrawTexture(screenRect, command.Image.Texture, SourceRect(command), 0, 0, 0, 0,
                        ToColor(command.Color));
                }
            }
        }

        private static void AddIfHeld(List<string> down, KeyCode key, string input)
        {
            if (Input.GetKey(key))
            {
                down.Add(input);
            }
        }

        /// <summary>
        /// Unity's source rectangle is in texture coordinates from 0 to 1, from the bottom left;
        /// a negative width flips the image.
        /// </summary>
        private static Rect SourceRect(PixDrawCommand command)
        {
            float w = command.Image.TextureWidth;
            float h = command.Image.TextureHeight;
            Microsoft.Xna.Framework.Rectangle s = command.Source ?? new Microsoft.Xna.Framework.Rectangle(0, 0, (int)w, (int)h);
            // For example, source (0, 0, 16, 16) on a 64×32 texture gives x 0, y 1 − 16/32 = 0.5,
            // width 0.25 and height 0.5, the top-left tile in bottom-up coordinates.
            Rect uv = new Rect(s.X / w, 1 - s.Bottom / h, s.Width / w, s.Height / h);
            if (command.Flip)
            {
                // Flipping starts at the right edge and runs left: x 0 with width 0.25 becomes x
                // 0.25 with width −0.25.
                uv.x += uv.width;
                uv.width = -uv.width;
            }
            return uv;
        }

        /// <summary>
        /// Graphics.DrawTexture's neutral colour is half grey.
        /// </summary>
        private static UnityEngine.Color ToColor(PixColor color)
        {
            // A full component of 1 becomes 0.5, so white leaves the texture's colours as they
            // are.
            return new UnityEngine.Color(color.R / 2, color.G / 2, color.B / 2, color.A / 2);
        }
    }
}
