/*
 * Holds the shared per-frame state of anything drawn on screen: font, position and rotation, plus
 * alpha, scale and colour values that each ease toward a target over a time in milliseconds.
 * Update advances colour, alpha and scale, then movement, from the elapsed game time. Drawing,
 * text and value access are virtual hooks that the sprite subclasses fill in. The current alpha,
 * scale and colour wrappers are created once in the constructor and have private setters, so
 * callers change them by writing to .value. Each instance takes the next number from a static
 * counter as its id.
 */
using System;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;

namespace Core
{
    public class Renderable
    {
        /* Sprite font */
        #region Font

        protected SpriteFont _font;
        public SpriteFont font
        {
            get { return _font; }
            set { _font = value; }
        }

        #endregion

        /* Position */
        #region Position

        protected Vector2 _position;
        public Vector2 position
        {
            get { return _position; }
            set { _position = value; }
        }

        #endregion

        /* Rotation */
        #region Rotation

        protected float _rotation;
        public float rotation
        {
            get { return _rotation; }
            set { _rotation = value; }
        }

        #endregion

        /* Unique identifiers */
        #region Unique identifiers

        static int s_unique_id = 0;

        /// <summary>
        /// Assigned from the static counter in the constructor: the first Renderable created gets
        /// 0, the next 1, and so on for the life of the process.
        /// </summary>
        private IntWrapper _unique_id;
        public IntWrapper unique_id
        {
            get { return _unique_id; }
            private set { _unique_id = value; }
        }

        #endregion

        /* Alpha (opacity) */
        #region Alpha(opacity)

        private FloatWrapper _alpha;
        public FloatWrapper alpha
        {
            get { return _alpha; }
            private set { _alpha = value; }
        }

        /// <summary>
        /// UpdateAlpha eases alpha toward this value. Alpha multiplies the drawn colour, so 0 is
        /// fully transparent and 1 leaves the colour unchanged.
        /// </summary>
        private FloatWrapper _alphaTarget;
        public FloatWrapper alphaTarget
        {
            get { return _alphaTarget; }
            set { _alphaTarget = value; }
        }

        /// <summary>
        /// Milliseconds a full change of 1.0 in alpha takes. The step per frame is
        /// elapsed/alphaTimeInMS, so a 0.5 change at 2000 ms lasts 1000 ms.
        /// </summary>
        private IntWrapper _alphaTimeInMS;
        public IntWrapper alphaTimeInMS
        {
            get { return _alphaTimeInMS; }
            set { _alphaTimeInMS = value; }
        }

        #endregion

        /* Scale */
        #region Scale

        private FloatWrapper _scale;
        public FloatWrapper scale
        {
            get { return _scale; }
            private set { _scale = value; }
        }

        private FloatWrapper _scaleTarget;
        public FloatWrapper scaleTarget
        {
            get { return _scaleTarget; }
            set { _scaleTarget = value; }
        }

        /// <summary>
        /// Milliseconds a change of 1.0 in scale takes, used the same way as alphaTimeInMS. For
        /// example, 0.5 to 1.0 at 1000 ms lasts 500 ms.
        /// </summary>
        private IntWrapper _scaleTimeInMS;
        public IntWrapper scaleTimeInMS
        {
            get { return _scaleTimeInMS; }
            private set { _scaleTimeInMS = value; }
        }

        #endregion

        /* Colours */
        #region Colours

        private Color _colorDefault;
        /// <summary>
        /// Set once at creation. Sprite draws text in this colour, alpha-scaled.
        /// </summary>
        public Color colorDefault
        {
            get { return _colorDefault; }
            private set { _colorDefault = value; }
        }

        private ColorWrapper _color;
        public ColorWrapper color
        {
            get { return _color; }
            private set { _color = value; }
        }

        private ColorWrapper _colorTarget;
        public ColorWrapper colorTarget
        {
            get { return _colorTarget; }
            set { _colorTarget = value; }
        }

