/*
 * Sprite whose image, hit test and per-frame animation are handed to an Animation object. Update
 * first advances the base easing and movement, then the animation. Both DrawSprite overloads pass
 * the animation either the position or a rectangle, plus the pause-aware colour.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Content;

namespace Core
{
    /*  This sprite is for animated sprites
     */
    public class SpriteAnimated : Sprite
    {
        /// <summary>
        /// Not set here. Each subclass constructor must assign it before Update, Draw or hit
        /// testing, or those calls fail on null.
        /// </summary>
        public Animation animationManager;

        public SpriteAnimated(SpriteCreation creationParams) : base(creationParams)
        {
        }
        public override void Update(GameModelTime gameModelTime)
        {
            base.Update(gameModelTime);
            animationManager.Update(gameModelTime);
        }

        protected override void DrawSprite(SpriteBatch spriteBatch)
        {
            if(drawSpriteWhenGamePaused || !isPaused())
             animationManager.Draw(spriteBatch, position, GetSpriteColor(color.value), scale.value, rotation, SpriteEffects.None);
        }

        protected override void DrawSprite(SpriteBatch spriteBatch, Rectangle rect)
        {
            if (drawSpriteWhenGamePaused || !isPaused())
                animationManager.Draw(spriteBatch, rect, GetSpriteColor(color.value), rotation, SpriteEffects.None);
        }

        public override bool onPointInboundingRectangle(Point point)
        {
            // The hit box comes from the animation, placed at the current position.
            Rectangle rect = animationManager.boundingRectangle(position);
            return rect.Contains(point);            
        }

        public override TypeWrapper value()
        {
            throw (new NotSupportedException("TypeWrapper: unsupported context"));
        }

        public override Sprite.TYPE type()
        {
            return Sprite.TYPE.ST_SPRITE_ANIMATION;
        }

    }
}
