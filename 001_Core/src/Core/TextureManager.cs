/*
 * Keyed store of Texture2D assets, loaded by asset name through a ContentManager.
 */
using Microsoft.Xna.Framework.Graphics;

namespace Core
{
    public class TextureManager : ContentContainer<Texture2D>
    {
    }
}
