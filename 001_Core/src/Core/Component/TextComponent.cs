/*
 * Draws a fixed string through StringExtended.DrawString at the position, scale and rotation of
 * its SpatialParams.
 */
#region XNA
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
#endregion

namespace Core
{
    namespace Component
    {
        /// <summary>
        /// Only drawable, not updateable, so a ComponentContainer never ticks it and it never
        /// finishes; of the params, color, origin, sprite effect and alpha are not passed to the
        /// draw call.
        /// </summary>
        public class DrawStringComponent : Component, iDrawableSpriteBatch
        {
            private string str;
            private SpatialParams spatialParams;
            private SpriteFont font;

            public override string name() { return ("DrawStringComponent"); }

            public DrawStringComponent(SpatialParams _spatialParams, SpriteFont _font, string _str)
            {
                str = _str;
                font = _font;
                spatialParams = _spatialParams;
            }

            public void Draw(SpriteBatch spriteBatch)
            {
                Vector2 FontOrigin = font.MeasureString(str);
                StringExtended.DrawString(
                  spriteBatch,
                  str,
                  spatialParams.position.GetVector2(),
                  font,
                  spatialParams.scale.GetFloat(),
                  spatialParams.rotation.GetFloat());
            }
        }
    }
}
