using System.Collections.Generic;
using System.Reflection;
using AdventureLib;
using PixelEngine;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Alone.Tests
{
    /// <summary>
    /// Runs the game as the host program does: AloneUnityHost's Start, then frames of 1/60 s with keys held, reading the
    /// text drawn.
    /// </summary>
    public class GameHarness
    {
        public AloneUnityHost Host { get; private set; }
        public List<string> Seen { get; private set; }

        public GameHarness(bool skipIntro = true)
        {
            Kitten.Targets.Clear();
            AloneRoom.OverallLightLevel = AloneRoom.DesiredLightLevel = 1;
            PixGameBase.SuppressDepthSort = false;
            AppStore.AchievementInterface = null;
            Time.deltaTime = 1 / 60f;
            Seen = new List<string>();

            Host = new AloneUnityHost();
            typeof(AloneUnityHost).GetMethod("Start", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(Host, null);
            if (skipIntro) Press(KeyCode.Space);
        }

        public static int Scale { get { return PixGame.PixelScale; } }
        public InGame World { get { return InGame.Instance; } }
        public AlonePlayer Player { get { return InGame.Instance.Player; } }
        public string Screen { get { return string.Join("\n", GUI.Labels); } }

        /// <summary>Runs frames with the keys held; every screen text seen is kept in Seen.</summary>
        public string Run(int frames, params KeyCode[] keys)
        {
            for (int frame = 0; frame < frames; ++frame)
            {
                Input.SetKeys(keys);
                Host.Update();
                GUI.Clear();
                Host.OnGUI();
                foreach (string label in GUI.Labels)
                {
                    if (!Seen.Contains(label)) Seen.Add(label);
                }
            }
            return Screen;
        }

        public string Press(KeyCode key)
        {
            Run(1, key);
            return Run(1);
        }

        public bool SawText(string text)
        {
            return Seen.Exists(label => label.Contains(text));
        }

        public T Room<T>() where T : Room
        {
            return (T)World.GetRoom(typeof(T).Name);
        }

        /// <summary>Puts the player in the room with her left at x game pixels and her feet at the given line (the
        /// middle floor line by default).</summary>
        public void PutPlayer(Room room, float x, float? feet = null)
        {
            Player.Room = room;
            Player.X = room.StartX + x * Scale;
            Player.Y = (feet ?? room.FloorMid) - Player.Height;
            Run(1);
        }

        /// <summary>Puts the player over the object, her feet on the floor band as near its bottom as they go.</summary>
        public void PutPlayerAt(RoomObject target)
        {
            Room room = target.Room;
            float feet = System.Math.Clamp(target.Y + target.Height, room.FloorBack, room.FloorFront);
            PutPlayer(room, (target.MidX - room.StartX - Player.Width / 2) / Scale, feet);
        }

        public T Find<T>(Room room) where T : RoomObject
        {
            return InGame.FindObject<T>(room);
        }

        public void Hand(InventoryItem item)
        {
            if (item.Room != null) item.Pickup(Player);
            Player.Item = item;
        }
    }
}
