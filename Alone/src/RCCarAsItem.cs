/*
 * The inventory form of a remote-controlled car. It owns a separate RCCar object that links back
 * to it. When interacted with outside any container, it replaces itself in the room with that car.
 */
using PixelEngine;
using AdventureLib;

namespace Alone
{
    public class RCCarAsItem : InventoryItem
    {
        private RCCar car;

        public override string ActionString
        {
            get
            {
                if (Container == null)
                {
                    return "Control Car";
                }
                else
                {
                    return null;
                }
            }
        }

        public RCCarAsItem()
            : base()
        {
            Name = "Remote Controlled Car";
            Image = PixGame.Instance.GetImage("RCCar");
            car = new RCCar();
            car.CarAsItem = this;
        }

        public override void Interact(RoomObject entity)
        {
            // This drops the player's held item, places the car at this item's X with zero
            // velocity, adds the car to the scene and removes this item from the room. Pressed
            // input is cleared afterwards, so the press that triggered the swap is not read again.
            if (Container == null)
            {
                InGame.Instance.Player.DropItem();
                car.X = X;
                // FloorLevel minus the car's height rests the car's bottom edge on the floor.
                car.Y = FloorLevel - car.Height;
                car.DX = 0;
                car.DY = 0;
                car.Room = Room;
                Scene.AddObject(car);
                Room.RemoveObject(this);
                PixGame.InputManager.ClearPressed();
            }
        }
    }
}
