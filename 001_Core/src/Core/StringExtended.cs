/*
 * Draws text centred on a point. Using half the measured size as the origin makes both rotation
 * and scale pivot around the text's centre.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace Core
{
    public class StringExtended
    {
        public static SpriteFont debugFont;

        // Draws the string centred on position
        public static void DrawString(SpriteBatch spriteBatch, string str, Vector2 position, SpriteFont font, float scale, float rotation)
        {
            Vector2 size = font.MeasureString(str);
            spriteBatch.DrawString(font, str, position, Color.White, rotation, size / 2, scale, SpriteEffects.None, 0);
        }
    }
}
