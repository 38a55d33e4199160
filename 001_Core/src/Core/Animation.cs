/*
 * Draws a sprite's image in one of three ways behind one abstract base: a frame cut from a single
 * texture, one texture picked from a numbered set, or nothing at all. A caller sets the frame or
 * animation set, then calls Draw with a centre position and scale or with a destination rectangle,
 * and asks boundingRectangle for the area the image covers. Centred drawing and bounding
 * rectangles both multiply by ScreenHelper.screenScale, so they agree with each other. The
 * rectangle overloads of Draw use the given rectangle as it is. The controller-button class fixes
 * its frame once, when it is constructed.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace Core
{
    /*  What a SpriteAnimated draws: one frame of a texture, or one texture of a numbered set
     */
    public abstract class Animation
    {
        /// <summary>
        /// Only AnimationSequence reads this, as the index into its texture array;
        /// AnimationSingleTexture stores it but never uses it.
        /// </summary>
        protected int animationSetIndex = 0;
        /// <summary>
        /// Only AnimationSingleTexture reads this, and only when it has no fixed source rectangle.
        /// </summary>
        protected int frame = 0;

        /// <summary>
        /// Empty here, and none of the classes below override it, so the frame changes only through
        /// SetFrame.
        /// </summary>
        public virtual void Update(GameModelTime gameModelTime)
        {
        }

        public abstract void Draw(SpriteBatch spriteBatch, Vector2 position, Color color, float scale, float rotation, SpriteEffects spriteEffects);
        public abstract void Draw(SpriteBatch spriteBatch, Rectangle rect, Color color, float rotation, SpriteEffects spriteEffects);
        public abstract Rectangle boundingRectangle(Vector2 position);

        public int AnimationSetIndex()
        {
            return animationSetIndex;
        }

        public virtual void SetAnimationSet(int index)
        {
            animationSetIndex = index;
        }

        public virtual void SetFrame(int _frame)
        {
            frame = _frame;
        }

        protected static void DrawCentred(SpriteBatch spriteBatch, Texture2D texture, Rectangle source, Vector2 position, Color color, float scale, float rotation, SpriteEffects spriteEffects)
        {
            // The origin is the centre of the source rectangle, so position is where the image's
            // centre lands and rotation turns about that centre. Integer division rounds down: a
            // 33-wide source gives an origin X of 16.
            spriteBatch.Draw(texture, position, source, color, rotation,
                new Vector2(source.Width / 2, source.Height / 2),
                new Vector2(scale * ScreenHelper.screenScale.X, scale * ScreenHelper.screenScale.Y),
                spriteEffects, 0);
        }

        protected static Rectangle CentredRectangle(Vector2 position, float width, float height)
        {
            // Scaled by the screen scale to match DrawCentred, so the rectangle covers what was
            // drawn. E.g. width 64 at screen scale 1.5 becomes 96, and a centre X of 100 gives a
            // left edge of 52.
            width *= ScreenHelper.screenScale.X;
            height *= ScreenHelper.screenScale.Y;
            return new Rectangle((int)(position.X - width / 2), (int)(position.Y - height / 2), (int)width, (int)height);
        }
    }

    /*  One texture; either a fixed part of it, or frames of width x height read left to right, top to bottom
     */
    public class AnimationSingleTexture : Animation
    {
        Texture2D texture;
        float scale;
        int width;
        int height;
        Rectangle? source = null;

        public AnimationSingleTexture(Texture2D _texture, float _scale, int _width, int _height)
        {
            texture = _texture;
            scale = _scale;
            width = _width;
            height = _height;
        }

        public AnimationSingleTexture(Texture2D _texture, float _scale, Rectangle _source, int _width, int _height)
            : this(_texture, _scale, _width, _height)
        {
            source = _source;
        }

        Rectangle SourceRectangle()
        {
            if (source.HasValue)
            {
                return source.Value;
            }
            // Frames run left to right, then wrap to the next row. E.g. a 256-wide texture with
            // 64x64 frames has 4 columns, so frame 5 starts at (64, 64). Max keeps columns at 1
            // when a frame is wider than the texture.
            int columns = System.Math.Max(1, texture.Width / width);
            return new Rectangle((frame % columns) * width, (frame / columns) * height, width, height);
        }

        public override void Draw(SpriteBatch spriteBatch, Vector2 position, Color color, float _scale, float rotation, SpriteEffects spriteEffects)
        {
            // The stored scale and the caller's scale multiply together; DrawCentred then applies
            // the screen scale on top.
            DrawCentred(spriteBatch, texture, SourceRectangle(), position, color, scale * _scale, rotation, spriteEffects);
        }

        public override void Draw(SpriteBatch spriteBatch, Rectangle rect, Color color, float rotation, SpriteEffects spriteEffects)
        {
            // Stretches the source to fill rect, with the origin at its top-left corner; no screen
            // scale is applied.
            spriteBatch.Draw(texture, rect, SourceRectangle(), color, rotation, Vector2.Zero, spriteEffects, 0);
        }

        public override Rectangle boundingRectangle(Vector2 position)
        {
            Rectangle source = SourceRectangle();
            return CentredRectangle(position, source.Width * scale, source.Height * scale);
        }
    }

    /*  A numbered set of textures, path + index; the animation set picks the one drawn
     */
    public class AnimationSequence : Animation
    {
        Texture2D[] textures;

        public AnimationSequence(TextureManager textureManager, int size, string path)
        {
            textures = new Texture2D[size];
            for (int i = 0; i < size; ++i)
            {
                // Each texture name is the path followed by the index: for path "p" and size 3,
                // the names are "p0", "p1" and "p2".
                textures[i] = textureManager.Get(path + i.ToString());
            }
        }

        Texture2D Texture()
        {
            return textures[animationSetIndex];
        }

        public override void Draw(SpriteBatch spriteBatch, Vector2 position, Color color, float scale, float rotation, SpriteEffects spriteEffects)
        {
            // The whole texture is the source, and only the caller's scale applies, because this
            // class keeps no scale of its own.
            DrawCentred(spriteBatch, Texture(), Texture().Bounds, position, color, scale, rotation, spriteEffects);
        }

        public override void Draw(SpriteBatch spriteBatch, Rectangle rect, Color color, float rotation, SpriteEffects spriteEffects)
        {
            spriteBatch.Draw(Texture(), rect, null, color, rotation, Vector2.Zero, spriteEffects, 0);
        }

        public override Rectangle boundingRectangle(Vector2 position)
        {
            // Only the screen scale enters these bounds, so they match what the position overload
            // of Draw produces at a caller scale of 1.
            return CentredRectangle(position, Texture().Width, Texture().Height);
        }
    }

    /*  Draws nothing: for sprites that only show their text
     */
    public class AnimationNoTexture : Animation
    {
        public override void Draw(SpriteBatch spriteBatch, Vector2 position, Color color, float scale, float rotation, SpriteEffects spriteEffects)
        {
        }

        public override void Draw(SpriteBatch spriteBatch, Rectangle rect, Color color, float rotation, SpriteEffects spriteEffects)
        {
        }

        public override Rectangle boundingRectangle(Vector2 position)
        {
            // A zero-size rectangle placed at the position itself, not centred on it.
            return new Rectangle((int)position.X, (int)position.Y, 0, 0);
        }
    }

    /*  One button of the controller sprite font: square frames, one for each XBOX_CONTROLLER_BUTTON
     */
    public class AnimationXBoxControl : AnimationSingleTexture
    {
        /// <summary>
        /// The frames are square, each as wide as the texture is high, so the button's enum value
        /// is its column in a single row.
        /// </summary>
        public AnimationXBoxControl(TextureManager textureManager, XBOX_CONTROLLER_BUTTON button)
            : base(textureManager.Get("xboxControllerSpriteFont"), 1.0f,
                   textureManager.Get("xboxControllerSpriteFont").Height, textureManager.Get("xboxControllerSpriteFont").Height)
        {
            SetFrame((int)button);
        }
    }
}
