/*
 * Turns input into menu actions and draws the entries in a column. HandleInput moves the selection
 * with wrap-around, plays a cue when it changes, dispatches select or cancel, and then flushes the
 * input. Update tells each entry whether it is highlighted. Draw stacks the entries down from 35%
 * of the screen height, each spaced by its own height times menuItemScale, under a centred title.
 * Subclasses fill menuEntries and hook entry events; OnCancel exits the screen by default.
 */
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Core;

namespace BrainJump
{
    /// <summary>
    /// A screen of menu entries: up and down move the selection, A or Enter chooses
    /// an entry, B or Escape cancels.
    /// </summary>
    abstract class BrainJumpMenuScreen : BrainJumpGameScreen
    {
        protected List<BrainJumpMenuEntry> menuEntries = new List<BrainJumpMenuEntry>();
        protected IList<BrainJumpMenuEntry> MenuEntries { get { return menuEntries; } }
        protected int selection = 0;
        protected string menuTitle;
        protected float menuItemScale = 1.0f;

        public BrainJumpMenuScreen(string _menuTitle)
        {
            menuTitle = _menuTitle;
        }

        public override void HandleInput(InputState input)
        {
            int oldSelection = selection;

            // Up and down pressed in the same update cancel each other out.
            if (input.IsRepeatableUp(ControllingPlayer))
            {
                selection--;
            }
            if (input.IsRepeatableDown(ControllingPlayer))
            {
                selection++;
            }

            // Wraps around: moving up from entry 0 goes to the last entry, and moving down from
            // the last entry goes back to 0.
            if (selection < 0)
            {
                selection = menuEntries.Count - 1;
            }
            if (selection >= menuEntries.Count)
            {
                selection = 0;
            }

            if (selection != oldSelection)
            {
                ScreenManager.AudioManager.PlayCue(ScreenManager.menuItemChangeCueName);
            }

            PlayerIndex playerIndex;
            // Whichever check succeeds fills playerIndex with the player who pressed. A select in
            // the same update wins over a cancel.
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
            input.flush();
        }

        protected virtual void OnSelectEntry(int entryIndex, PlayerIndex playerIndex)
        {
            // An entry that isn't selectable takes no action and plays no cue.
            if (entryIndex < menuEntries.Count && menuEntries[entryIndex].IsSelectable)
            {
                ScreenManager.AudioManager.PlayCue(ScreenManager.menuSelectCueName);
                menuEntries[entryIndex].OnSelectEntry(playerIndex);
            }
        }

        protected virtual void OnCancel(PlayerIndex playerIndex)
        {
            ExitScreen();
        }

        // Lets OnCancel be a menu entry's or a message box's event handler
        protected void OnCancel(object sender, PlayerIndexEventArgs e)
        {
            OnCancel(e.PlayerIndex);
        }

        public override void Update(GameModelTime gameModelTime, bool otherScreenHasFocus, bool coveredByOtherScreen)
        {
            base.Update(gameModelTime, otherScreenHasFocus, coveredByOtherScreen);

            for (int i = 0; i < menuEntries.Count; i++)
            {
                // An entry counts as selected only while the screen is active, so a covered or
                // unfocused menu shows no highlight.
                menuEntries[i].Update(this, IsActive && (i == selection), gameModelTime);
            }
        }

        public override void Draw(GameModelTime gameModelTime)
        {
            SpriteBatch spriteBatch = ScreenManager.SpriteBatch;
            SpriteFont font = ScreenManager.MenuFont;
            Vector2 position = new Vector2(ScreenHelper.screenWidth * 0.1f, ScreenHelper.screenHeight * 0.35f);

            spriteBatch.Begin();

            for (int i = 0; i < menuEntries.Count; i++)
            {
                menuEntries[i].Draw(this, position, IsActive && (i == selection), gameModelTime, menuItemScale);
                // Each entry's own height, times the scale, sets the gap to the next entry.
                position.Y += menuItemScale * menuEntries[i].GetHeight(this);
            }

            // An origin at half the measured size centres the title on 50% of the width and 25% of
            // the height; the title fades with TransitionAlpha.
            Vector2 titleOrigin = font.MeasureString(menuTitle) / 2;
            spriteBatch.DrawString(font, menuTitle, new Vector2(ScreenHelper.screenWidth * 0.5f, ScreenHelper.screenHeight * 0.25f),
                Color.White * TransitionAlpha, 0, titleOrigin, 1.0f, SpriteEffects.None, 0);

            spriteBatch.End();
        }
    }
}
