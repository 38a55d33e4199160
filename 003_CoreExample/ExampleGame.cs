using System;
using Microsoft.Xna.Framework;
using Core;
using Core.Component;

namespace CoreExample
{
    /// <summary>
    /// A game on Core's GameBase: a menu whose entries open a message box and create an
    /// entity that moves across the screen and flashes. Escape on the menu exits.
    /// </summary>
    public class ExampleGame : GameBase
    {
        public ExampleGame() : base(false)
        {
            // GameBase asks for multisampling, which software OpenGL under Xvfb cannot give
            ((GraphicsDeviceManager)Services.GetService(typeof(IGraphicsDeviceManager))).PreferMultiSampling = false;
        }

        /// <summary>
        /// base.Initialize runs first, so what GameBase sets up there (MonoGame calls LoadContent
        /// from it) exists before the menu's constructor reads FontManager.
        /// </summary>
        protected override void Initialize()
        {
            base.Initialize();
            AddScreen(new ExampleMenuScreen(this), null);
        }

        [STAThread]
        static void Main()
        {
            using (ExampleGame game = new ExampleGame())
            {
                game.Run();
            }
        }
    }

    public class ExampleMenuScreen : MenuScreen
    {
        /// <summary>
        /// Counts the entities made so far. It gives each one a distinct name and its row, 400 + 40
        /// * (n % 5), so the sixth entity is back at y 400.
        /// </summary>
        int entities = 0;
        public string answer = "";

        public ExampleMenuScreen(GameBase gameBase)
            : base(gameBase, gameBase.FontManager.Get("fonts/SpriteFontGameSmall"))
        {
            MenuEntry messageBoxEntry = new MenuEntry("Message box");
            MenuEntry entityEntry = new MenuEntry("Moving entity");
            messageBoxEntry.Selected += MessageBoxEntrySelected;
            entityEntry.Selected += EntityEntrySelected;
            menuEntries.Add(messageBoxEntry);
            menuEntries.Add(entityEntry);
        }

        void MessageBoxEntrySelected(object sender, PlayerIndexEventArgs e)
        {
            MessageBoxScreen messageBox = new MessageBoxScreen(GameBase, "Enter accepts, Escape cancels", true, -1);
            // Only the last closed box's outcome is kept; Draw shows it under the menu.
            messageBox.Accepted += (s, a) => answer = "Accepted";
            messageBox.Cancelled += (s, a) => answer = "Cancelled";
            GameBase.AddScreen(messageBox, e.PlayerIndex);
        }

        // An entity that moves from the left to the right of the screen and flashes
        void EntityEntrySelected(object sender, PlayerIndexEventArgs e)
        {
            Entity entity = EntityHelper.EntityCreateSprite(GameBase.TextureManager.Get("gradient"), new Vector2(100, 400 + 40 * (entities % 5)));
            // The post-increment runs after the row was computed, so "entity0" is the one at y
            // 400.
            GameBase.EntityComponentManager.Add("entity" + entities++, entity);
            // Moves over 2000 ms to x 1100, keeping the row's y.
            EntityHelper.EntityMoveToInterpolate(entity, 2000, new Vector2(1100, entity.position().Y));
            EntityHelper.EntityStartFlashing(entity, 500, 0);
        }

        /// <summary>
        /// Escape on the menu exits the whole game rather than closing a screen.
        /// </summary>
        protected override void OnCancel(PlayerIndex playerIndex)
        {
            GameBase.Exit();
        }

        public override void Draw(Microsoft.Xna.Framework.Graphics.SpriteBatch spriteBatch)
        {
            base.Draw(spriteBatch);
            // Drawn three line spacings below the menu's start.
            spriteBatch.DrawString(menuScreenFont, answer, new Vector2(menuStartX, menuStartY + 3 * menuScreenFont.LineSpacing), Color.Yellow);
        }
    }
}
