/*
 * Maps a fixed virtual coordinate space onto the back buffer. The constructor sets the preferred
 * window size, BeginDraw resets the viewport to cover it, and getTransformationMatrix gives the
 * scale from virtual units to pixels.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace Core
{
    /*  Draws a virtual screen of virtualWidth x virtualHeight scaled into the window
     */
    public class Resolution
    {
        GraphicsDeviceManager graphics;
        int virtualWidth;
        int virtualHeight;

        public Resolution(ref GraphicsDeviceManager _graphics, int width, int height, bool fullScreen, int _virtualWidth, int _virtualHeight)
        {
            graphics = _graphics;
            virtualWidth = _virtualWidth;
            virtualHeight = _virtualHeight;
            graphics.PreferredBackBufferWidth = width;
            graphics.PreferredBackBufferHeight = height;
            graphics.IsFullScreen = fullScreen;
        }

        public void BeginDraw()
        {
            graphics.GraphicsDevice.Viewport = new Viewport(0, 0, graphics.PreferredBackBufferWidth, graphics.PreferredBackBufferHeight);
        }

        public Matrix getTransformationMatrix()
        {
            // Example: a 1280x720 back buffer with a 853x480 virtual size scales by about 1.5006 x
            // 1.5. When the aspect ratios differ, the scale is non-uniform and stretches the
            // image.
            return Matrix.CreateScale((float)graphics.PreferredBackBufferWidth / virtualWidth, (float)graphics.PreferredBackBufferHeight / virtualHeight, 1.0f);
        }
    }
}
