using PixelEngine;

namespace Alone
{
    /// <summary>
    /// The game: the intro first, then the house. The two flags go to the engine.
    /// </summary>
    public class AloneGame : PixGame
    {
        public AloneGame(int screenWidth, int screenHeight, bool allowMenuButtons, bool popupDialogs)
            : base(screenWidth, screenHeight)
        {
            AllowMenuButtons = allowMenuButtons;
            PopupDialogs = popupDialogs;

            RegisterGameState("Intro", new IntroGameState());
            RegisterGameState("InGame", new InGame());
            SetGameState("Intro");
        }
    }
}
