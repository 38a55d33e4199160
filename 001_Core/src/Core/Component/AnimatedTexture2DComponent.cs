/*
 * Plays frame-based sprite animations: a list of textures is drawn one frame at a time, and named
 * AnimationControl entries say which index range to step through, in which direction, how often
 * and whether to wrap. Callers register ranges with AddAnimation, pick one with SetAnimation, then
 * call Update each tick to advance the frame and Draw to render it through the texture drawing of
 * the base class. The frame index and the countdown timer are the only state that changes between
 * calls.
 */
#region Using Statements
using System;
using System.Collections.Generic;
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
        /// Plain settings record for one animation; frameDirection is added to the frame index on
        /// each step, so 0 freezes the frame, and frameUpdateTime is in milliseconds.
        /// </summary>
        public class AnimationControl
        {
            public int frameDirection;
            public int frameUpdateTime;
            public int frameFirst;
            public int frameLast;
            public int frameStart;
            public bool loop;

            public AnimationControl(int _frameDirection, int _frameUpdateTime, int _frameFirst, int _frameLast, int _frameStart, bool _loop)
            {
                frameDirection = _frameDirection;
                frameUpdateTime = _frameUpdateTime;
                frameFirst = _frameFirst;
                frameLast = _frameLast;
                frameStart = _frameStart;
                loop = _loop;
            }
        }

        public class AnimatedTexture2DComponent : Texture2DBaseComponent, IUpdateable, iDrawableSpriteBatch
        {
            private List<Texture2D> textures;

            private Dictionary<string, AnimationControl> animations = new Dictionary<string, AnimationControl>();
            /// <summary>
            /// Null until SetAnimation finds a registered name; while it is null, Update does
            /// nothing and Draw keeps showing textures[currentFrame].
            /// </summary>
            private AnimationControl currentAnimation = null;

            private int currentFrame = 0;
            /// <summary>
            /// Milliseconds left before the next frame step; it counts down and starts at 0, so the
            /// first Update after SetAnimation steps at once.
            /// </summary>
            private int currentFrameTime = 0;

            public AnimatedTexture2DComponent(SpatialParams spatialParams, List<Texture2D> _textures) :
                base(spatialParams)
            {
                System.Diagnostics.Debug.Assert(_textures.Count > 0);
                textures = _textures;
            }

            public void AddAnimation(string name, AnimationControl animation)
            {
                System.Diagnostics.Debug.Assert(animation.frameFirst >= 0);
                System.Diagnostics.Debug.Assert(animation.frameFirst < textures.Count);
                System.Diagnostics.Debug.Assert(animation.frameLast >= 0);
                System.Diagnostics.Debug.Assert(animation.frameLast < textures.Count);
                animations.Add(name, animation);
            }

            /// <summary>
            /// An unknown name leaves animation null from TryGetValue, which clears the current
            /// animation and resets to frame 0; choosing the animation already playing does not
            /// restart it.
            /// </summary>
            public void SetAnimation(string str)
            {
                AnimationControl animation;
                animations.TryGetValue(str, out animation);
                if (animation != currentAnimation)
                {
                    currentAnimation = animation;
                    currentFrame = null != currentAnimation ? currentAnimation.frameStart : 0;
                    currentFrameTime = 0;
                }
            }

            public void Draw(SpriteBatch spriteBatch)
            {
                Draw(spriteBatch, textures[currentFrame]);
            }

            public void Update(GameTime gameTime)
            {
                if (null != currentAnimation)
                {
                    if (0 != currentAnimation.frameDirection)
                    {
                        currentFrameTime -= (int)gameTime.ElapsedGameTime.TotalMilliseconds;
                        // At most one frame step per call: with frameUpdateTime 100 and 16 ms
                        // ticks the timer goes 0, -16 (step, +100 = 84), 68, 52, 36, 20, 4, -12
                        // (step, 88).
                        if (!(currentFrameTime > 0))
                        {
                            // progress in time
                            currentFrameTime += currentAnimation.frameUpdateTime;
                            currentFrame += currentAnimation.frameDirection;
                            // Example with first 2 and last 5: direction -1 from 2 gives 1, which
                            // becomes 5 when looping or stays 2 otherwise; direction 1 from 5
                            // gives 6, which becomes 2 when looping or stays 5.
                            if (currentFrame < currentAnimation.frameFirst)
                            {
                                // falls out the beginning (first index) of the animation
                                currentFrame = currentAnimation.loop ? currentAnimation.frameLast : currentAnimation.frameFirst; ;
                            }
                            else if (currentFrame == currentAnimation.frameLast + 1)
                            {
                                // falls out the end (last index) of the animation
                                currentFrame = currentAnimation.loop ? currentAnimation.frameFirst : currentAnimation.frameLast;
                            }
                        }
                    }
                }
            }
        }
    }
}
