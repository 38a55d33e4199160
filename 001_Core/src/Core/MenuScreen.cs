/*
 * Runs a vertical menu. HandleInput moves the selection with up and down and passes select or
 * cancel presses on, Update tells each entry whether it is selected, and Draw lists the entries
 * one line apart, scrolled so the selection stays visible. Selecting calls that entry's own
 * OnSelectEntry, and cancelling exits the screen unless a subclass overrides OnCancel. Subclasses
 * fill menuEntries and may change the start position, the number of rows shown, wrapping and
 * colors.
 */
#region Using Statements
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
#endregion

namespace Core
{
    /// <summary>
    /// Base class for screens that contain a menu of options. The user can
    /// move up and down to select an entry, or cancel to back out of the screen.
    /// </summary>
    public abstract class MenuScreen : GameScreen
    {
        #region Fields

        protected IList<MenuEntry> MenuEntries { get { return menuEntries; } }
        protected List<MenuEntry> menuEntries = new List<MenuEntry>();
        /// <summary>
        /// Index into menuEntries. HandleInput brings it back into range after each move, but with
        /// no entries and wrapping on, an up press leaves it at -1; ClearMenuEntries resets it to
        /// 0.
        /// </summary>
        protected int selection = 0;
        protected SpriteFont menuScreenFont = null;

        protected int menuStartX = 100;
        protected int  menuStartY = 150;
        /// <summary>
        /// With the default of 1000, a menu scrolls only once it has more than 1000 entries.
        /// </summary>
        protected int maxEntriesToShow = 1000;

        /// <summary>
        /// When true, moving past either end jumps to the other end; when false, the selection
        /// stops at the end.
        /// </summary>
        protected bool canWrap = true;

        protected Color colorSelected = Color.Red;
        protected Color colorUnselected = Color.White;
        protected Color colorDisabled = Color.Gray;
        #endregion

        #region Initialization

        /// <summary>
        /// Constructor.
        /// </summary>
        public MenuScreen(GameBase gameBase, SpriteFont font)
            : base(gameBase)
        {
            menuScreenFont = font;
        }

        protected void ClearMenuEntries()
        {
            menuEntries.Clear();
            selection = 0;
        }

        #endregion

        #region Overrides
        public override void LoadContent()
        {
            base.LoadContent();
        }

        public override void UnloadContent()
        {
            base.UnloadContent();
        }

        public override void HandleInput(InputState input)
        {
            base.HandleInput(input);

            int oldSelection = selection;

            if (input.IsRepeatableUp(ControllingPlayer))
            {
                selection--;
            }
            if (input.IsRepeatableDown(ControllingPlayer))
            {
                selection++;
            }

            // Example with three entries: up from 0 gives -1, which becomes 2 with wrapping or 0
            // without; down from 2 gives 3, which becomes 0 or stays 2.
            if (selection < 0)
            {
                selection = canWrap ? menuEntries.Count - 1 : 0;
            }
            else if (selection >= menuEntries.Count)
            {
                selection = canWrap ? 0 : menuEntries.Count - 1;
            }
            
            if (selection != oldSelection)
            {
                if(0 != menuEntries.Count)   
                {
                }
            }
            PlayerIndex playerIndex;
            // Select is checked first, so a frame with both select and cancel pressed only
            // selects.
            if (input.IsSelectA(ControllingPlayer, out playerIndex) || 
                input.IsSelectEnter(ControllingPlayer, out playerIndex))
            {
                OnSelectEntry(selection, playerIndex);
            }
            else if (input.IsSelectB(ControllingPlayer, out playerIndex) ||
                     input.IsSelectEscape(ControllingPlayer, out playerIndex))
            {
                OnCancel(playerIndex);
            }
            // input.flush runs on every call, whether or not anything was pressed.
            input.flush();
        }

        /// <summary>
        /// Handler for when the user has chosen a menu entry.
        /// </summary>
        protected virtual void OnSelectEntry(int entryIndex, PlayerIndex playerIndex)
        {
            // The count check keeps an empty menu from indexing into the list.
            if (menuEntries.Count > 0)
            {
                menuEntries[selection].OnSelectEntry(playerIndex);
            }
        }

        /// <summary>
        /// Handler for when the user has cancelled the menu.
        /// </summary>
        protected virtual void OnCancel(PlayerIndex playerIndex)
        {
            ExitScreen();
        }

        /// <summary>
        /// Helper overload makes it easy to use OnCancel as a MenuEntry event handler.
        /// </summary>
        protected void OnCancel(object sender, PlayerIndexEventArgs e)
        {
            OnCancel(e.PlayerIndex);
        }

        /// <summary>
        /// Allows the screen the chance to position the menu entries.
        /// </summary>
        public override void Update(GameTime gameTime)
        {
            base.Update(gameTime);
            for (int i = 0; i < menuEntries.Count; i++)
            {
                menuEntries[i].Update(this, i == selection, gameTime);
            }
        }

        /// <summary>
        /// Draws the menu.
        /// </summary>
        public override void Draw(SpriteBatch spriteBatch)
        {
            Vector2 menuStart = new Vector2(menuStartX, menuStartY);
            // Once the selection passes the visible rows, the window ends on it: with 5 rows and
            // selection 7, start is 3 and rows 3 to 7 are drawn, with the selection last.
            int start = selection >= maxEntriesToShow ? selection - maxEntriesToShow + 1 : 0;
            for (int i = 0; (start + i < menuEntries.Count) && (i < maxEntriesToShow); i++) 
            {
                MenuEntry menuEntry = menuEntries[start + i];
                menuEntry.Draw(spriteBatch, menuScreenFont, menuStart, start + i == selection, 1f,
                    menuEntry.IsSelectable ? (start + i == selection ? colorSelected : colorUnselected) : colorDisabled);
                // Rows are spaced by the font's line spacing, so menuScreenFont must be set before
                // Draw runs.
                menuStart.Y += menuScreenFont.LineSpacing;
            }
        }
        #endregion
    }
}