        /// <summary>
        /// Sets the fraction of the remaining gap to colorTarget that UpdateColor covers each
        /// frame, which is elapsed/colorTimeInMS.
        /// </summary>
        private IntWrapper _colorTimeInMS;
        public IntWrapper colorTimeInMS
        {
            get { return _colorTimeInMS; }
            set { _colorTimeInMS = value; }
        }

        #endregion

        /* Movement */
        #region Movement

        public RenderableMovement spriteMovement = new RenderableMovement();

        #endregion

        /// <summary>
        /// When true, a frame with zero elapsed time counts as paused for this object (see
        /// Sprite.isPaused), which grays the image and hides the text.
        /// </summary>
        public bool disableWhenGamePaused = true;

        /// <summary>
        /// Lets the image still be drawn while paused. Set it to false to hide the image during a
        /// pause.
        /// </summary>
        public bool drawSpriteWhenGamePaused = true;

        /// <summary>
        /// Text is hidden while paused unless this is set.
        /// </summary>
        public bool drawTextWhenGamePaused = false;

        // If you want to have total control over when this object is rendered, then auto draw this object to false
        public bool autoDraw = true;

        public Renderable(SpriteCreation creationParams)
        {
            font = creationParams.font;
            colorDefault = creationParams.colorDefault;

            // Post-increment: this instance gets the current counter value, then the counter moves
            // on.
            unique_id = new IntWrapper(s_unique_id++);

            position = creationParams.position;

            alpha = new FloatWrapper(creationParams.alphaStart);
            alphaTarget = new FloatWrapper(creationParams.alphaTarget);
            alphaTimeInMS = new IntWrapper(creationParams.alphaTimeInMS);

            scale = new FloatWrapper(creationParams.scaleStart);
            scaleTarget = new FloatWrapper(creationParams.scaleTarget);
            scaleTimeInMS = new IntWrapper(creationParams.scaleTimeInMS);

            color = new ColorWrapper(creationParams.colorStart);
            colorTarget = new ColorWrapper(creationParams.colorTarget);
            colorTimeInMS = new IntWrapper(creationParams.colorTimeInMS);

            rotation = 0;
        }


        #region Movement Functions

        public void SetMovement(RenderableMovement _spriteMovement)
        {
            spriteMovement = _spriteMovement;
        }

        public void StopMovement()
        {
            // Only the type changes. Velocity and the target position stay in spriteMovement and
            // are reused if a moving type is set again.
            spriteMovement.RenderableMovementType = RENDERABLE_MOVEMENT_TYPE.RT_STATIONARY;
        }

        public bool IsMoving()
        {
            return RENDERABLE_MOVEMENT_TYPE.RT_STATIONARY == spriteMovement.RenderableMovementType ? false : true;
        }

        /// <summary>
        /// Accelerates only while below max_velocity, adding velocity_change per elapsed
        /// millisecond. For example, velocity_change 0.001 over a 16 ms frame adds 0.016.
        /// </summary>
        void UpdateVelocity(GameModelTime gameModelTime)
        {
            if (spriteMovement.velocity < spriteMovement.max_velocity)
            {
                spriteMovement.velocity += (spriteMovement.velocity_change * gameModelTime.ElapsedGameTimeInMilliseconds);

                if (spriteMovement.velocity > spriteMovement.max_velocity)
                {
                    // Ensure at least max velocity
                    spriteMovement.max_velocity = spriteMovement.velocity;
                }
            }
        }

