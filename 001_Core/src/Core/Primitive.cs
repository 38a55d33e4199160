/*
 * Draws lines on a SpriteBatch with a single texture, either stretched along the line or stamped
 * at steps along it.
 */
using System;

using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;



namespace Core
{
    public class Primitive
    {
        Texture2D drawTexture;

        public Primitive(Texture2D _drawTexture)
        {
            drawTexture = _drawTexture;
        }
        public void DrawLine(SpriteBatch spriteBatch, Vector2 a, Vector2 b, float scale, Color col)
        {
            Vector2 origin = new Vector2(0.5f, 0);
            Vector2 dif = b - a;
            float angle = (float)Math.Atan2(dif.Y, dif.X) - (float)Math.PI / 2f;
            // Rotation lines the texture's height up with a to b, and the y scale stretches that
            // height to the line length: a 100-pixel line and a 4-pixel-tall texture give 25.
            Vector2 s = new Vector2(scale, ((dif.Length()) / drawTexture.Height));
            spriteBatch.Draw(drawTexture, a, null, col, angle, origin, s, SpriteEffects.None, 1);
        }
        public void RenderLine(SpriteBatch spriteBatch, Vector2 a, Vector2 b, Color col)
        {
            Vector2 dif = a - b;
            // One stamp per 8 pixels, rounded up: a 20-pixel line gives 2.5 steps, so 3 stamps 8
            // pixels apart, going from a toward b.
            float steps = dif.Length() / 8;
            for (int i = 0; i < steps; i++)
            {
                spriteBatch.Draw(drawTexture, a, col);
                a.X -= (dif.X / steps);
                a.Y -= (dif.Y / steps);
            }

        }


    }
}
