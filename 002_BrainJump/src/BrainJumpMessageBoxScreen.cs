/*
 * Defines the subgame, difficulty and currency enums, and a popup message box screen that shows a
 * message on a gradient panel with an Ok button and, if asked, a Cancel button. The constructor
 * stores the message, the cancel option and an optional timeout in milliseconds. The first Draw
 * measures the text, builds the panel rectangle and only then creates the button controls, which
 * are also registered with the sprite manager. HandleInput raises Accepted or Cancelled,
 * unregisters the controls and exits. Update counts the timeout down and exits when it runs out,
 * or updates the buttons when there is no timeout.
 */
using System;
using System.Collections.Generic;

using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input.Touch;

using Core;

namespace BrainJump {
    public enum SUBGAME_TYPE {
        ST_ARITHMETIC,
        ST_MATHS_PICTURE,
        ST_SEQUENCES,
        ST_MISSING_OPERATOR,
        ST_WHATS_THE_PICTURE,
        ST_SPELLING,
        ST_WORDSEARCH,
        ST_HANGMAN,
        ST_SLIDING_PUZZLE,
        ST_MEMORY_GAME,
        ST_MATCHING_PAIRS,
        ST_MONEY,
        ST_SUDOKU,
        ST_ANAGRAM,
        ST_MEMORY_GAME_2,
        ST_ODD_ONE_OUT,
        ST_IDENTIFY_COUNTRY_FLAG,
        ST_GENERAL_KNOWLEDGE_COUNTRY_CAPITAL,
        ST_GENERAL_KNOWLEDGE_BOOKS,
        ST_GENERAL_KNOWLEDGE_FILMS,
        ST_GENERAL_KNOWLEDGE_MUSIC_SEVENTIES,
        ST_GENERAL_KNOWLEDGE_MUSIC_EIGHTIES,
        ST_GENERAL_KNOWLEDGE_MUSIC_NINETIES,
        ST_GENERAL_KNOWLEDGE_MUSIC_NOUGHTIES,
        /// <summary>
        /// One past the last subgame (23 + 1 = 24), so it equals the number of real subgames and
        /// can bound loops over them; it is not a subgame itself.
        /// </summary>
        ST_MAX = ST_GENERAL_KNOWLEDGE_MUSIC_NOUGHTIES + 1,
    };

    public enum DIFFICULTY {
        D_EASY,
        D_MEDIUM,
        D_HARD,
        /// <summary>
        /// One past D_HARD (2 + 1 = 3), the number of difficulty levels.
        /// </summary>
        D_MAX = D_HARD + 1,
    };

    public enum CURRENCY {
        C_DOLLAR,
        C_STERLING,
        C_EURO,
        /// <summary>
        /// One past C_EURO (2 + 1 = 3), the number of currencies.
        /// </summary>
        C_MAX = C_EURO + 1,
    };

   /// <summary>
   /// A popup message box which can be presented whenever the player needs to confirm
   /// or be informed about something.  
   /// </summary>
    class BrainJumpMessageBoxScreen : BrainJumpGameScreen {
        /// <summary>
        /// Milliseconds left before the box closes itself; -1 disables the countdown in Update.
        /// </summary>
        int timeToExit = 0;

        string message;
        Texture2D gradientTexture;

        /// <summary>
        /// Decides whether a Cancel control is built and whether B or Escape is handled at all.
        /// </summary>
        bool optionCancel = false;

        ///<summary>
        /// Event raised when the user accepts the message box.
        /// </summary>
        public event EventHandler<PlayerIndexEventArgs> Accepted;


        ///<summary>
        /// Event raised when the user cancels the message box.
        /// </summary>
        public event EventHandler<PlayerIndexEventArgs> Cancelled;


        /// <summary>
        /// If timeToExit is -1, this screen will not automatically exit. It must be
        /// closed manually
        /// </summary>
        public BrainJumpMessageBoxScreen(string message, bool _optionCancel, int _timeToExit) : this(message, _optionCancel, true, _timeToExit) { }


