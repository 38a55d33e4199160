/*
 * Keyed store of SpriteFont assets, loaded by asset name through a ContentManager.
 */
using Microsoft.Xna.Framework.Graphics;


namespace Core
{
    public class FontManager : ContentContainer<SpriteFont>
    {
    }
}
