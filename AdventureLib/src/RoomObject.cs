using System;
using PixelEngine;

namespace AdventureLib
{
    /// <summary>
    /// Anything placed in a room. It moves by DX/DY (pixels per second), is tinted by its room's light, and its sounds
    /// fall off with its distance from the player.
    /// </summary>
    public class RoomObject : PixEntity
    {
        private Room room;

        /// <summary>
        /// The room the object belongs to. Moving an object that is in a scene into a room of another zone moves it to
        /// that zone's scene.
        /// </summary>
        public Room Room
        {
            get { return room; }
            set
            {
                room = value;
                if (value != null && Scene != null && Scene != value.Scene && Scene.Objects.Remove(this))
                {
                    value.Scene.Objects.Add(this);
                    Scene = value.Scene;
                }
            }
        }

        public AdventureGameState Game { get { return AdventureGameState.Instance; } }

        public float DX { get; set; }
        public float DY { get; set; }
        public float VolumeDecayFactor { get; set; }

        /// <summary>From 1 beside the player down to 0 a room width away (less, the larger VolumeDecayFactor); 0 in
        /// another zone.</summary>
        public float Volume
        {
            get
            {
                AdventurePlayer player = Game == null ? null : Game.Player;
                if (player == null || Room == null || player.Room == null) return 1;
                if (player.Room.Scene != Room.Scene) return 0;
                float distance = GetDistance(player) / PixGame.PixelScale;
                return Math.Max(0, 1 - distance * VolumeDecayFactor / 1600);
            }
        }

        protected virtual bool LitByRoom { get { return true; } }

        protected override PixColor DrawColor
        {
            get { return Room != null && LitByRoom ? Color * Room.LightColor : Color; }
        }

        public RoomObject()
        {
            Scale = PixGame.PixelScale;
            VolumeDecayFactor = 10;
        }

        public float GetDistance(RoomObject other)
        {
            float dx = other.MidX - MidX;
            float dy = other.MidY - MidY;
            return (float)Math.Sqrt(dx * dx + dy * dy);
        }

        public void PlaySound(string name)
        {
            PixGame.Instance.PlaySound(name, Volume);
        }

        public virtual void AddedToRoom()
        {
        }

        public virtual void RemovedFromRoom()
        {
        }

        public override void Update(float secondsElapsed)
        {
            base.Update(secondsElapsed);
            X += DX * secondsElapsed;
            Y += DY * secondsElapsed;
        }

        /// <summary>Whether the room lets this object out on that side: for objects that move by themselves, the
        /// room's way out for objects at the height of their bottom.</summary>
        protected virtual bool HasWayOut(bool right)
        {
            float bottom = Y + Height;
            return right ? Room.HasObjectRight(bottom) : Room.HasObjectLeft(bottom);
        }

        /// <summary>
        /// Past a side with a way out the object crosses into the adjoining room once its middle is past the side,
        /// otherwise it stops at the wall.
        /// </summary>
        protected void CrossRooms()
        {
            if (Room == null) return;
            bool left = X < Room.StartMoveX;
            bool right = X + Width > Room.EndMoveX;
            if (!left && !right) return;

            Room next = HasWayOut(right) ? Game.FindAdjoiningRoom(Room, right) : null;
            if (next == null)
            {
                X = left ? Room.StartMoveX : Room.EndMoveX - Width;
                DX = 0;
            }
            else if (left ? MidX < Room.StartX : MidX > Room.EndX)
            {
                Room = next;
            }
        }
    }

    /// <summary>A room object that falls with Gravity and crosses rooms as it moves.</summary>
    public class MovingRoomObject : RoomObject
    {
        public float Gravity { get; set; }

        public override void Update(float secondsElapsed)
        {
            DY += Gravity * secondsElapsed;
            base.Update(secondsElapsed);
            CrossRooms();
        }
    }

    /// <summary>Scenery drawn from one image.</summary>
    public class SimpleObject : RoomObject
    {
        public SimpleObject(string imageName)
        {
            Image = PixGame.Instance.GetImage(imageName);
        }
    }
}
