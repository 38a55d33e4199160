/*
 * Holds the drawing parameters shared by texture components and draws a whole texture with them.
 * SpatialParams bundles seven Variants; Texture2DBaseComponent reads them at every draw rather
 * than caching values, and Texture2DComponent and the animated variant only choose which texture
 * to pass in.
 */
#region Using Statements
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
        public struct SpatialParams
        {
            public Variant position;
            public Variant rotation;
            public Variant origin;
            public Variant scale;
            public Variant color;
            public Variant spriteEffect;
            public Variant alpha;

            public SpatialParams(Variant _position, Variant _rotation, Variant _origin, Variant _scale, Variant _color, Variant _spriteEffect, Variant _alpha)
            {
                position = _position;
                rotation = _rotation;
                origin = _origin;
                scale = _scale;
                color = _color;
                spriteEffect = _spriteEffect;
                alpha = _alpha;
            }
            /// <summary>
            /// Builds params around a given position with the same defaults as
            /// EntityHelper.CreateSpatialParams, except that scale is built from the integer 1.
            /// </summary>
            public SpatialParams(Variant _position)
            {
                position = _position;
                rotation = new Variant(0.0f);
                origin = new Variant(new Vector2(0,0));
                scale = new Variant(1);
                color = new Variant(Color.White);
                spriteEffect = new Variant(SpriteEffects.None);
                alpha = new Variant(1.0f);
            }
            /// <summary>
            /// Scales every channel, alpha included, by the alpha value, so alpha 0.5 halves both
            /// the white tint and its opacity and alpha 0 makes the sprite invisible.
            /// </summary>
            public Color ColorIncludingAlpha()
            {
                Color _color = color.GetColor();
                _color *= alpha.GetFloat();
                return _color;
            }
        }

        public abstract class Texture2DBaseComponent : Component
        {
            protected SpatialParams spatialParams;

            /// <summary>
            /// AnimatedTexture2DComponent and Texture2DComponent both inherit this name, so an
            /// Entity holds only one texture component under its default key.
            /// </summary>
            public override string name() { return ("Texture2DBaseComponent"); }
            public Texture2DBaseComponent(SpatialParams _spatialParams)
            {
                spatialParams = _spatialParams;
            }

            /// <summary>
            /// Draws the full texture rectangle with a uniform scale taken from the single scale
            /// value and layer depth 0; subclasses call it with the texture they choose.
            /// </summary>
            protected void Draw(SpriteBatch spriteBatch, Texture2D texture)
            {
                spriteBatch.Draw(
                            texture,
                            spatialParams.position.GetVector2(),
                            new Rectangle(0, 0, texture.Width, texture.Height),
                            spatialParams.ColorIncludingAlpha(),
                            spatialParams.rotation.GetFloat(),
                            spatialParams.origin.GetVector2(),
                            new Vector2(spatialParams.scale.GetFloat(), spatialParams.scale.GetFloat()),
                            spatialParams.spriteEffect.GetSpriteEffects(),
                            0);
            }

        }

        public class Texture2DComponent : Texture2DBaseComponent, iDrawableSpriteBatch
        {
            private Texture2D texture;

            public Texture2DComponent(SpatialParams spatialParams, Texture2D _texture) :
                base(spatialParams)
            {
                texture = _texture;
            }

            public void Draw(SpriteBatch spriteBatch)
            {
                Draw(spriteBatch, texture);
            }
        }
    }
}
