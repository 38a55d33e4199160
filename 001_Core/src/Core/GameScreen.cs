using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace Core
{
    /// <summary>
    /// Base screen whose hooks are all no-ops by default. ControllingPlayer can be set only inside
    /// the assembly, as AddScreen does.
    /// </summary>
    public abstract class GameScreen
    {
        #region Properties

        private PlayerIndex? controllingPlayer;
        public PlayerIndex? ControllingPlayer
        {
            get { return controllingPlayer; }
            internal set { controllingPlayer = value; }
        }

        private GameBase gameBase;
        public GameBase GameBase
        {
            get { return gameBase; }
        }

        #endregion

        #region Initialization

        public GameScreen(GameBase _gameBase)
        {
            gameBase = _gameBase;
        }

        /// <summary>
        /// Load graphics content for this screen. This uses the shared ContentManager
        /// provided by the GameBase.
        /// </summary>
        public virtual void LoadContent()
        {
        }

        /// <summary>
        /// Unloads content for this screen. This uses the shared ContentManager
        /// provided by the GameBase.
        /// </summary>
        public virtual void UnloadContent()
        {
        }

        #endregion

        #region Update and Draw

        /// <summary>
        /// Removes this screen from its GameBase, which also unloads its content once the game is
        /// initialized.
        /// </summary>
        public void ExitScreen()
        {
            gameBase.RemoveScreen(this);
        }
        public virtual void Update(GameTime gameTime)
        {
        }

        public virtual void HandleInput(InputState input)
        {
        }

        public virtual void Draw(SpriteBatch spriteBatch)
        {
        }
        /// <summary>
        /// Defaults to true. MessageBoxScreen overrides it to return false.
        /// </summary>
        public virtual bool UpdateGameTime()
        {
            return true;
        }
        /// <summary>
        /// When the top screen returns true, GameBase also draws the screen directly beneath it.
        /// </summary>
        public virtual bool IsPopup()
        {
            return false;
        }
        #endregion
    }
}
