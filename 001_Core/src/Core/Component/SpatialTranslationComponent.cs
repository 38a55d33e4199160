/*
 * Movers that change the position Variant of a SpatialParams each Update, built on a shared
 * abstract base that gives every mover the same name() and rejects setters a mover does not
 * support. One mover moves at constant velocity forever; two travel to a destination, axis by axis
 * or along a straight line, and report finished() once the position equals it exactly; one bounces
 * inside a rectangle under gravity and friction until it comes to rest on the bottom edge.
 * Movement is scaled by elapsed game seconds.
 */
using System;

using Microsoft.Xna.Framework;

namespace Core
{
    namespace Component
    {
        public abstract class SpatialTranslation2DMoveBaseComponent : Component
        {
            protected SpatialParams spatialParams;

            /// <summary>
            /// Every subclass inherits this one name, so an Entity holds at most one mover under
            /// its default key.
            /// </summary>
            public override string name() { return ("SpatialTranslation2DMoveComponent"); }

            public SpatialTranslation2DMoveBaseComponent(SpatialParams _spatialParams)
            {
                spatialParams = _spatialParams;
            }

            /// <summary>
            /// Subclasses override only the setters they support; calling any other throws
            /// NotSupportedException.
            /// </summary>
            public virtual void SetDestination(Vector2 dest)
            {
                throw new System.NotSupportedException("SpatialTranslation2DMoveBaseComponent:SetDestination() : unsupported context");
            }

            public virtual void SetDirection(Vector2 dir)
            {
                throw new System.NotSupportedException("SpatialTranslation2DMoveBaseComponent:SetDirection() : unsupported context");
            }

            public virtual void SetSpeed(float _speed)
            {
                throw new System.NotSupportedException("SpatialTranslation2DMoveBaseComponent:SetSpeed() : unsupported context");
            }

            public virtual void SetSpeed(Vector2 _speed)
            {
                throw new System.NotSupportedException("SpatialTranslation2DMoveBaseComponent:SetSpeed() : unsupported context");
            }
        }

        public class SpatialTranslation2DMoveComponent : SpatialTranslation2DMoveBaseComponent, IUpdateable
        {
            private float speed;
            private Vector2 direction;

            public SpatialTranslation2DMoveComponent(SpatialParams spatialParams, float _speed, Vector2 _direction) :
                base(spatialParams)
            {
                speed = _speed;
                direction = _direction;
            }

            /// <summary>
            /// direction is not normalized, so its length scales the speed: speed 100, direction
            /// (1,0) and a 0.5 s tick move 50 units along x.
            /// </summary>
            public void Update(GameTime gameTime)
            {
                spatialParams.position.Set(spatialParams.position.GetVector2() + direction * (speed * (float)gameTime.ElapsedGameTime.TotalSeconds));
            }

            public override void SetSpeed(float _speed)
            {
                speed = _speed;
            }
        }

        public class SpatialTranslation2DMoveToTrivialComponent : SpatialTranslation2DMoveBaseComponent, IUpdateable
        {
            private float speed;
            private Vector2 destination;

            public SpatialTranslation2DMoveToTrivialComponent(SpatialParams spatialParams, float _speed, Vector2 _destination) :
                base(spatialParams)
            {
                speed = _speed;
                destination = _destination;
            }

            /// <summary>
            /// Steps one axis toward dest by speed times elapsed seconds and clamps on overshoot,
            /// so the value lands exactly on dest and finished() can use exact equality; an axis
            /// already at dest is left alone.
            /// </summary>
            private void update(ref float pos, float dest, float speed, GameTime gameTime)
            {
                if (pos < dest)
                {
                    pos = pos + speed * (float)gameTime.ElapsedGameTime.TotalSeconds;
                    if (pos > dest)
                    {
                        pos = dest;
                    }
                }
                else if (pos > dest)
                {
                    pos = pos - speed * (float)gameTime.ElapsedGameTime.TotalSeconds;
                    if (pos < dest)
                    {
                        pos = dest;
                    }
                }
            }

            /// <summary>
            /// Each axis moves at full speed independently, so diagonal paths bend: from (0,0)
            /// toward (100,50) at speed 100, after 0.5 s the position is (50,50) and y is done, and
            /// after 1 s it is (100,50).
            /// </summary>
            public void Update(GameTime gameTime)
            {
                float x = spatialParams.position.GetVector2().X;
                float y = spatialParams.position.GetVector2().Y;
                update(ref x, destination.X, speed, gameTime);
                update(ref y, destination.Y, speed, gameTime);
                spatialParams.position.Set(new Vector2(x, y));
            }

            public override bool finished()
            {
                return (spatialParams.position.GetVector2() == destination);
            }

            public override void SetDestination(Vector2 dest)
            {
                destination = dest;
            }

            public override void SetSpeed(float _speed)
            {
                speed = _speed;
            }
        }

        public class SpatialTranslation2DMoveToLineComponent : SpatialTranslation2DMoveBaseComponent, IUpdateable
        {
            private float speed;
            private Vector2 direction;
            private Vector2 destination;

            private float distanceTravelled = 0f;
            private float distanceTravelledMax;

