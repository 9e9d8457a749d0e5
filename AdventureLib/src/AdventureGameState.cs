using System;
using System.Collections.Generic;
using PixelEngine;

namespace AdventureLib
{
    /// <summary>
    /// The world: rooms grouped in zones, one scene per zone. Every zone and room runs each frame; the zone the player
    /// is in is the one drawn (Scene), and the camera frames the room of the camera's focus.
    /// </summary>
    public class AdventureGameState : UIGameState
    {
        private readonly List<Room> rooms = new List<Room>();
        private readonly Dictionary<string, PixScene> zones = new Dictionary<string, PixScene>();

        public static AdventureGameState Instance { get; private set; }

        public AdventurePlayer Player { get; protected set; }
        public RoomObject CameraFocusEntity { get; set; }
        public Room CurrentRoom { get; private set; }
        public string ActionText { get; private set; }
        public string ItemActionText { get; private set; }

        public AdventureGameState()
        {
            Instance = this;
            DrawScene = true;
            Element = new ActionContext();
        }

        /// <summary>Called by each room as it is made; returns the scene of the room's zone.</summary>
        public PixScene AddRoom(Room room)
        {
            rooms.Add(room);
            PixScene scene;
            if (!zones.TryGetValue(room.Zone, out scene))
            {
                scene = new PixScene();
                zones[room.Zone] = scene;
            }
            return scene;
        }

        public Room GetRoom(string name)
        {
            return rooms.Find(room => room.GetType().Name == name);
        }

        /// <summary>The room of the object's zone that holds its top-left point, else the room it has.</summary>
        public Room GetContainingRoom(RoomObject obj)
        {
            Room found = rooms.Find(room => room.Scene == obj.Scene && room.Contains(obj.X, obj.Y));
            return found ?? obj.Room;
        }

        /// <summary>The room of the same zone and storey whose side meets this room's left or right side.</summary>
        public Room FindAdjoiningRoom(Room room, bool right)
        {
            return rooms.Find(other => other.Scene == room.Scene && Math.Abs(other.StartY - room.StartY) < 1
                && Math.Abs(right ? other.StartX - room.EndX : other.EndX - room.StartX) < 1);
        }

        /// <summary>The first step of the shortest way from one room to another through open exits and, for those
        /// who can open them, doors: the next room, and the door to use (null for an exit).</summary>
        public Door FindRouteStep(Room from, Room to, bool throughDoors, out Room next)
        {
            Dictionary<Room, Room> firstRoom = new Dictionary<Room, Room>();
            Dictionary<Room, Door> firstDoor = new Dictionary<Room, Door>();
            Queue<Room> queue = new Queue<Room>();
            firstRoom[from] = null;
            queue.Enqueue(from);
            while (queue.Count > 0)
            {
                Room room = queue.Dequeue();
                foreach (KeyValuePair<Room, Door> way in WaysOut(room, throughDoors))
                {
                    if (firstRoom.ContainsKey(way.Key)) continue;
                    firstRoom[way.Key] = room == from ? way.Key : firstRoom[room];
                    firstDoor[way.Key] = room == from ? way.Value : firstDoor[room];
                    if (way.Key == to)
                    {
                        next = firstRoom[to];
                        return firstDoor[to];
                    }
                    queue.Enqueue(way.Key);
                }
            }
            next = null;
            return null;
        }

        private IEnumerable<KeyValuePair<Room, Door>> WaysOut(Room room, bool throughDoors)
        {
            Room left = room.HasLeftExit ? FindAdjoiningRoom(room, false) : null;
            Room right = room.HasRightExit ? FindAdjoiningRoom(room, true) : null;
            if (left != null) yield return new KeyValuePair<Room, Door>(left, null);
            if (right != null) yield return new KeyValuePair<Room, Door>(right, null);
            if (!throughDoors) yield break;
            foreach (PixObject obj in room.Scene.Objects)
            {
                Door door = obj as Door;
                if (door != null && door.Room == room && door.TargetDoor != null)
                {
                    yield return new KeyValuePair<Room, Door>(door.TargetDoor.Room, door);
                }
            }
        }

        public void SetActionContext(string action, string itemAction)
        {
            ActionText = action;
            ItemActionText = itemAction;
        }

        public override void Start()
        {
            foreach (PixScene scene in zones.Values) scene.Activate();
            CurrentRoom = Player.Room;
            Scene = CurrentRoom.Scene;
            CurrentRoom.Start();
            FrameCamera();
        }

        public override void Stop()
        {
            foreach (PixScene scene in zones.Values) scene.Deactivate();
        }

        public override void Update(float secondsElapsed)
        {
            FrameCamera();
            // One list of all zones' objects, so that an object that goes into another zone this frame runs once.
            List<PixObject> objects = new List<PixObject>();
            foreach (PixScene scene in zones.Values) objects.AddRange(scene.Objects);
            foreach (PixObject obj in objects)
            {
                if (obj.Scene.Objects.Contains(obj)) obj.Update(secondsElapsed);
            }
            foreach (Room room in rooms) room.Update(secondsElapsed);

            if (Player.Room != CurrentRoom)
            {
                Room left = CurrentRoom;
                CurrentRoom = Player.Room;
                Scene = CurrentRoom.Scene;
                left.Stop();
                CurrentRoom.Start();
            }
            if (Element != null) Element.Update(secondsElapsed);
        }

        public override void Draw()
        {
            PixGame.Instance.BackgroundColor = CurrentRoom.BackgroundColor;
            base.Draw();
        }

        private void FrameCamera()
        {
            Room room = (CameraFocusEntity ?? Player).Room;
            PixGame game = PixGame.Instance;
            game.CameraX = (int)((room.StartX + room.EndX - game.ScreenWidth) / 2);
            game.CameraY = (int)((room.StartY + room.EndY - game.ScreenHeight) / 2 - room.CameraYOffset);
        }

        /// <summary>The two labels at the bottom of the screen: what Interact (Space) and Item (X) would do.</summary>
        private class ActionContext : UIElement
        {
            protected override void DrawContents()
            {
                AdventureGameState state = AdventureGameState.Instance;
                PixGame game = PixGame.Instance;
                float y = game.ScreenHeight - 10 * PixGame.PixelScale;
                if (state.ActionText != null)
                {
                    game.Scene.DrawTextAbsolute("Space: " + state.ActionText, 4 * PixGame.PixelScale, y, 0, PixColor.White);
                }
                if (state.ItemActionText != null)
                {
                    game.Scene.DrawTextAbsolute("X: " + state.ItemActionText, game.ScreenWidth / 2, y, 0, PixColor.White);
                }
            }
        }
    }
}
