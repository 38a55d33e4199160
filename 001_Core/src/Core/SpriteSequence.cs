/*
 * Animated sprite whose animation is an AnimationSequence built from the creation parameters'
 * texture manager, using the given size and string. Drawing otherwise follows SpriteAnimated, and
 * the sprite reports its own type.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Content;

namespace Core
{
    /*  This sprite is for animated sprites
     */
    public class SpriteSequence : SpriteAnimated
    {
        public SpriteSequence(SpriteCreation creationParams, int size, string str) : base(creationParams)
        {
            animationManager = new AnimationSequence(creationParams.textureManager, size, str);    
        }

        public override void Draw(SpriteBatch spriteBatch)
        {
            base.Draw(spriteBatch);
        }

        public override TYPE type()
        {
            return Sprite.TYPE.ST_SEQUENCE;
        }
    }
}
