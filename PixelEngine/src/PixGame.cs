/*
 * Holds the running game and exposes it through the static Instance, which scenes, animations and
 * particles reach for. Named game states are registered up front, and one is current at a time.
 * Update and Draw forward to the current state, and its scene fills DrawCommands during Draw.
 * Images are loaded from Resources by name and cached, while each sound starts a new AudioSource.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace PixelEngine
{
    /// <summary>
    /// The running game: its game states, images, sounds, camera and what a frame drew.
    /// </summary>
    public class PixGame : PixGameBase
    {
        private Dictionary<string, UIGameState> states = new Dictionary<string, UIGameState>();
        private Dictionary<string, PixImage> images = new Dictionary<string, PixImage>();

        public PixGame(int screenWidth, int screenHeight)
        {
            // The most recently constructed game becomes Instance.
            Instance = this;
            ScreenWidth = screenWidth;
            ScreenHeight = screenHeight;
            AllowMenuButtons = true;
            PopupDialogs = true;
            BackgroundColor = PixColor.Black;
            SingleWhitePixelImage = new PixImage(new Texture2D(1, 1) { name = "SingleWhitePixel" });
        }

        public static PixGame Instance { get; private set; }

        /// <summary>
        /// Screen pixels per texture pixel, shared by every image, animation, particle and text
        /// size.
        /// </summary>
        public static int PixelScale { get; set; } = 1;

        public int ScreenWidth { get; private set; }

        public int ScreenHeight { get; private set; }

        public bool AllowMenuButtons { get; set; }

        public bool PopupDialogs { get; set; }

        public int CameraX { get; set; }

        public int CameraY { get; set; }

        public PixColor BackgroundColor { get; set; }

        public PixImage SingleWhitePixelImage { get; private set; }

        public UIGameState CurrentState { get; private set; }

        public PixScene Scene
        {
            get { return CurrentState?.Scene; }
        }

        public List<PixDrawCommand> DrawCommands { get; } = new List<PixDrawCommand>();

        public void RegisterGameState(string name, UIGameState state)
        {
            states[name] = state;
        }

        public void SetGameState(string name)
        {
            UIGameState next;
            // An unknown name throws before the current state is stopped.
            if (!states.TryGetValue(name, out next))
            {
                throw new ArgumentException("Unknown game state: " + name);
            }
            // The old state stops before the new one starts.
            CurrentState?.Stop();
            CurrentState = next;
            next.Start();
        }

        public virtual void Update(float secondsElapsed)
        {
            CurrentState?.Update(secondsElapsed);
        }

        public virtual void Draw()
        {
            // Cleared first, so the list holds only this frame's commands, added as the current
            // scene draws.
            DrawCommands.Clear();
            CurrentState?.Draw();
        }

        public void AddObject(PixObject obj)
        {
            // These forward to Scene, which is null while no game state is current.
            Scene.AddObject(obj);
        }

        public void RemoveObject(PixObject obj)
        {
            Scene.RemoveObject(obj);
        }

        public void RemoveAllObjectsExcept(PixObject keep)
        {
            Scene.RemoveAllObjectsExcept(keep);
        }

        public PixImage GetImage(string name)
        {
            PixImage image;
            if (!images.TryGetValue(name, out image))
            {
                // The first request for a name loads it and caches the result; a name that fails
                // to load is not cached and throws each time.
                Texture2D texture = Resources.Load<Texture2D>(name);
                if (texture == null)
                {
                    throw new ArgumentException("Unknown image: " + name);
                }
                image = new PixImage(texture);
                images[name] = image;
            }
            return image;
        }

        public void PlaySound(string name)
        {
            PlaySound(name, 1);
        }

        public void PlaySound(string name, float volume)
        {
            // The started instance is not kept, so this sound cannot be stopped later.
            StartSound(name, false, volume);
        }

        public PixSoundInstance StartSound(string name, bool loop)
        {
            return StartSound(name, loop, 1);
        }

        public PixSoundInstance StartSound(string name, bool loop, float volume)
        {
            AudioSource source = new AudioSource
            {
                clip = Resources.Load<AudioClip>(name),
                loop = loop,
                volume = volume
            };
            source.Play();
            return new PixSoundInstance(source);
        }
    }
}
