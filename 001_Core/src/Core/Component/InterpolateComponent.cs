/*
 * Drives one Variant from a start value to a target value over a fixed number of milliseconds,
 * using the easing chosen by INTERPOLATE_TYPE through Maths.Interpolate. On arrival it writes the
 * exact end value and then stops, bounces back or restarts from the start, counting each arrival
 * in playCount. Once inactive, finished() reports true, so a ComponentContainer holding it drops
 * it on its next Update.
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
        public class InterpolateComponent : Component, IUpdateable
        {
            private Variant varOut;
            private Variant varTarget;
            private Variant varStartPoint;
            private Maths.INTERPOLATE_TYPE interpolateType;
            public enum ON_FINISH
            {
                ON_FINISH_DIE,
                ON_FINISH_BOUNCE,
                ON_FINISH_REPEAT,
                ON_FINISH_STOP
            }
            ON_FINISH onFinish;
            private bool active = true;
            /// <summary>
            /// True runs from varStartPoint to varTarget, false runs the other way; bouncing flips
            /// it.
            /// </summary>
            private bool direction;

            private int playCount = 0;
            private int deleteAfterPlayCount;   // 0-Never Delete

            private int durationMS; // milliseconds
            private int timeMS = 0;

            public InterpolateComponent(Variant _varOut, Variant _varTarget, Variant _varStartPoint, Maths.INTERPOLATE_TYPE _interpolateType, ON_FINISH _onFinish, bool _direction, int _deleteAfterPlayCount, int _durationMS)
            {
                System.Diagnostics.Debug.Assert(_varOut.GetVariantType() == _varTarget.GetVariantType() && _varOut.GetVariantType() == _varStartPoint.GetVariantType());
                System.Diagnostics.Debug.Assert(_durationMS > 0);

                varOut = _varOut;
                varTarget = _varTarget;
                varStartPoint = _varStartPoint;
                interpolateType = _interpolateType;
                onFinish = _onFinish;
                direction = _direction;
                deleteAfterPlayCount = _deleteAfterPlayCount;
                durationMS = _durationMS;
                timeMS = 0;
            }

            public override string name() { return ("InterpolateComponent"); }

            public void Update(GameTime gameTime)
            {
                if (false == active)
                {
                    return;
                }

                Variant startPoint;
                Variant target;
                if (direction)
                {
                    startPoint = varStartPoint;
                    target = varTarget;
                }
                else
                {
                    target = varStartPoint;
                    startPoint = varTarget;
                }
                // Elapsed time is truncated to whole milliseconds before it is added, so 16.7 ms
                // counts as 16.
                timeMS += (int)gameTime.ElapsedGameTime.TotalMilliseconds;
                float lerp = (float)timeMS / (float)durationMS;
                // Example with durationMS 500 and 16 ms ticks: lerp reaches 496/500 = 0.992 on the
                // 31st tick and 512/500 on the 32nd, which ends the trip; the overshoot is dropped
                // when timeMS is reset.
                if (lerp >= 1)
                {
                    // just arrived, finish
                    varOut.Set(target);

                    // Now do auto-magic actions
                    switch (onFinish)
                    {
                        // Both STOP and DIE deactivate and return before playCount is counted.
                        case ON_FINISH.ON_FINISH_STOP:
                            active = false;
                            return;
                        case ON_FINISH.ON_FINISH_DIE:
                            active = false;
                            return;
                        case ON_FINISH.ON_FINISH_BOUNCE:
                            direction = !direction;
                            timeMS = 0;
                            break;
                        // REPEAT first writes the target above, then jumps back to the start value
                        // for the next trip in the same direction.
                        case ON_FINISH.ON_FINISH_REPEAT:
                            timeMS = 0;
                            varOut.Set(varStartPoint);
                            break;
                        default:
                            break;
                    }

                    playCount++;
                }
                else
                {
                    // The play-count limit is checked only on ticks that do not arrive, so with a
                    // limit of 2 the component deactivates on the first tick after the second
                    // arrival, leaving the value where that arrival put it.
                    if (0 != deleteAfterPlayCount && playCount >= deleteAfterPlayCount)
                    {
                        // finished
                        active = false;
                    }
                    else
                    {
                        // interpolate new position
                        Maths.Interpolate(varOut, startPoint, target, lerp, interpolateType);
                    }
                }
            }

            public override bool finished()
            {
                return (!active);
            }
        }
    }
}
