using System;

using Microsoft.Xna.Framework.Input;

using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input.Touch;

using Core;

namespace BrainJump {
    /// <summary>
    /// Hidden means covered and fully transitioned off.
    /// </summary>
    public enum ScreenState {
        TransitionOn,
        Active,
        TransitionOff,
        Hidden
    }

    /// <summary>
    /// Helper class represents a single entry in a MenuScreen. By default this
    /// just draws the entry text string, but it can be customized to display menu
    /// entries in different ways. This also provides an event that will be raised
    /// when the menu entry is selected.
    /// </summary>
    class BrainJumpMenuEntry {
        private string text;
        private float selectionFade;

        public string Text {
            get { return text; }
            set { text = value; }
        }

        public bool IsSelectable {
            get { return isSelectable; }
            set { isSelectable = value; }
        }


        ///<summary>
        /// Event raised when the menu entry is selected.
        /// </summary>
        public event EventHandler<PlayerIndexEventArgs> Selected;


        protected internal virtual void OnSelectEntry(PlayerIndex playerIndex) {
        	// Fires only when the entry is selectable and has subscribers. BrainJumpMenuScreen
        	// checks IsSelectable as well.
        	if (Selected != null && IsSelectable) Selected(this, new PlayerIndexEventArgs(playerIndex));
        }
        bool isSelectable = true;

        /// <summary>
        /// Constructs a new menu entry with the specified text.
        /// </summary>
        public BrainJumpMenuEntry(string text) {
            this.text = text;
        }

        /// <summary>
        /// Updates the menu entry.
        /// </summary>
        public virtual void Update(BrainJumpMenuScreen screen, bool isSelected,
                                                        GameModelTime gameModelTime) {
            // When the menu selection changes, entries gradually fade between
            // their selected and deselected appearance.
            float fadeSpeed = (float)gameModelTime.gameTime.ElapsedGameTime.TotalSeconds * 4;

            if (isSelected)
                selectionFade = System.Math.Min(selectionFade + fadeSpeed, 1);
            else
                selectionFade = System.Math.Max(selectionFade - fadeSpeed, 0);
        }

        /// <summary>
        /// Draws the menu entry. This can be overridden to customize the appearance.
        /// </summary>
        public virtual void Draw(BrainJumpMenuScreen screen, Vector2 position, bool isSelected,
                                                      GameModelTime gameModelTime, float scaleFactor) {
            ScreenManager manager = screen.ScreenManager;
            // Selected entries are red, and unselectable ones are the darker variant of each
            // colour.
            Color c = isSelectable ? (isSelected ? Color.Red : Color.White) : (isSelected ? Color.DarkRed : Color.Gray);

            // Color(r, g, b) sets alpha to 255, so the entry is drawn fully opaque.
            c = new Color((int)c.R, (int)c.G, (int)c.B);

            // Draw text, centered on the middle of line.
            SpriteBatch spriteBatch = manager.SpriteBatch;
            SpriteFont font = manager.MenuFont;

            // The origin is half a line down, so the text is centred vertically on position.Y and
            // left-aligned on position.X.
            Vector2 origin = new Vector2(0, font.LineSpacing / 2);


            spriteBatch.DrawString(font, text, position, c, 0, origin, scaleFactor, SpriteEffects.None, 0);
        }

        ///<summary>
        /// Queries how much space this menu entry requires.
        /// </summary>
        public virtual int GetHeight(BrainJumpMenuScreen screen) {
        	// The menu screen multiplies this by menuItemScale to find the next entry's position.
        	return screen.ScreenManager.SmallFont.LineSpacing;
        }
    }
}
