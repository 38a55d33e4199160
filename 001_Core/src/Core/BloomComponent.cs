using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;

namespace Core
{
    /*  Plain stand-in for the bloom post-processing renderer (see README): it keeps
     *  the members GameBase calls and leaves the drawn frame as it is.
     */
    public class BloomComponent
    {
        public BloomComponent(Game game)
        {
        }

        public void LoadContent(ContentManager content)
        {
        }

        public void UnloadContent()
        {
        }

        public void BeginDraw()
        {
        }

        public void Draw(SpriteBatch spriteBatch, GameTime gameTime)
        {
        }
    }
}
