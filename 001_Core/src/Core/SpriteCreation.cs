/*
 * Bundles what a Renderable is built from: where it goes, its state bits, the texture manager and
 * font to draw with, a default colour, and a start value, target value and duration for each of
 * alpha, scale and colour. The short constructor passes the DEFAULT_ constants to the full one.
 * Those constants keep start equal to target, so by default nothing fades, grows or changes
 * colour.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace Core
{
    /*  The set of values a Renderable is created from
     */
    public class SpriteCreation
    {
        public const float DEFAULT_ALPHA_START = 1.0f;
        public const float DEFAULT_ALPHA_TARGET = 1.0f;
        /// <summary>
        /// These times pair with the TimeInMS fields below. With start equal to target, the default
        /// duration has nothing to change.
        /// </summary>
        public const int DEFAULT_ALPHA_TIME = 1000;
        public const float DEFAULT_SCALE_START = 1.0f;
        public const float DEFAULT_SCALE_TARGET = 1.0f;
        public const int DEFAULT_SCALE_TIME = 1000;
        /// <summary>
        /// Color is a struct and can't be const, so the colour defaults are static readonly
        /// instead.
        /// </summary>
        public static readonly Color DEFAULT_COLOR_START = Color.White;
        public static readonly Color DEFAULT_COLOR_TARGET = Color.White;
        public const int DEFAULT_COLOR_TIME = 1000;

        public Vector2 position;
        public BitArrayWrapper spriteState;
        public TextureManager textureManager;
        public SpriteFont font;
        /// <summary>
        /// Kept apart from colorStart and colorTarget; the short constructor sets this one from its
        /// argument and leaves the other two White.
        /// </summary>
        public Color colorDefault;
        public float alphaStart;
        public float alphaTarget;
        public int alphaTimeInMS;
        public float scaleStart;
        public float scaleTarget;
        public int scaleTimeInMS;
        public Color colorStart;
        public Color colorTarget;
        public int colorTimeInMS;

        public SpriteCreation(Vector2 _position, BitArrayWrapper _spriteState, TextureManager _textureManager, SpriteFont _font, Color _colorDefault)
            : this(_position, _spriteState, _textureManager, _font, _colorDefault,
                   DEFAULT_ALPHA_START, DEFAULT_ALPHA_TARGET, DEFAULT_ALPHA_TIME,
                   DEFAULT_SCALE_START, DEFAULT_SCALE_TARGET, DEFAULT_SCALE_TIME,
                   DEFAULT_COLOR_START, DEFAULT_COLOR_TARGET, DEFAULT_COLOR_TIME)
        {
        }

        public SpriteCreation(Vector2 _position, BitArrayWrapper _spriteState, TextureManager _textureManager, SpriteFont _font, Color _colorDefault,
            float _alphaStart, float _alphaTarget, int _alphaTimeInMS,
            float _scaleStart, float _scaleTarget, int _scaleTimeInMS,
            Color _colorStart, Color _colorTarget, int _colorTimeInMS)
        {
            position = _position;
            spriteState = _spriteState;
            textureManager = _textureManager;
            font = _font;
            colorDefault = _colorDefault;
            alphaStart = _alphaStart;
            alphaTarget = _alphaTarget;
            alphaTimeInMS = _alphaTimeInMS;
            scaleStart = _scaleStart;
            scaleTarget = _scaleTarget;
            scaleTimeInMS = _scaleTimeInMS;
            colorStart = _colorStart;
            colorTarget = _colorTarget;
            colorTimeInMS = _colorTimeInMS;
        }
    }
}
