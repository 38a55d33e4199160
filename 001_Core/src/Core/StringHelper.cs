using Microsoft.Xna.Framework.Graphics;

namespace Core
{
    public class StringHelper
    {
        // True when the font holds a glyph for every character of the string
        public static bool SpriteFontSupportsString(SpriteFont font, string str)
        {
            foreach (char c in str)
            {
                if (c != '\n' && c != '\r' && !font.Characters.Contains(c) && !font.DefaultCharacter.HasValue)
                {
                    return false;
                }
            }
            return true;
        }
    }
}