        /// <summary>
        /// Moves one axis toward to by velocity*elapsed and clamps at to, so it never overshoots.
        /// With from 100, to 110, velocity 0.5 and 16 ms elapsed it returns 108, and the next frame
        /// returns 110 exactly. When from equals to, from is returned unchanged.
        /// </summary>
        float UpdatePositionMoveSimple(float from, float to, GameModelTime gameModelTime)
        {
            float _position = from;

            if (from < to)
            {
                _position += (spriteMovement.velocity * gameModelTime.ElapsedGameTimeInMilliseconds);

                if(_position > to)
                {
                    _position = to;
                }
            }
            else if(_position > to)
            {
                _position -= (spriteMovement.velocity * gameModelTime.ElapsedGameTimeInMilliseconds);

                if (_position < to)
                {
                    _position = to;
                }
            }

            return _position;
        }

        /// <summary>
        /// Adds 0.2 per elapsed millisecond to the fall speed, caps it at 1 unit per millisecond,
        /// and returns pos advanced by it. From speed 0, a 16 ms frame gives 3.2, capped to 1, so Y
        /// grows by 16. pos_change is spriteMovement.velocity, so the speed carries over between
        /// frames.
        /// </summary>
        float UpdateGravity(float pos, ref float pos_change, GameModelTime gameModelTime)
        {
            pos_change += 0.2f * gameModelTime.ElapsedGameTimeInMilliseconds;

            if (pos_change > 1) pos_change = 1;

           return pos + pos_change * gameModelTime.ElapsedGameTimeInMilliseconds;
        }

        /// <summary>
        /// Exact comparison. Simple moves clamp each axis onto the target, so they end on it
        /// exactly and stop.
        /// </summary>
        bool ReachedDestination()
        {
            return position == spriteMovement.position ? true : false;
        }

        /// <summary>
        /// Stationary and unknown types return early, so only the moving cases reach the
        /// destination check.
        /// </summary>
        protected void UpdateMovement(GameModelTime gameModelTime)
        {
            switch (spriteMovement.RenderableMovementType)
            {
                case RENDERABLE_MOVEMENT_TYPE.RT_STATIONARY:
                    return;
                case RENDERABLE_MOVEMENT_TYPE.RT_MOVE_SIMPLE:
                    UpdateVelocity(gameModelTime);
                    // X and Y advance independently at the same speed, so a diagonal move can
                    // finish one axis first and then continue along the other.
                    position = new Vector2(UpdatePositionMoveSimple(position.X, spriteMovement.position.X, gameModelTime), UpdatePositionMoveSimple(position.Y, spriteMovement.position.Y, gameModelTime));
                    break;
                case RENDERABLE_MOVEMENT_TYPE.RT_MOVE_GRAVITY:
                    // Gravity moves only Y and has no destination of its own. It stops only when
                    // position happens to equal spriteMovement.position.
                    float yPos = UpdateGravity(position.Y, ref spriteMovement.velocity, gameModelTime);
                    position = new Vector2(position.X, yPos);
                    break;
                default:
                    return;
            }

            if (ReachedDestination())
            {
                StopMovement();
            }
        }

        #endregion

        #region Properties

        /// <summary>
        /// Linear fade: amount is 1/alphaTimeInMS of the full range per millisecond. For example,
        /// 2000 ms and a 16 ms frame give 0.008, so 0 to 1 takes 2000 ms. The clamps below make it
        /// land on alphaTarget exactly.
        /// </summary>
        void UpdateAlpha(GameModelTime gameModelTime)
        {
            if (alpha.value != alphaTarget.value)
            {
                float amount = 0.0f;
                // A zero-length frame leaves amount at 0, so nothing changes while paused. A zero
                // alphaTimeInMS gives an infinite step, which the clamps turn into a jump straight
                // to the target.
                if (0 != gameModelTime.ElapsedGameTimeInMilliseconds)
                {
                    amount = 1.0f/alphaTimeInMS.value*gameModelTime.ElapsedGameTimeInMilliseconds;
                }

                if (alpha.value < alphaTarget.value)
                {
                    alpha.value += amount;
                    if (alpha.value > alphaTarget.value)
                    {
                        alpha.value = alphaTarget.value;
                    }
                }
                else if (alpha.value > alphaTarget.value)
                {
                    alpha.value -= amount;
                    if (alpha.value < alphaTarget.value)
                    {
                        alpha.value = alphaTarget.value;
                    }
                }
            }
        }

