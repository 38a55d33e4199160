/*
 * Runs each screen's transition state machine. Update moves TransitionPosition towards 0 while the
 * screen is uncovered and towards 1 while it is covered or exiting, and it sets ScreenState by
 * whether that move has arrived. An exiting screen removes itself from ScreenManager once it is
 * fully off, and ExitScreen skips the transition when the off time is zero. IsActive combines the
 * stored focus flag with the state. Subclasses override the empty hooks for input, drawing and
 * game-time control.
 */
using System;
using Microsoft.Xna.Framework;
using Core;

namespace BrainJump
{
    /// <summary>
    /// A layer of the game that ScreenManager updates and draws: menus, message boxes,
    /// sub-games. Screens transition on and off; transitions run on real time, since
    /// game time stops while a popup shows.
    /// </summary>
    public abstract class BrainJumpGameScreen
    {
        public ScreenManager ScreenManager { get; internal set; }
        public PlayerIndex? ControllingPlayer { get; internal set; }
        public bool IsExiting { get; protected internal set; }
        public bool IsPopup { get; protected set; }
        /// <summary>
        /// A new screen starts in TransitionOn at position 1, fully off, and so fades in from
        /// there.
        /// </summary>
        public ScreenState ScreenState { get; protected set; } = ScreenState.TransitionOn;
        public TimeSpan TransitionOnTime { get; protected set; } = TimeSpan.Zero;
        public TimeSpan TransitionOffTime { get; protected set; } = TimeSpan.Zero;

        // 0 when fully on, 1 when fully off
        public float TransitionPosition { get; protected set; } = 1;

        public float TransitionAlpha
        {
            get { return 1f - TransitionPosition; }
        }

        bool otherScreenHasFocus;

        public bool IsActive
        {
            get
            {
                return !otherScreenHasFocus &&
                       (ScreenState == ScreenState.TransitionOn || ScreenState == ScreenState.Active);
            }
        }

        public virtual void LoadContent() { }

        public virtual void UnloadContent() { }

        public virtual void Update(GameModelTime gameModelTime, bool otherScreenHasFocus, bool coveredByOtherScreen)
        {
            this.otherScreenHasFocus = otherScreenHasFocus;
            // The step size is taken from GameModelTime's elapsed milliseconds.
            TimeSpan elapsed = TimeSpan.FromMilliseconds(gameModelTime.ElapsedTimeInMilliseconds);

            if (IsExiting)
            {
                ScreenState = ScreenState.TransitionOff;
                if (!UpdateTransition(elapsed, TransitionOffTime, 1))
                {
                    ScreenManager.RemoveScreen(this);
                }
            }
            else if (coveredByOtherScreen)
            {
                // A covered screen fades off but stays in the manager as Hidden; only IsExiting
                // leads to removal.
                ScreenState = UpdateTransition(elapsed, TransitionOffTime, 1) ? ScreenState.TransitionOff : ScreenState.Hidden;
            }
            else
            {
                ScreenState = UpdateTransition(elapsed, TransitionOnTime, -1) ? ScreenState.TransitionOn : ScreenState.Active;
            }
        }

        // Moves the transition position; false once it has arrived
        bool UpdateTransition(TimeSpan elapsed, TimeSpan time, int direction)
        {
            // A zero duration jumps the whole way in one step. E.g. 16 ms elapsed against a 500 ms
            // TransitionOnTime gives a delta of 0.032, about 32 updates to go from 1 to 0.
            float delta = (time == TimeSpan.Zero) ? 1 : (float)(elapsed.TotalMilliseconds / time.TotalMilliseconds);
            TransitionPosition += delta * direction;

            if ((direction < 0 && TransitionPosition <= 0) || (direction > 0 && TransitionPosition >= 1))
            {
                // The clamp removes any overshoot, so TransitionAlpha stays between 0 and 1.
                TransitionPosition = MathHelper.Clamp(TransitionPosition, 0, 1);
                return false;
            }
            return true;
        }

        public virtual void HandleInput(InputState input) { }

        public virtual void Draw(GameModelTime gameModelTime) { }

        public virtual void UpdateGameMode() { }

        // False stops game time while this screen is on top
        public virtual bool UpdateGameTime()
        {
            return true;
        }

        public virtual bool isMainMenu()
        {
            return false;
        }

        public virtual bool isStartScreen()
        {
            return false;
        }

        // Transitions the screen off, then removes it
        public void ExitScreen()
        {
            if (TransitionOffTime == TimeSpan.Zero)
            {
                ScreenManager.RemoveScreen(this);
            }
            else
            {
                // Update then fades the screen off and calls RemoveScreen once the position
                // reaches 1.
                IsExiting = true;
            }
        }
    }
}
