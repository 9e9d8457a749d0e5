using PixelEngine;
using AdventureLib;

namespace Alone
{
    /// <summary>
    /// The remote controlled car while it is driven: in the game, it has the player's controls and the camera; it
    /// drives with the arrows and crosses rooms where objects may pass.
    /// </summary>
    public class RCCar : MovingRoomObject
    {
        public RCCarAsItem CarAsItem { get; set; }

        public RCCar()
        {
            Animation = new PixAnimation(PixGame.Instance.GetImage("RCCar"));
            Animation.AddSequence("DriveLeft", new int[] { 0 });
            Animation.AddMirroredSequence("DriveRight", "DriveLeft");
            Depth = 0.25f;
        }

        public override void AddedToGame()
        {
            base.AddedToGame();

            InGame.Instance.Player.Freeze();
            InGame.Instance.Player.ControllingCar = true;
            InGame.Instance.Player.Animation.PlaySequence("ControlCar");
            InGame.Instance.CameraFocusEntity = this;
        }

        public override void RemovedFromGame()
        {
            base.RemovedFromGame();

            InGame.Instance.Player.ControllingCar = false;
            InGame.Instance.CameraFocusEntity = null;
            CarAsItem.Room = Room;
        }

        public override void Update(float secondsElapsed)
        {
            base.Update(secondsElapsed);

            PixInputManager input = PixGameBase.InputManager;
            DX = ((input.IsDown("Right") ? 1 : 0) - (input.IsDown("Left") ? 1 : 0)) * 40 * PixGame.PixelScale;
            if (DX < 0) Animation.PlaySequence("DriveLeft");
            if (DX > 0) Animation.PlaySequence("DriveRight");
        }
    }
}