        /// <summary>
        /// Called on every Draw but builds the controls only while the list is empty. With Cancel,
        /// Ok sits at 20% of the rectangle width and Cancel at 70%; without it, Ok is centred at
        /// 50%. For a rectangle at Left 100 and Width 400, Ok is at x = 180 and Cancel at x = 380,
        /// both placed 8% of the screen height above the rectangle bottom.
        /// </summary>
        void InitXBoxControls(Rectangle rect) {
            if (0 == xboxControls.Count) {
                float height = ScreenHelper.screenHeight * 0.08f;
                Vector2 pos = new Vector2(rect.Left + rect.Width * (optionCancel ? 0.2f : 0.5f), rect.Bottom - height);
                SpriteCreation ok = new SpriteCreation(pos, Helper.NewSpriteStateVisible(), ScreenManager.TextureManager, ScreenManager.SmallFont,
                      Color.Black,
                     SpriteCreation.DEFAULT_ALPHA_TARGET, SpriteCreation.DEFAULT_ALPHA_TARGET, SpriteCreation.DEFAULT_ALPHA_TIME,
                      SpriteCreation.DEFAULT_SCALE_START, SpriteCreation.DEFAULT_SCALE_TARGET, SpriteCreation.DEFAULT_SCALE_TIME,
                      SpriteCreation.DEFAULT_COLOR_START, SpriteCreation.DEFAULT_COLOR_TARGET, SpriteCreation.DEFAULT_COLOR_TIME);
                // Ok is bound to the Enter key. The control is drawn by this screen's Draw rather
                // than automatically, and it is registered with the sprite manager, so
                // RemoveXBoxControls must unregister it.
                SpriteXBoxControl xbc = new SpriteXBoxControl(ok, XBOX_CONTROLLER_BUTTON.KEYBOARD_ENTER, "             Ok");
                xbc.disableWhenGamePaused = false;
                xbc.autoDraw = false;
                xboxControls.Add(xbc);
                ScreenManager.SpriteManager.Add(xbc);

                if (optionCancel) {
                    SpriteCreation cancel = new SpriteCreation(new Vector2(rect.Left + rect.Width * 0.7f, rect.Bottom - height), Helper.NewSpriteStateVisible(), ScreenManager.TextureManager, ScreenManager.SmallFont,
                          Color.Black,
                          SpriteCreation.DEFAULT_ALPHA_TARGET, SpriteCreation.DEFAULT_ALPHA_TARGET, SpriteCreation.DEFAULT_ALPHA_TIME,
                          SpriteCreation.DEFAULT_SCALE_START, SpriteCreation.DEFAULT_SCALE_TARGET, SpriteCreation.DEFAULT_SCALE_TIME,
                          SpriteCreation.DEFAULT_COLOR_START, SpriteCreation.DEFAULT_COLOR_TARGET, SpriteCreation.DEFAULT_COLOR_TIME);
                    xbc = new SpriteXBoxControl(cancel, XBOX_CONTROLLER_BUTTON.KEYBOARD_ESCAPE, "                   Cancel");
                    xbc.disableWhenGamePaused = false;
                    xbc.autoDraw = false;
                    xboxControls.Add(xbc);
                    ScreenManager.SpriteManager.Add(xbc);
                }

            }

        }

        /// <summary>
        /// Filled lazily by InitXBoxControls; RemoveXBoxControls does not clear it, so the controls
        /// are never rebuilt.
        /// </summary>
        List<SpriteXBoxControl> xboxControls = new List<SpriteXBoxControl>();

        /// <summary>
        /// The usage text prompt is currently always left out, whatever
        /// includeUsageText says.
        /// 
        /// If timeToExit is -1, this screen will not automatically exit. It must be
        /// closed manually
        /// </summary>
        public BrainJumpMessageBoxScreen(string message, bool _optionCancel,
                                    bool includeUsageText, int _timeToExit) {
            timeToExit = _timeToExit;

            optionCancel = _optionCancel;
            includeUsageText = false;
            string usageText = optionCancel ? "\nA button = ok\nB button = cancel"
                                            : "\nA button = ok";


            if (includeUsageText)
                this.message = message + usageText;
            else
                this.message = message;

            IsPopup = true;

        }


