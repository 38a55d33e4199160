/*
 * Keeps an ordered list of sprites and drives them each frame. Update calls each sprite's Update,
 * and Draw draws visible, auto-drawn sprites in list order, with each sprite's text after its
 * image. A separate list of integers records which sprites are in focus; this class only stores,
 * clears and appends to it. FadeOut starts a two-second fade on every visible sprite.
 */
using System.Collections.Generic;

using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;

namespace Core
{
    public class SpriteManager
    {
        ListIntWrapper _spritesInFocus;
        public ListIntWrapper spritesInFocus
        {
            get { return _spritesInFocus; }
            private set { _spritesInFocus = value; }
        }

        /// <summary>
        /// Sprites() hands out this list itself, so changes made through it affect the next Update
        /// and Draw. Adding or removing while Update, Draw or FadeOut is iterating throws
        /// InvalidOperationException.
        /// </summary>
        List<Sprite> spriteObjects = new List<Sprite>();
        public List<Sprite> Sprites()
        {
            return spriteObjects;
        }

        public SpriteManager()
        {
            spritesInFocus = new ListIntWrapper();
        }

        public void ClearSpritesInFocus()
        {
            spritesInFocus.value.Clear();
        }

        public void AddSpriteInFocus(int i)
        {
            spritesInFocus.value.Add(i);
        }

        public void Update(GameModelTime gameModelTime)
        {
            foreach (Sprite sprite in spriteObjects)
            {
                sprite.Update(gameModelTime);
            }
        }

        public void LoadContent()
        {
        }

        public void UnloadContent()
        {
        }

        public void Add(Sprite sprite)
        {
            spriteObjects.Add(sprite);
        }

        public void Remove(Sprite sprite)
        {
            spriteObjects.Remove(sprite);
        }

        public void Draw(GameModelTime gameModelTime, SpriteBatch spriteBatch)
        {
            foreach (Sprite sprite in spriteObjects)
            {
                // Sprites with autoDraw off are skipped so their owner can draw them at a chosen
                // time.
                if (sprite.IsVisible() && sprite.autoDraw)
                {
                    sprite.Draw(spriteBatch);
                    if(sprite.DrawText())
                        sprite.DrawToString(spriteBatch);
                }
            }
        }

        public void Clear()
        {
            spriteObjects.Clear();
        }

        public void FadeOut()
        {
            foreach (Sprite sprite in spriteObjects)
            {
                if (sprite.IsVisible())
                {
                    sprite.alphaTarget.value = 0;
                    // Alpha steps by 1/2000 per millisecond, so a fully opaque sprite reaches 0
                    // after 2000 ms.
                    sprite.alphaTimeInMS.value = 2000;
                }
            }
        }
    }
}
