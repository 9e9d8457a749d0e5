/*
 * Describes one rectangle of the world and the lines actors keep to inside it. The constructor
 * works out the bounds and default floor lines. It registers with AdventureGameState.Instance to
 * get its zone's shared scene and adds a backdrop, so the game state must exist before any room is
 * built. Objects join through AddObject, which sets their Room before adding them to the scene.
 * The game state calls Start and Stop as the player enters and leaves.
 */
using PixelEngine;

namespace AdventureLib
{
    /// <summary>
    /// One room of a zone: a rectangle of RoomWidth x RoomHeight in world pixels, with its floor lines and exits.
    /// Its objects live in the zone's scene; the room keeps only the rules that apply inside it.
    /// </summary>
    public class Room
    {
        /// <summary>
        /// For example, PixelScale 2 gives rooms of 320 by 58 pixels.
        /// </summary>
        public static float RoomWidth { get { return 160 * PixGame.PixelScale; } }
        public static float RoomHeight { get { return 29 * PixGame.PixelScale; } }

        /// <summary>
        /// This stays true until the first Stop, so subclasses can tell a first visit apart.
        /// </summary>
        protected bool firstStart = true;

        private bool leftExit;
        private bool rightExit;
        private float startMoveX;
        private string lastSaidText;

        public string Zone { get; private set; }
        public PixScene Scene { get; private set; }
        public AdventureGameState Game { get; private set; }

        public float StartX { get; private set; }
        public float StartY { get; private set; }
        public float EndX { get; private set; }
        public float EndY { get; private set; }

        public virtual float StartMoveX { get { return startMoveX; } set { startMoveX = value; } }
        public float EndMoveX { get; set; }

        public float Floor { get; set; }
        public float FloorFrontOffset { get; set; }
        public float FloorMidOffset { get; set; }
        public float FloorBackOffset { get; set; }
        /// <summary>
        /// The offsets are subtracted, so a larger offset lies higher on screen. With StartY 0 and
        /// PixelScale 1: Floor 25, FloorMid 21, FloorBack 17, and FloorFront 25 while its offset is
        /// 0.
        /// </summary>
        public float FloorFront { get { return Floor - FloorFrontOffset; } }
        public float FloorMid { get { return Floor - FloorMidOffset; } }
        public float FloorBack { get { return Floor - FloorBackOffset; } }

        public float CameraYOffset { get; set; }
        public string PlayerSayText { get; set; }

        public virtual PixColor LightColor { get { return PixColor.White; } }
        public virtual PixColor BackgroundColor { get { return PixColor.Black; } }

        public virtual bool HasLeftExit { get { return leftExit; } }
        public virtual bool HasRightExit { get { return rightExit; } }
        public virtual bool HasObjectLeft() { return HasLeftExit; }
        /// <summary>
        /// By default the y is ignored and the answer follows the exits.
        /// </summary>
        public virtual bool HasObjectLeft(float y) { return HasObjectLeft(); }
        public virtual bool HasObjectRight(float y) { return HasRightExit; }

        public Room(string zone, float startX, float startY, string backdropName)
        {
            Zone = zone;
            StartX = startX;
            StartY = startY;
            EndX = startX + RoomWidth;
            EndY = startY + RoomHeight;
            StartMoveX = StartX;
            EndMoveX = EndX;
            Floor = EndY - 4 * PixGame.PixelScale;
            FloorMidOffset = 4 * PixGame.PixelScale;
            // FloorFrontOffset is left at 0, so the front line is the floor itself.
            FloorBackOffset = 8 * PixGame.PixelScale;

            Game = AdventureGameState.Instance;
            // The room is built only after AdventureGameState.Instance exists.
            Scene = Game.AddRoom(this);

            SimpleObject backdrop = new SimpleObject(backdropName);
            backdrop.Depth = 1;
            // The backdrop sits at the room's left edge with its bottom on EndY, at depth 1.
            AddObject(backdrop, 0, EndY);
        }

        public void AddLeftExit() { leftExit = true; }
        public void AddRightExit() { rightExit = true; }

        public void AddObject(RoomObject obj)
        {
            // Room is set before the scene add and AddedToRoom, so both already see the new room.
            obj.Room = this;
            Scene.AddObject(obj);
            obj.AddedToRoom();
        }

        /// <summary>Places the object at StartX + x with its bottom at y.</summary>
        public void AddObject(RoomObject obj, float x, float y)
        {
            obj.X = StartX + x;
            obj.Y = y - obj.Height;
            AddObject(obj);
        }

        public void RemoveObject(RoomObject obj)
        {
            // The hook runs while the object is still in the scene.
            obj.RemovedFromRoom();
            Scene.RemoveObject(obj);
        }

        public void AddItemToContainer(InventoryItem item, ItemContainer container)
        {
            // Forced, so the item goes in even while the container is closed.
            container.AddItem(item, true);
        }

        public bool Contains(float x, float y)
        {
            // The right and bottom edges are excluded, so x equal to EndX belongs to the neighbour
            // starting there.
            return x >= StartX && x < EndX && y >= StartY && y < EndY;
        }

        /// <summary>The player has entered: she says the room's line when it differs from the last one said here.</summary>
        public virtual void Start()
        {
            // Repeat entries stay silent until PlayerSayText changes.
            if (PlayerSayText != null && PlayerSayText != lastSaidText)
            {
                lastSaidText = PlayerSayText;
                Game.Player.SayText(PlayerSayText);
            }
        }

        public virtual void Stop()
        {
            firstStart = false;
        }

        public virtual void Update(float secondsElapsed)
        {
        }
    }
}
