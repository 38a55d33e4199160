/*
 * Adds to Renderable a set of state bits, pause detection and the drawing rules shared by concrete
 * sprites. Update marks the sprite paused when a frame has zero elapsed time, and the colour
 * helpers and DrawToString use that flag to gray the image or hide text. Draw calls the subclass's
 * DrawSprite only when the visible bit is set.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace Core
{
    public abstract class Sprite : Renderable
    {
        /* Enumeration*/
        public enum TYPE
        {
            ST_BASE_SPRITE,
            ST_SPRITE_ANIMATION,
            ST_SPRITE_STATIC,
            ST_TYPE_WRAPPER,
            ST_SINGLE_TEXTURE,
            ST_CHAR_WRAPPER,
            ST_NO_TEXTURE_STRING_WRAPPER,
            ST_SELECTION,
            ST_MATHS_PICTURE,
            ST_XBOX_CONTROL,
            ST_SLIDING_PUZZLE,
            ST_ARITHMETIC,
            ST_TIME_BAR,
            ST_SEQUENCE,
            ST_RECTANGLE,
            ST_MAX
        }

        private BitArrayWrapper _spriteState;
        public BitArrayWrapper spriteState
        {
            get { return _spriteState; }
            set { _spriteState = value; }
        }

        public bool paused;

        abstract protected void DrawSprite(SpriteBatch spriteBatch);
        abstract protected void DrawSprite(SpriteBatch spriteBatch, Rectangle rect);

        public Sprite(SpriteCreation creationParams) : base(creationParams)
        {
            spriteState = creationParams.spriteState;
            paused = false;
        }

        public override void Update(GameModelTime gameModelTime)
        {
            // A frame with no elapsed time is taken to mean the game is paused.
            paused = 0 == gameModelTime.ElapsedGameTimeInMilliseconds ? true : false;

            base.Update(gameModelTime);
        }

        abstract public bool onPointInboundingRectangle(Point point);

        protected bool isPaused()
        {
            // Being paused only counts when disableWhenGamePaused is set.
            return paused && disableWhenGamePaused ? true : false;
        }

        public virtual bool DrawText()
        {
            return true;
        }

        protected Color GetSpriteColor(Color color)
        {
            // While paused, the image is tinted gray and still faded by alpha.
            return isPaused() ? ColorIncludingAlpha(Color.Gray) : ColorIncludingAlpha(color);
        }

        protected Color GetTextColor(Color color)
        {
            return isPaused() ? ColorIncludingAlpha(colorDefault) : ColorIncludingAlpha(color);
        }

        public bool IsVisible()
        {
            // Checks only the A channel of the colour wrapper, not the alpha fade value, so a
            // sprite faded to alpha 0 still counts as visible.
            return color.value.A > 0 ? true : false;
        }

        public override void DrawToString(SpriteBatch spriteBatch)
        {
            DrawToString(spriteBatch, position);
        }

        protected virtual void DrawToString(SpriteBatch spriteBatch, Vector2 textPosition)
        {
            // Text needs a non-empty ToString() and glyphs the font can draw, and it must either
            // not be paused or have drawTextWhenGamePaused set.
            if ((drawTextWhenGamePaused || !isPaused()) && ToString() != "" && StringHelper.SpriteFontSupportsString(font, ToString()))
            {
                Vector2 fontSize = font.MeasureString(ToString());
                Color textColor = GetTextColor(colorDefault);
                // An origin at half the measured size centres the text on textPosition, and the
                // text scales with the sprite's scale.
                spriteBatch.DrawString(font, ToString(), textPosition, textColor, 0, new Vector2(fontSize.X/2, fontSize.Y/2), scale.value, SpriteEffects.None, 0);
            }
        }

        public override void Draw(SpriteBatch spriteBatch)
        {
            base.Draw(spriteBatch);

            // The SS_VISIBLE bit gates only the image; DrawToString draws the text separately.
            if (spriteState.value.Get((int)SPRITE_STATE.SS_VISIBLE))
            {
                DrawSprite(spriteBatch);
            }
        }

        public override TypeWrapper value()
        {
            throw (new NotSupportedException("TypeWrapper: unsupported context"));
        }

        public virtual Sprite.TYPE type()
        {
            return Sprite.TYPE.ST_BASE_SPRITE;
        }

    }
}