        /// <summary>
        /// Loads background graphics for the message box.
        /// </summary>
        public override void LoadContent() {
            // Must run before Draw, which draws this texture as the panel background.
            gradientTexture = ScreenManager.TextureManager.Get("gradient");
        }

        /// <summary>
        /// Responds to user input, accepting or cancelling the message box.
        /// </summary>
        public override void HandleInput(InputState input) {

            PlayerIndex playerIndex;
            // A or Enter accepts. The Accepted handlers run before the controls are unregistered
            // and the screen exits.
            if (input.IsSelectA(ControllingPlayer, out playerIndex) || input.IsSelectEnter(ControllingPlayer, out playerIndex)) {
                    // Raise the accepted event, then exit the message box.
                    if (Accepted != null)
                        Accepted(this, new PlayerIndexEventArgs(playerIndex));



                    RemoveXBoxControls();
                    ExitScreen();
            } else if (optionCancel && (input.IsSelectB(ControllingPlayer, out playerIndex) || input.IsSelectEscape(ControllingPlayer, out playerIndex))) {                // Raise the cancelled event, then exit the message box.
                if (Cancelled != null)
                    Cancelled(this, new PlayerIndexEventArgs(playerIndex));


                RemoveXBoxControls();
                ExitScreen();
            }

            // Runs on every call, whether or not a button matched.
            input.flush();
        }



        /// <summary>
        /// Updates the message box.
        /// </summary>
        public override void Update(GameModelTime gameModelTime, bool otherScreenHasFocus,
                                                           bool coveredByOtherScreen) {
            base.Update(gameModelTime, otherScreenHasFocus, coveredByOtherScreen);

            // While the countdown is active, the buttons are not updated. For example, with 2000
            // ms and 16 ms frames, 125 frames leave exactly 0, which is not below zero, so the box
            // exits on the 126th frame, at -16.
            if (-1 != timeToExit) {
                timeToExit -= gameModelTime.ElapsedTimeInMilliseconds;

                if (timeToExit < 0) {
                    RemoveXBoxControls();
                    ExitScreen();
                }
            } else {
                foreach (SpriteXBoxControl xbc in xboxControls) {
                    xbc.Update(gameModelTime);
                }
            }

        }


        /// <summary>
        /// Draws the message box.
        /// </summary>
        public override void Draw(GameModelTime gameModelTime) {
            // Center the message text in the viewport.

            SpriteBatch spriteBatch = ScreenManager.SpriteBatch;
            SpriteFont font = ScreenManager.SmallFont;

            Viewport viewport = ScreenManager.GraphicsDevice.Viewport;
            Vector2 viewportSize = new Vector2(viewport.Width, viewport.Height);

            // The extra "--" line is only measured, not drawn, so the panel gains one line of
            // height below the message for the buttons.
            string _message = message + "\n--";
            Vector2 textSize = font.MeasureString(_message);
            Vector2 textPosition = (viewportSize - textSize) / 2;


            // The background includes a border somewhat larger than the text itself.
            Rectangle gradientRect = new Rectangle((int)textPosition.X - 32,
                                                   (int)textPosition.Y - 62,
                                                   (int)textSize.X + 64,
                                                   (int)textSize.Y + 124);

            // The controls depend on this rectangle, so they can only be placed once the font
            // measurement exists. Their positions are fixed at the first Draw.
            InitXBoxControls(gradientRect);
            Color color = Color.White;


            spriteBatch.Begin();

            spriteBatch.Draw(gradientTexture, gradientRect, color);

            spriteBatch.DrawString(font, message, textPosition, Color.Black);

            foreach (SpriteXBoxControl xbc in xboxControls) {
                xbc.Draw(ScreenManager.SpriteBatch);
            }

            spriteBatch.End();
        }

        /// <summary>
        /// Unregisters the controls from the sprite manager but leaves them in xboxControls, so the
        /// Count check in InitXBoxControls stays non-zero.
        /// </summary>
        void RemoveXBoxControls() {
            foreach (SpriteXBoxControl xbc in xboxControls) {
                ScreenManager.SpriteManager.Remove(xbc);
            }
        }

        public override bool UpdateGameTime() {
            return false;
        }
    }
}
