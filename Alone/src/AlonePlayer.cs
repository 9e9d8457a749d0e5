/*
 * Handles the player character. The constructor builds a walk animation from the "Girl" image,
 * with a mirrored right-walk and a one-frame car-control pose, and sets a base run speed. The
 * player is added to Kitten.Targets when it enters the game and removed when it leaves. Each frame
 * the base update runs first. After that, the slippers rule may change the run speed, and while
 * ControllingCar is set the remote-control car is handled. Interact turns the driven car back into
 * its item form where the car stands, and touching the car offers the Item action, which puts it
 * straight into the player's hand. Both ways of ending the drive call Unfreeze.
 */
using System;
using System.Collections.Generic;
using PixelEngine;
using AdventureLib;
using XnaInput = Microsoft.Xna.Framework.Input;

namespace Alone
{
    public class AlonePlayer : AdventurePlayer
    {

        public bool ControllingCar { get; set; }
        public bool WearingSlippers { get; set; }
        /// <summary>
        /// Keeps the unmodified speed so the slipper slowdown can be undone after leaving
        /// BedroomParents, because RunSpeed itself is overwritten each frame while slippers are
        /// worn.
        /// </summary>
        private float normalRunSpeed = 0;

        public AlonePlayer() : base()
        {
            Animation = new PixAnimation(PixGame.Instance.GetImage("Girl"));
            Animation.AddSequence("WalkLeft", new int[]{ 0, 1 }, 0, true, Step);
            Animation.AddMirroredSequence("WalkRight", "WalkLeft");    
            Animation.AddSequence("ControlCar", new int[]{2}, 0, false, Step);

            // Speed scales with PixelScale, so at a scale of 4 both RunSpeed and normalRunSpeed
            // start at 2000.
            this.RunSpeed = this.normalRunSpeed = 500 * PixGame.PixelScale; 
            this.Depth = 0.2f;
        }

        public override void DropItem()
        {
            // In LaundryRoom a drop first stops movement and forces the WalkRight sequence, then
            // the base drop runs as in every other room.
            if (Room is LaundryRoom)
            {
                this.Stop();
                Animation.PlaySequence("WalkRight");
            }
            base.DropItem();
        }

        public override void AddedToGame()
        {
            base.AddedToGame();
            // The player joins the kitten's target list once it is in the game.
            Kitten.Targets.Add(this);
        }

        public override void RemovedFromGame()
        {
            base.RemovedFromGame();
            // Mirrors the add in AddedToGame so the kitten stops tracking a player that is no
            // longer in the game.
            Kitten.Targets.Remove(this);
        }

        public override void Update(float secondsElapsed) 
        { 
            base.Update(secondsElapsed);

            if (WearingSlippers) 
            {
                // With normalRunSpeed 2000 this gives 1000 in BedroomParents and 2000 anywhere
                // else. Without slippers RunSpeed is not touched here.
                this.RunSpeed = Room is BedroomParents ? normalRunSpeed/2 : normalRunSpeed;
            }

            if (ControllingCar)
            {
                if (PixGame.InputManager.WasClicked("Interact"))
                {
                    // The driven car is read from the camera focus entity.
                    RCCar car = AdventureGameState.Instance.CameraFocusEntity as RCCar;
                    Scene.RemoveObject(car);
                    // The item form is moved to the car's last position before it goes back into
                    // the scene, so the car is dropped where the driving stopped.
                    car.CarAsItem.X = car.X;
                    car.CarAsItem.Y = car.Y;
                    Scene.AddObject(car.CarAsItem, true);
                    Unfreeze();
                }
                else 
                {
                    // Checked every frame, so the action context follows whether the player is
                    // touching the car right now.
                    RCCar car = Scene.CheckCollision(this, "RCCar") as RCCar;

                    if (car != null)  
                    {
                        AdventureGameState.Instance.SetActionContext("Stop Driving", "Pick Up Car");

                        if (PixGame.InputManager.WasClicked("Item"))
                        {
                            // Picking up puts the item straight into the player's hand instead of
                            // the scene, so no position is copied on this path.
                            AdventureGameState.Instance.Player.Item = car.CarAsItem;
                            Scene.RemoveObject(car);
                            Unfreeze();
                        }
                    }
                    else 
                    {
                        AdventureGameState.Instance.SetActionContext("Stop Driving", null);
                    }
                }
            }
        }
    }
}
