/*
 * Holds the screen size as statics and turns fractions of the screen into pixels. init must run
 * first, because before it the sizes are 0 and every result is 0.
 */
using Microsoft.Xna.Framework;

namespace Core
{
    public class ScreenHelper
    {
        public static Vector2 screenScale;
        public static float screenWidth;
        public static float screenHeight;
        
        public static int X(float x)
        {
            // Example: with the 853-wide dev size, X(0.5f) gives 426, with the fraction cut off.
            return ((int)(x * ScreenHelper.screenWidth));
        }
        public static int Y(float y)
        {
            return ((int)(y * ScreenHelper.screenHeight));
        }
        public static Vector2 position(Vector2 pos)
        {
            Vector2 retPos = new Vector2(pos.X * screenWidth, pos.Y * screenHeight);
            return retPos;
        }
        public static void init(bool target_xbox)
        {
            if (!target_xbox)
            {
                ScreenHelper.screenWidth = 853f;
                ScreenHelper.screenHeight = 480f;
                // Scales against 1280 by 720: 853/1280 is about 0.666 across, and 480/720 is about
                // 0.667 down.
                ScreenHelper.screenScale.X = ScreenHelper.screenWidth / 1280f;
                ScreenHelper.screenScale.Y = ScreenHelper.screenHeight / 720f;
                
            }
            else
            {
                ScreenHelper.screenWidth = 1280f;
                ScreenHelper.screenHeight = 720f;
                ScreenHelper.screenScale = Vector2.One;
            }
        }
    }
}
