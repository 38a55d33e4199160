/*
 * Builds the game window and its screen system. The constructor stores the chosen version in
 * GameSettings first, initialises ScreenHelper and sizes the back buffer from it. It then
 * registers a ScreenManager as a game component and queues the start screen.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.GamerServices;
using Core;

namespace BrainJump
{
    /// <summary>
    /// The game: a ScreenManager component that opens at the start screen.
    /// </summary>
    public class Game1 : Game
    {
        /// <summary>
        /// Both names are read from ScreenManager once, when Game1's static fields are initialised.
        /// </summary>
        public static string CUE_NAME_SUCCESS = ScreenManager.correctCueName;
        public static string CUE_NAME_FAILURE = ScreenManager.incorrectCueName;

        GraphicsDeviceManager graphics;
        ScreenManager screenManager;

        public ScreenManager ScreenManager
        {
            get { return screenManager; }
        }

        public Game1(int gameVersion)
        {
            GameSettings.gameVersion = gameVersion;
            // ScreenHelper must be initialised here, because screenWidth and screenHeight are read
            // a few lines below.
            ScreenHelper.init(!GameSettings.Dev);

            Content.RootDirectory = "Content";

            graphics = new GraphicsDeviceManager(this);
            graphics.PreferredBackBufferWidth = (int)ScreenHelper.screenWidth;
            graphics.PreferredBackBufferHeight = (int)ScreenHelper.screenHeight;

            screenManager = new ScreenManager(this, graphics);
            // Adding the manager to Components lets the game drive its updates and drawing. The
            // gamer-services component is registered alongside it.
            Components.Add(screenManager);
            Components.Add(new GamerServicesComponent(this));

            screenManager.AddScreen(new StartScreen(screenManager), null);
        }
    }
}
