using System;

using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;

namespace Core
{
    /// <summary>
    /// Modal popup that raises Accepted or Cancelled. timeToExit is in milliseconds, and -1
    /// disables auto-close.
    /// </summary>
    public class MessageBoxScreen : GameScreen
    {
        private int timeToExit;
        private string message;
        private Texture2D gradientTexture;
        private bool optionCancel;

        public event EventHandler<PlayerIndexEventArgs> Accepted;
        public event EventHandler<PlayerIndexEventArgs> Cancelled;

        /// <summary>
        /// Always appends the usage text.
        /// </summary>
        public MessageBoxScreen(GameBase gameBase, string message, bool _optionCancel, int _timeToExit)
            : this(gameBase, message, _optionCancel, true,_timeToExit)
        {
            optionCancel = _optionCancel;
        }

        private void InitXBoxControls(Rectangle rect)
        {
        }

        /// <summary>
        /// The usage line lists B = cancel only when cancelling is allowed.
        /// </summary>
        public MessageBoxScreen(GameBase gameBase, string message, bool _optionCancel, bool includeUsageText, int _timeToExit)
            : base(gameBase)
        {
            timeToExit = _timeToExit;
            optionCancel = _optionCancel;
            const string usageTextCancel = "\nA button = ok\nB button = cancel";
            const string usageText = "\nA button = ok";
            string usage = optionCancel ? usageTextCancel : usageText;
            
            if (includeUsageText)  this.message = message + usage; else this.message = message;
        }

        /// <summary>
        /// Loads graphics content for this screen. This uses the shared TextureManager
        /// provided by the GameBase, so the content will remain loaded forever.
        /// Whenever a subsequent MessageBoxScreen tries to load this same content,
        /// it will just get back another reference to the already loaded data.
        /// </summary>
        public override void LoadContent()
        {
            // Requires "gradient" to have been loaded by GameBase.LoadTextures. Get throws
            // otherwise.
            gradientTexture = this.GameBase.TextureManager.Get("gradient");
        }

        public override void HandleInput(InputState input)
        {
            // For the message box it is more natural to accept a gamepad 'A'
            // button press or keyboard 'Enter' key press.
            PlayerIndex playerIndex;

            // Accept is checked before cancel. B or Escape count only when optionCancel is true.
            // The event fires before the screen exits.
            if (input.IsSelectA(ControllingPlayer, out playerIndex) ||
                input.IsSelectEnter(ControllingPlayer, out playerIndex))
            {
                // Raise the accepted event, then exit the message box.
                if (Accepted != null)
                    Accepted(this, new PlayerIndexEventArgs(playerIndex));

                ExitScreen();
            }
            else if (optionCancel && (input.IsSelectB(ControllingPlayer, out playerIndex) ||
                                 input.IsSelectEscape(ControllingPlayer, out playerIndex)))
            {
                // Raise the cancelled event, then exit the message box.
                if (Cancelled != null)
                    Cancelled(this, new PlayerIndexEventArgs(playerIndex));

                ExitScreen();
            }
            input.flush();
        }

        public override void Update(GameTime gameTime)
        {
            base.Update(gameTime);
            // Counts down by whole milliseconds and exits once the value drops below 0. For
            // example, 2000 at 16 ms per frame closes on the 126th update. Auto-close raises
            // neither event.
            if (timeToExit != -1)
            {
                timeToExit -= (int)gameTime.ElapsedGameTime.TotalMilliseconds;
                if (timeToExit < 0)
                {
                    ExitScreen();
                }
            }
            else
            {
            }
        }

        public override void Draw(SpriteBatch spriteBatch)
        {
            // Center the message text in the viewport.
            SpriteFont font = GameBase.FontManager.Get("fonts/SpriteFontFrontEndSmall");
            Viewport viewport = GameBase.GraphicsDevice.Viewport;
            Vector2 viewportSize = new Vector2(viewport.Width, viewport.Height);
            // The extra "--" line is only measured, never drawn. It makes the centred block one
            // line taller than the visible text.
            string text = message + "\n--";
            Vector2 textSize = font.MeasureString(text);
            Vector2 textPosition = (viewportSize - textSize) / 2;

            // The background includes a border somewhat larger than the text itself.
            const int hPad = 32;
            const int vPad = 52;

            // Pads 32 px sideways and 52 px vertically. For example, 300x100 text gives a 364x204
            // background.
            Rectangle backgroundRectangle = new Rectangle((int)textPosition.X - hPad,
                                                          (int)textPosition.Y - vPad,
                                                          (int)textSize.X + hPad * 2,
                                                          (int)textSize.Y + vPad * 2);

            Color gradientColor = Color.White;
            spriteBatch.Draw(gradientTexture, backgroundRectangle, gradientColor);
            spriteBatch.DrawString(font, message, textPosition, Color.Black );
        }

        private void RemoveXBoxControls()
        {
        }
        /// <summary>
        /// Returns false, unlike the GameScreen default.
        /// </summary>
        public override bool UpdateGameTime()
        {
            return false;
        }
        public override bool IsPopup()
        {
            return true;
        }
    }
}
