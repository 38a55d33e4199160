using System;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

namespace Core
{
    /// <summary>
    /// One line of menu text with a selection fade. Selected is raised only while IsSelectable is
    /// true.
    /// </summary>
    public class MenuEntry
    {
        public event EventHandler<PlayerIndexEventArgs> Selected;
        

        #region Fields

        string text;

        float selectionFade;

        #endregion

        #region Properties

        public string Text
        {
            get { return text; }
            set { text = value; }
        }

        private bool isSelectable = true;
        public bool IsSelectable
        {
            get { return isSelectable; }
            set { isSelectable = value; }
        }
        #endregion

        #region Events

        /// <summary>
        /// Method for raising the Selected event.
        /// </summary>
        protected internal virtual void OnSelectEntry(PlayerIndex playerIndex)
        {
            // A non-selectable entry drops the selection without raising anything. The null check
            // covers an event with no subscribers.
            if (Selected != null && IsSelectable)
                Selected(this, new PlayerIndexEventArgs(playerIndex));
        }


        #endregion

        #region Initialization
        /// <summary>
        /// Constructs a new menu entry with the specified text.
        /// </summary>
        public MenuEntry(string text)
        {
            this.text = text;
        }


        #endregion

        #region Update and Draw

        /// <summary>
        /// Updates the menu entry.
        /// </summary>
        public virtual void Update(MenuScreen screen, bool isSelected,
                                                     GameTime gameTime)
        {
            // When the menu selection changes, entries gradually fade between
            // their selected and deselected appearance, rather than instantly
            // popping to the new state.
            float fadeSpeed = (float)gameTime.ElapsedGameTime.TotalSeconds * 4;

            // selectionFade stays within 0 to 1. At 4 per second, a full change takes 0.25 s; at
            // 60 fps each frame moves it by about 0.067.
            if (isSelected)
                selectionFade = Math.Min(selectionFade + fadeSpeed, 1);
            else
                selectionFade = Math.Max(selectionFade - fadeSpeed, 0);
        }


        /// <summary>
        /// Draws the menu entry. This can be overridden to customize the appearance.
        /// </summary>
        public virtual void Draw(SpriteBatch spriteBatch, SpriteFont font,
                                 Vector2 position, bool isSelected, float scaleFactor, Color color)
        {
      
            // Draw text, centered on the middle of each line.
            Vector2 origin = new Vector2(0, font.LineSpacing / 2);

            // The origin is half the line spacing, so position.Y is the vertical middle of the
            // line. An X origin of 0 keeps the text left-aligned at position.X.
            spriteBatch.DrawString(font, text, position, color, 0,
                                   origin, scaleFactor, SpriteEffects.None, 0);
        }

   

        #endregion
    }
}
