/*
 * Sprite that draws one Texture2D directly with SpriteBatch, scaled by its own scale times the
 * global screen scale. The whole-texture draw and the hit test both treat position as the
 * texture's centre, so clicks line up with what is shown. The rectangle overload instead draws a
 * sub-region with its top-left at position.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Content;

namespace Core
{
    /*  This sprite is for static sprites
     */
    public class SpriteStatic : Sprite
    {
        Texture2D texture;

        public SpriteStatic(SpriteCreation creationParams, Texture2D _texture) : base(creationParams)
        {
            texture = _texture;
        }

        public override void Update(GameModelTime gameModelTime)
        {
            base.Update(gameModelTime);
        }

        /// <summary>
        /// An origin at half the texture size centres the image on position. Scale and
        /// ScreenHelper.screenScale multiply per axis.
        /// </summary>
        protected override void DrawSprite(SpriteBatch spriteBatch)
        {
            if(drawSpriteWhenGamePaused || !isPaused())
            spriteBatch.Draw(
                texture,
                position,
                new Rectangle(0, 0, texture.Width, texture.Height),
                GetSpriteColor(color.value),
                rotation,
                new Vector2(texture.Width/2, texture.Height/2),
                new Vector2(scale.value*ScreenHelper.screenScale.X, scale.value*ScreenHelper.screenScale.Y),
                SpriteEffects.None,
                0);

        }

        /// <summary>
        /// Here rect selects the source region of the texture. It is drawn with its top-left at
        /// position, using the screen scale but not the sprite's own scale.
        /// </summary>
        protected override void DrawSprite(SpriteBatch spriteBatch, Rectangle rect)
        {
            if (drawSpriteWhenGamePaused || !isPaused())
                spriteBatch.Draw(
                    texture,
                    position,
                    new Rectangle(rect.X, rect.Y, rect.Width, rect.Height),
                    GetSpriteColor(color.value),
                    rotation,
                    new Vector2(0.0f, 0.0f),
                    new Vector2(ScreenHelper.screenScale.X, ScreenHelper.screenScale.Y),
                    SpriteEffects.None,
                    0);
        }

        public override bool onPointInboundingRectangle(Point point)
        {
            // drawn centred on its position and scaled
            Vector2 size = new Vector2(texture.Width * scale.value * ScreenHelper.screenScale.X, texture.Height * scale.value * ScreenHelper.screenScale.Y);
            // Example: a 100 by 50 texture at scale 0.5 and screen scale 1, placed at (200,100),
            // hits from x 175 up to 225 and from y 87 up to 112, since the casts truncate 87.5 to
            // 87.
            return new Rectangle((int)(position.X - size.X / 2), (int)(position.Y - size.Y / 2), (int)size.X, (int)size.Y).Contains(point);
        }

        public override TypeWrapper value()
        {
            throw (new NotSupportedException("TypeWrapper: unsupported context"));
        }

        public override TYPE type()
        {
            return Sprite.TYPE.ST_SPRITE_STATIC;
        }

    }
}