            public SpatialTranslation2DMoveToLineComponent(SpatialParams spatialParams, float _speed, Vector2 _destination) :
                base(spatialParams)
            {
                speed = _speed;
                destination = _destination;
                // The direction and the total distance are fixed from the position at
                // construction; later changes to the position do not alter the path length.
                direction = destination - spatialParams.position.GetVector2();
                distanceTravelledMax = direction.Length();
                direction.Normalize();
            }

            public void Update(GameTime gameTime)
            {
                // Update Distance Travelled upon time
                float distanceDelta = speed * (float)gameTime.ElapsedGameTime.TotalSeconds;
                distanceTravelled += distanceDelta;

                // Progress is judged by accumulated distance rather than position, and the last
                // step snaps to the destination so the exact equality in finished() holds: from
                // (0,0) to (30,40) the limit is 50 and the direction (0.6,0.8); at speed 100 with
                // 0.25 s ticks the first step reaches (15,20) and the second hits 50 and snaps to
                // (30,40).
                if (distanceTravelled >= distanceTravelledMax)
                {
                    // Reached destination, finished
                    spatialParams.position.Set(destination);
                }
                else
                {
                    spatialParams.position.Set(spatialParams.position.GetVector2() + direction * distanceDelta);
                }
            }

            public override bool finished()
            {
                return (spatialParams.position.GetVector2() == destination);
            }

            /// <summary>
            /// Recomputes the path from the current position and restarts the distance count, so a
            /// destination change mid-move starts a fresh straight line.
            /// </summary>
            public override void SetDestination(Vector2 dest)
            {
                destination = dest;
                direction = destination - spatialParams.position.GetVector2();
                distanceTravelledMax = direction.Length();
                direction.Normalize();
                distanceTravelled = 0f;
            }

            /// <summary>
            /// Changes only the heading; the distance limit and destination stay, so the final snap
            /// still lands on destination.
            /// </summary>
            public override void SetDirection(Vector2 dir)
            {
                direction = dir;
            }

            public override void SetSpeed(float _speed)
            {
                speed = _speed;
            }
        }

        public class SpatialTranslation2DMoveGravityComponent : SpatialTranslation2DMoveBaseComponent, IUpdateable
        {
            const float GRAVITY = 9.8f;      // The rate of acceleration in the downward (y) direction
            const float FRICTION = 1.0035f;  // The friction on horizontal (x) travel
            const float MIN_VELOCITY = 5;   // Minimum Velocity for which collision detection will occur

            private Rectangle bounds;
            Vector2 speed;

            public SpatialTranslation2DMoveGravityComponent(SpatialParams spatialParams, Vector2 _speed, Rectangle _bounds) :
                base(spatialParams)
            {
                bounds = _bounds;
                speed = _speed;
            }

            /// <summary>
            /// Order per call: bounce off any edge the position is already past by clamping it onto
            /// the edge and reversing that velocity component, then add GRAVITY to the vertical
            /// speed, divide the whole velocity by FRICTION, and move by velocity times elapsed
            /// seconds. GRAVITY and FRICTION are applied once per call, whatever time has elapsed.
            /// </summary>
            public void Update(GameTime gameTime)
            {
                // Test for collision (bounce) on left and right
                if (spatialParams.position.GetVector2().X < bounds.Left ||
                    spatialParams.position.GetVector2().X > bounds.Right)
                {
                    // clamp based on collision (left and right bounds)
                    spatialParams.position.Set(new Vector2(
                        MathHelper.Clamp(spatialParams.position.GetVector2().X, bounds.Left, bounds.Right),
                        spatialParams.position.GetVector2().Y));

                    // reverse x axis
                    speed.X *= -1;
                }

                // Test for collision (bounce) on top and bottom                    
                if (spatialParams.position.GetVector2().Y < bounds.Top ||
                    spatialParams.position.GetVector2().Y > bounds.Bottom)
                {
                    // clamp based on collision (top and bottom)
                    spatialParams.position.Set(new Vector2(
                        spatialParams.position.GetVector2().X,
                        MathHelper.Clamp(spatialParams.position.GetVector2().Y, bounds.Top, bounds.Bottom)));

                    // reverse y axis
                    speed.Y *= -1;
                }

                // Pulls speed refrences down vertical (y) axis, marks the beginning of the next arc
                speed.Y += GRAVITY;

                // Allows the drop to slow down, slow motion
                speed /= FRICTION;

                // Adjust for time passing
                spatialParams.position.Set(spatialParams.position.GetVector2() + (speed * (float)gameTime.ElapsedGameTime.TotalSeconds));
            }

            /// <summary>
            /// Both values are truncated to int: at rest means a speed under 6 units per second,
            /// since any length below 6 truncates to 5 or less, together with a whole-number Y
            /// equal to bounds.Bottom.
            /// </summary>
            public override bool finished()
            {
                return ((int)speed.Length() <= MIN_VELOCITY &&
                        (int)spatialParams.position.GetVector2().Y == bounds.Bottom);
            }

            public override void SetSpeed(Vector2 _speed)
            {
                speed = _speed;
            }

        }
    }
}