        /// <summary>
        /// Multiplies every channel, including A, by alpha. Alpha 0.5 roughly halves each component
        /// of the colour.
        /// </summary>
        protected Color ColorIncludingAlpha(Color colorToUpdate)
        {
            return colorToUpdate * alpha.value;
        }

        /// <summary>
        /// Uses the same linear stepping and clamping as UpdateAlpha, driven by scaleTimeInMS.
        /// </summary>
        void UpdateScale(GameModelTime gameModelTime)
        {
            if (scale.value != scaleTarget.value)
            {
                float amount = 0.0f;
                if (0 != gameModelTime.ElapsedGameTimeInMilliseconds)
                {
                    amount = 1.0f/scaleTimeInMS.value*gameModelTime.ElapsedGameTimeInMilliseconds;
                }

                if (scale.value < scaleTarget.value)
                {
                    scale.value += amount;
                    if (scale.value > scaleTarget.value)
                    {
                        scale.value = scaleTarget.value;
                    }
                }
                else if (scale.value > scaleTarget.value)
                {
                    scale.value -= amount;
                    if (scale.value < scaleTarget.value)
                    {
                        scale.value = scaleTarget.value;
                    }
                }

                MathHelper.Clamp(scale.value, 0.0f, 1.0f);
            }
        }

        /// <summary>
        /// Unlike alpha and scale, this is not linear: each frame lerps by elapsed/colorTimeInMS of
        /// the remaining difference, so the colour slows as it nears colorTarget. For example, 1000
        /// ms and a 16 ms frame cover 1.6% of the gap.
        /// </summary>
        void UpdateColor(GameModelTime gameModelTime)
        {
            if (color.value != colorTarget.value)
            {
                float amount = 0.0f;
                if (0 != gameModelTime.ElapsedGameTimeInMilliseconds)
                {
                    amount = 1.0f/colorTimeInMS.value*gameModelTime.ElapsedGameTimeInMilliseconds;
                }

                amount = MathHelper.Clamp(amount, 0.0f, 1.0f);
                // Once one frame is as long as colorTimeInMS, or the time is zero, the fraction
                // clamps to 1 and the colour is set to the target exactly.
                if (1.0f == amount)
                {
                    color.value = colorTarget.value;
                }
                else
                {
                    color.value = Color.Lerp(color.value, colorTarget.value, amount);
                }
            }
        }

        #endregion

        /// <summary>
        /// Called once per frame. The easings and movement are independent; each reads only its own
        /// state and the elapsed time.
        /// </summary>
        public virtual void Update(GameModelTime gameModelTime)
        {
            UpdateColor(gameModelTime);
            UpdateAlpha(gameModelTime);
            UpdateScale(gameModelTime);
            UpdateMovement(gameModelTime);
        }

        /// <summary>
        /// Empty hook. Sprite overrides it to draw the ToString() text.
        /// </summary>
        public virtual void DrawToString(SpriteBatch spriteBatch)
        {
        }

        /// <summary>
        /// Empty hook. Sprite overrides it to draw the image when the visible state bit is set.
        /// </summary>
        public virtual void Draw(SpriteBatch spriteBatch)
        {
        }

        /* These are for the AI - we need object encapsulation */
        public virtual TypeWrapper value()
        {
            // Only subclasses that wrap a value override this; calling it on any other object
            // throws.
            throw (new NotSupportedException("TypeWrapper: unsupported context"));
        }

        public override string ToString()
        {
            // Empty text makes Sprite.DrawToString draw nothing, so objects that don't override
            // this show no label.
            return "";
        }

        public virtual string DebugToString()
        {
            return "ID:" + unique_id.ToString();
        }
    }
}
