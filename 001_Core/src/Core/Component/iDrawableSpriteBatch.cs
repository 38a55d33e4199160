/*
 * Declares a contract for objects that draw themselves through a SpriteBatch.
 */
using Microsoft.Xna.Framework.Graphics;

namespace Core.Component
{
    interface iDrawableSpriteBatch
    {
        void Draw(SpriteBatch spriteBatch);
    }
}
