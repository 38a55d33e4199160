/*
 * Defines concrete animated sprites, each choosing its Animation in the constructor and reporting
 * its own TYPE. Several wrap a value object that value() returns and ToString() formats, and
 * SpriteManager draws that string as the sprite's label unless DrawText() returns false. Others
 * take fixed textures from the texture manager by name, cut one grid cell out of a texture, pulse
 * their alpha, or draw stretched into a stored rectangle instead of at position.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Content;

namespace Core
{
    /*  This sprite is for single texture sprites
     */
    public class SpriteSingleTexture : SpriteAnimated
    {
        public SpriteSingleTexture(SpriteCreation creationParams, Texture2D texture, float scale, int width, int height) : base(creationParams)
        {
            // Wraps the given texture in an AnimationSingleTexture with the given scale, width and
            // height.
            animationManager = new AnimationSingleTexture(texture, scale, width, height); 
        }

        public SpriteSingleTexture(SpriteCreation creationParams, int size, string path)  : base(creationParams)
        {
            // This overload builds a texture sequence from the texture manager, keyed by size and
            // path, rather than wrapping one texture.
            animationManager = new AnimationSequence(creationParams.textureManager, size, path);   
        }

        public override void Draw(SpriteBatch spriteBatch)
        {
            base.Draw(spriteBatch);
        }

        public override TYPE type()
        {
            return Sprite.TYPE.ST_SINGLE_TEXTURE;
        }

        public override string ToString()
        {
            return base.ToString();
        }

        public override string DebugToString()
        {
            return "(Single texture) " + base.ToString();
        }
    }

    // Allows a Sprite to show the value of its integer wrapper
    public class SpriteTypeWrapper : SpriteSingleTexture
    {
        /// <summary>
        /// Held by reference, so later changes to the wrapper's value show in the next drawn label.
        /// </summary>
        TypeWrapper val;

        public SpriteTypeWrapper(SpriteCreation creationParams, TypeWrapper value, Texture2D texture, float scale, int width, int height) : base(creationParams, texture, scale, width, height)
        {
            val = value;
        }

        public SpriteTypeWrapper(SpriteCreation creationParams, TypeWrapper value, int size, string path)  : base(creationParams, size, path)
        {
            val = value;
        }

        public override void Draw(SpriteBatch spriteBatch)
        {
            base.Draw(spriteBatch);
        }

        public override TYPE type()
        {
            return Sprite.TYPE.ST_TYPE_WRAPPER;
        }

        /// <summary>
        /// The label text comes from the wrapped value, so SpriteManager draws it over the image
        /// each frame.
        /// </summary>
        public override string ToString()
        {
            return value().ToString();
        }

        public override TypeWrapper value()
        {
            return val;
        }
    }

    /*
     * This sprite will never show its text value
     */
    public class SpriteTypeWrapperNoToString : SpriteTypeWrapper
    {
        public SpriteTypeWrapperNoToString(SpriteCreation creationParams, TypeWrapper value, Texture2D texture, float scale, int width, int height)
            : base(creationParams, value, texture, scale, width, height)
        {

        }

        public SpriteTypeWrapperNoToString(SpriteCreation creationParams, TypeWrapper value, int size, string path)
            : base(creationParams, value, size, path)
        {

        }

        /// <summary>
        /// Returning false makes SpriteManager skip DrawToString. ToString() still returns the
        /// value for other callers.
        /// </summary>
        public override bool DrawText()
        {
            return false;
        }
    }

    /*
     * This sprite is for a single piece of a sliding puzzle
     */
    public class SpriteSlidingPuzzle : SpriteAnimated
    {
        /// <summary>
        /// Holds the piece number, which value() and ToString() expose.
        /// </summary>
        private IntWrapper val = new IntWrapper();

        public SpriteSlidingPuzzle(SpriteCreation creationParams, int texturePiece, int textureIndex, int numRowsAndColumns, float scale, string path) : base(creationParams)
        {
            val.value = texturePiece;

            // Every piece except the last one, n*n-1, comes from path plus textureIndex. The last
            // piece uses the texture named slidingPuzzle, cut at the same grid cell.
            string str = (numRowsAndColumns * numRowsAndColumns - 1) != texturePiece ? path + textureIndex.ToString() : "slidingPuzzle";

            Texture2D texture = creationParams.textureManager.Get(str);
         
            // Row-major grid: with 3 rows and columns, piece 5 is in row 1, column 5-3=2.
            int texture_row = texturePiece / numRowsAndColumns;
            int piece_width = texture.Width / numRowsAndColumns;
            int texture_column = texturePiece - texture_row * numRowsAndColumns;

            // Cells are square and sized from the texture width alone, so the texture is expected
            // to be square. With a 300-pixel-wide texture and n 3, piece 5 covers x 200, y 100,
            // 100 by 100.
            Rectangle rect = new Rectangle(texture_column * piece_width, texture_row * piece_width, piece_width, piece_width);

            animationManager = new AnimationSingleTexture(texture, scale, rect, piece_width, piece_width);
        }

        public override void Draw(SpriteBatch spriteBatch)
        {
            base.Draw(spriteBatch);
        }

        /// <summary>
        /// Piece numbers are never drawn as text.
        /// </summary>
        public override bool DrawText()
        {
            return false;
        }

        public override TYPE type()
        {
            return Sprite.TYPE.ST_SLIDING_PUZZLE;
        }

        public override string ToString()
        {
            return value().ToString();
        }

        public override TypeWrapper value()
        {
            return val;
        }
    }

    /*
     * This sprite is for a sprite that wraps a char
     */
    public class SpriteCharWrapper : SpriteAnimated
    {
        private CharWrapper val = new CharWrapper();

        public SpriteCharWrapper(SpriteCreation creationParams, char _value) : base(creationParams)
        {
            val.value = _value;
            // Uses the selectionSizeBox texture at scale 1 and 80 by 80 whatever the character;
            // the character appears only as the text label.
            animationManager = new AnimationSingleTexture(creationParams.textureManager.Get("selectionSizeBox"), 1.0f, 80, 80);
        }

        public override void Draw(SpriteBatch spriteBatch)
        {
            base.Draw(spriteBatch);
        }

        public override TYPE type()
        {
            return Sprite.TYPE.ST_CHAR_WRAPPER;
        }

        public override string ToString()
        {
            return value().ToString();
        }

        public override TypeWrapper value()
        {
            return val;
        }
    }

    /*
     * This sprite is for a sprite that wraps a string
     */
    public class SpriteNoTextureStringWrapper : SpriteAnimated
    {
        /// <summary>
        /// Public, so callers can change the displayed string in place.
        /// </summary>
        public StringWrapper val = new StringWrapper();

        public SpriteNoTextureStringWrapper(SpriteCreation creationParams, string _value)
            : base(creationParams)
        {
            val.value = _value;
            // No texture: the sprite exists to carry and draw its string.
            animationManager = new AnimationNoTexture();
        }

        public override TYPE type()
        {
            return Sprite.TYPE.ST_NO_TEXTURE_STRING_WRAPPER;
        }

        public override string ToString()
        {
            return value().ToString();
        }

        public override TypeWrapper value()
        {
            return val;
        }
    }

    /*
     * This sprite is for a pulsing selection square
     */
    public class SpriteSelection : SpriteStatic
    {
        public SpriteSelection(SpriteCreation creationParams, Texture2D texture) : base(creationParams, texture)
        {
        }

        public override void Draw(SpriteBatch spriteBatch)
        {
            base.Draw(spriteBatch);
        }

        /// <summary>
        /// Runs the base fade first, then flips the target at the ends. Once alpha reaches 1 it
        /// heads for 0, and once it falls to 0.2 or below it heads back to 1, so it pulses between
        /// about 0.2 and 1 at the rate set by alphaTimeInMS.
        /// </summary>
        public override void Update(GameModelTime gameModelTime)
        {
            base.Update(gameModelTime);
            if(alpha.value >= 1.0f)
            {
                alphaTarget.value = 0.0f;
            }
            else if(alpha.value <= 0.2f)
            {
                alphaTarget.value = 1.0f;
            }
        }

        public override TYPE type()
        {
            return Sprite.TYPE.ST_SELECTION;
        }
    }
        
    /*
     * This sprite shows a string and wraps an integer value
     */
    public class SpriteMathsPicture : SpriteAnimated
    {
        /// <summary>
        /// Label text, kept separate from the integer in val, so the sprite can show one string
        /// while value() reports a number.
        /// </summary>
        string str;
        private IntWrapper val = new IntWrapper();

        public SpriteMathsPicture(SpriteCreation creationParams, string _str, int _value, float scale, int size) : base(creationParams)
        {
            val.value = _value;
            str = _str;
            animationManager = new AnimationSingleTexture(creationParams.textureManager.Get("selectionSizeBox"), scale, size, size);
        }

        public override void Draw(SpriteBatch spriteBatch)
        {
            base.Draw(spriteBatch);
        }

        public void setString(string _str)
        {
            str = _str;
        }

        public override TYPE type()
        {
            return Sprite.TYPE.ST_MATHS_PICTURE;
        }

        public override string ToString()
        {
            return str;
        }

        public override TypeWrapper value()
        {
            return val;
        }
    }

    /*
     * This sprite is for making an animation from a sequence of textures, the user can also display text on top of the animation. Basically if the animation is for a button
     * then this class is for a XBoxController button with optional xbox_controller_button.ToString() text on top
     */
    public class SpriteXBoxControl : SpriteAnimated
    {
        string str;

        /// <summary>
        /// With no text, Draw draws only the button image.
        /// </summary>
        public SpriteXBoxControl(SpriteCreation creationParams, XBOX_CONTROLLER_BUTTON button) : base(creationParams)
        {
            str = "";
            animationManager = new AnimationXBoxControl(creationParams.textureManager, button);
        }

        public SpriteXBoxControl(SpriteCreation creationParams, XBOX_CONTROLLER_BUTTON button, string _str) : base(creationParams)
        {
            str = _str;
            animationManager = new AnimationXBoxControl(creationParams.textureManager, button);
        }

        public override void Draw(SpriteBatch spriteBatch)
        {
            base.Draw(spriteBatch);
            // The text is drawn right after the button so it sits on top, centred on position.
            if (str != "")
            {
                DrawToString(spriteBatch, new Vector2(position.X, position.Y));
            }
        }

        public override string ToString()
        {
            return str;
        }

        public override TYPE type()
        {
            return Sprite.TYPE.ST_XBOX_CONTROL;
        }
    }

    public class SpriteTimeBar : SpriteAnimated
    {
        /// <summary>
        /// Keeps the width rect had at construction. rect is public and can change afterwards
        /// without affecting this.
        /// </summary>
        public int width;
        public Rectangle rect;

        public SpriteTimeBar(SpriteCreation creationParams, Rectangle _rect) : base(creationParams)
        {
            rect = _rect;
            width = rect.Width;

            Texture2D texture = creationParams.textureManager.Get("time_bar");
            animationManager = new AnimationSingleTexture(texture, 1.0f, texture.Width, texture.Height);
        }

        /// <summary>
        /// Replaces Sprite.Draw entirely. It ignores the SS_VISIBLE bit and
        /// drawSpriteWhenGamePaused and stretches the bar into rect: black while paused, otherwise
        /// in the alpha-scaled colour.
        /// </summary>
        public override void Draw(SpriteBatch spriteBatch)
        {
            Color color = Color.Black;
            if (!isPaused())
            {
                color = ColorIncludingAlpha(this.color.value);
            }

            animationManager.Draw(spriteBatch, rect, color, 0, SpriteEffects.None);
        }

        public override TYPE type()
        {
            return Sprite.TYPE.ST_TIME_BAR;
        }
    }

    public class SpriteRectangle : SpriteAnimated
    {
        public Rectangle rect;

        public SpriteRectangle(SpriteCreation creationParams, Rectangle _rect)
            : base(creationParams)
        {
            rect = _rect;
            Texture2D texture = creationParams.textureManager.Get("blank_background");
            animationManager = new AnimationSingleTexture(texture, 1.0f, _rect, texture.Width, texture.Height);
        }

        /// <summary>
        /// Skips Sprite.Draw's SS_VISIBLE check and draws the blank_background texture into rect.
        /// DrawSprite still honours drawSpriteWhenGamePaused and the gray pause tint.
        /// </summary>
        public override void Draw(SpriteBatch spriteBatch)
        {
            DrawSprite(spriteBatch, rect);
        }

        public override TYPE type()
        {
            return Sprite.TYPE.ST_RECTANGLE;
        }
    }
}
