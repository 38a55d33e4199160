/*
 * Polls the keyboard, gamepads and mouse once per frame and answers questions about presses.
 * Update shifts each player's current state into the last slot before reading new state, so a
 * query can see a press as down now but up in the previous frame. It also fills a per-player bit
 * set with new A, B, X and Y presses, found through those same queries. Directional queries have
 * repeatable variants that fire again while a pad button is held, throttled by one countdown
 * shared by every player and button. Queries read only the stored states, so they must run after
 * Update in the same frame.
 */
using System.Collections.Generic;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;

namespace Core
{
    //This is less an InputHandler as it is also supporting
    //a way for backend software to query the state of the control of scenes
    public class InputState
    {
        #region Fields

        /// <summary>
        /// Number of player slots; every per-player array and list is sized by it and indexed by
        /// (int)PlayerIndex, which maps One to Four onto 0 to 3.
        /// </summary>
        public const int MaxInputs = 4;
        public const PlayerIndex PlayerIndexPC = PlayerIndex.One;

        /// <summary>
        /// One bit set per player, XBOX_MAX bits long and indexed by XBOX_CONTROLLER_BUTTON; Update
        /// clears each set and then marks the buttons newly pressed in that frame.
        /// </summary>
        private List<BitArrayWrapper> CurrentUIStates = new List<BitArrayWrapper>();
        public readonly KeyboardState[] CurrentKeyboardStates;
        public readonly GamePadState[] CurrentGamePadStates;

        public readonly KeyboardState[] LastKeyboardStates;
        public readonly GamePadState[] LastGamePadStates;

        /// <summary>
        /// Set to true in Update once a pad is seen connected; nothing in this class sets it back
        /// to false.
        /// </summary>
        public readonly bool[] GamePadWasConnected;

        MouseState currentMouseState;

        public MouseState CurrentMouseState
        {
            get { return currentMouseState; }
            set { currentMouseState = value; }
        }
        MouseState lastMouseState;

        public MouseState LastMouseState
        {
            get { return lastMouseState; }
            set { lastMouseState = value; }
        }
        private PlayerIndex activePlayerIndex = PlayerIndex.One;
        /// <summary>
        /// Lockout after a repeatable press fires; while the countdown is above zero, every
        /// repeatable query returns false for all players and buttons alike.
        /// </summary>
        private const int buttonPressResetTimeInMsMax = 225;
        private int buttonPressResetTimeInMs = 0;

        /// <summary>
        /// Returns the active player's bit set; the other entries are still refreshed by Update,
        /// but no member here returns them.
        /// </summary>
        public BitArrayWrapper CurrentUIState()
        {
            return CurrentUIStates[(int)activePlayerIndex];
        }

        public PlayerIndex ActivePlayerIndex()
        {
            return activePlayerIndex;
        }

        /// <summary>
        /// Changes the slot read by CurrentUIState and by the parameterless repeat and pause
        /// queries.
        /// </summary>
        public void SetActivePlayerIndex(PlayerIndex i)
        {
            activePlayerIndex = i;
        }

        #endregion

        #region Initialization

        /// <summary>
        /// Constructs a new input state.
        /// </summary>
        public InputState()
        {
            CurrentKeyboardStates = new KeyboardState[MaxInputs];
            CurrentGamePadStates = new GamePadState[MaxInputs];

            LastKeyboardStates = new KeyboardState[MaxInputs];
            LastGamePadStates = new GamePadState[MaxInputs];
            LastMouseState = new MouseState();
            CurrentMouseState = new MouseState();

            GamePadWasConnected = new bool[MaxInputs];

            for (int i = 0; i < MaxInputs; i++)
            {
                // Fills every one of the MaxInputs slots up front, since Update and CurrentUIState
                // index the list directly by player number.
                CurrentUIStates.Add(new BitArrayWrapper((int)XBOX_CONTROLLER_BUTTON.XBOX_MAX));
            }
        }

        /// <summary>
        /// Hands each player's set a freshly built XBOX_MAX-bit set through assignment_equals;
        /// Update also clears the bits itself at the start of each player's pass.
        /// </summary>
        public void flush()
        {
            foreach (BitArrayWrapper bit in CurrentUIStates)
            {
                bit.assignment_equals(new BitArrayWrapper((int)XBOX_CONTROLLER_BUTTON.XBOX_MAX));
            }
        }
        #endregion

        #region Public Methods


        public void Update(GameTime gameTime)
        {
            // Counts the repeat lockout down by the frame's elapsed time. The int cast drops
            // fractions, so a 16.67 ms frame subtracts 16, and the clamp holds the countdown at 0
            // so the != 0 test in IsRepeatableButtonPress can release.
            if (buttonPressResetTimeInMs > 0)
            {
                buttonPressResetTimeInMs = buttonPressResetTimeInMs - (int)gameTime.ElapsedGameTime.TotalMilliseconds;
                if (buttonPressResetTimeInMs < 0) { buttonPressResetTimeInMs = 0; }
            }
            //
            // Read the keyboard and gamepad.
            //
            bool newConnectionEstablished = false;
            // Walks players from Four down to One. Each pass reads that player's input before the
            // A, B, X and Y queries run, and those queries look only at the same player, so the
            // order does not change the bits.
            for (int playerIndex = (MaxInputs - 1); playerIndex >= 0; playerIndex--)
            {
                // Last must be copied before Current is overwritten; if the two steps were
                // reversed, last would equal current and no new press could ever be seen.
                LastKeyboardStates[playerIndex] = CurrentKeyboardStates[playerIndex];
                LastGamePadStates[playerIndex] = CurrentGamePadStates[playerIndex];


                CurrentKeyboardStates[playerIndex] = Keyboard.GetState((PlayerIndex)playerIndex);
                 
                CurrentGamePadStates[playerIndex] = GamePad.GetState((PlayerIndex)playerIndex);
     
                // The bits show only the present frame: they are cleared, then set for presses
                // that are new since the previous Update.
                CurrentUIStates[playerIndex].value.SetAll(false);
                if (CurrentGamePadStates[playerIndex].IsConnected)
                {
                    newConnectionEstablished = true;
                    GamePadWasConnected[playerIndex] = true;
                }
                // The answer buttons, from the pad or the keyboard's A, B, X and Y
                {
                    // Receives the player reported by each query; the value is thrown away, since
                    // the loop index already names the player.
                    PlayerIndex _playerIndex;
                    if (IsSelectA((PlayerIndex)playerIndex, out _playerIndex))
                    {
                        CurrentUIStates[playerIndex].value[(int)XBOX_CONTROLLER_BUTTON.XBOX_A] = true;
                    }

                    if (IsSelectB((PlayerIndex)playerIndex, out _playerIndex))
                    {
                        CurrentUIStates[playerIndex].value[(int)XBOX_CONTROLLER_BUTTON.XBOX_B] = true;
                    }

                    if (IsSelectX((PlayerIndex)playerIndex, out _playerIndex))
                    {
                        CurrentUIStates[playerIndex].value[(int)XBOX_CONTROLLER_BUTTON.XBOX_X] = true;
                    }
                    if (IsSelectY((PlayerIndex)playerIndex, out _playerIndex))
                    {
                        CurrentUIStates[playerIndex].value[(int)XBOX_CONTROLLER_BUTTON.XBOX_Y] = true;
                    }
                    
                }
            }

            // Same last-then-current shift as for keys and pads, but the mouse has one shared
            // state rather than one per player.
            LastMouseState = CurrentMouseState;
            CurrentMouseState = Mouse.GetState();

        }

        /// <summary>
        /// Helper for checking if a key was newly pressed during this update. The
        /// controllingPlayer parameter specifies which player to read input for.
        /// If this is null, it will accept input from any player. When a keypress
        /// is detected, the output playerIndex reports which player pressed it.
        /// </summary>
        public bool IsNewKeyPress(Keys key, PlayerIndex? controllingPlayer, out PlayerIndex playerIndex)
        {
            // With a player given, only that slot is tested. With null, players One to Four are
            // tried in order and || stops at the first hit, so playerIndex names the first player
            // with the new press; if none has it, playerIndex ends as Four and the result is
            // false.
            if (controllingPlayer.HasValue)
            {
                // Read input from the specified player.
                playerIndex = controllingPlayer.Value;

                int i = (int)playerIndex;

                return (CurrentKeyboardStates[i].IsKeyDown(key) &&
                        LastKeyboardStates[i].IsKeyUp(key));
            }
            else
            {
                // Accept input from any player.
                return (IsNewKeyPress(key, PlayerIndex.One, out playerIndex) ||
                        IsNewKeyPress(key, PlayerIndex.Two, out playerIndex) ||
                        IsNewKeyPress(key, PlayerIndex.Three, out playerIndex) ||
                        IsNewKeyPress(key, PlayerIndex.Four, out playerIndex));
            }
        }


        /// <summary>
        /// Same edge test as IsNewKeyPress, applied to gamepad buttons: the button is down in this
        /// frame's state and up in the previous one; a null player is handled the same way.
        /// </summary>
        public bool IsNewButtonPress(Buttons button, PlayerIndex? controllingPlayer, out PlayerIndex playerIndex)
        {
            if (controllingPlayer.HasValue)
            {
                // Read input from the specified player.
                playerIndex = controllingPlayer.Value;

                int i = (int)playerIndex;

                return (CurrentGamePadStates[i].IsButtonDown(button) &&
                        LastGamePadStates[i].IsButtonUp(button));
            }
            else
            {
                // Accept input from any player.
                return (IsNewButtonPress(button, PlayerIndex.One, out playerIndex) ||
                        IsNewButtonPress(button, PlayerIndex.Two, out playerIndex) ||
                        IsNewButtonPress(button, PlayerIndex.Three, out playerIndex) ||
                        IsNewButtonPress(button, PlayerIndex.Four, out playerIndex));
            }
        }

        /// <summary>
        /// Fires when the button is held, not just newly pressed, as long as the shared countdown
        /// is zero; firing restarts it at 225. Example: with DPadDown held and 16 ms frames, it
        /// returns true once, then false for the next 14 Updates as the countdown drops 209 down to
        /// 1, then true again once the fifteenth Update clamps it to 0.
        /// </summary>
        public bool IsRepeatableButtonPress(Buttons button, PlayerIndex? controllingPlayer, out PlayerIndex playerIndex)
        {
            // With null, players One to Four are tried in order; once one fires, the countdown is
            // set and || stops the chain there.
            if (controllingPlayer.HasValue)
            {
                // Read input from the specified player.
                playerIndex = controllingPlayer.Value;
                if (buttonPressResetTimeInMs != 0) { return false; }
                else
                {
                    int i = (int)playerIndex;


                    if (CurrentGamePadStates[i].IsButtonDown(button))
                    {
                        buttonPressResetTimeInMs = buttonPressResetTimeInMsMax;
                        return true;
                    }
                    else return false;
                }
            }
            else
            {
                // Accept input from any player.
                return (IsRepeatableButtonPress(button, PlayerIndex.One, out playerIndex) ||
                        IsRepeatableButtonPress(button, PlayerIndex.Two, out playerIndex) ||
                        IsRepeatableButtonPress(button, PlayerIndex.Three, out playerIndex) ||
                        IsRepeatableButtonPress(button, PlayerIndex.Four, out playerIndex));
            }
        }

        public bool IsSelectEnter(PlayerIndex? controllingPlayer, out PlayerIndex playerIndex)
        {
            // Keyboard only: a new Space or Enter press, with no gamepad button involved.
            return IsNewKeyPress(Keys.Space, controllingPlayer, out playerIndex) || IsNewKeyPress(Keys.Enter, controllingPlayer, out playerIndex);
        }

        public bool IsSelectEscape(PlayerIndex? controllingPlayer, out PlayerIndex playerIndex)
        {
            return IsNewKeyPress(Keys.Escape, controllingPlayer, out playerIndex);
        }
        public bool IsSelectA(PlayerIndex? controllingPlayer, out PlayerIndex playerIndex)
        {
            // Accepts the A key or pad button A; if the key fires, the pad is not checked and
            // playerIndex comes from the key test.
            return IsNewKeyPress(Keys.A, controllingPlayer, out playerIndex) || IsNewButtonPress(Buttons.A, controllingPlayer, out playerIndex);
        }

        public bool IsSelectB(PlayerIndex? controllingPlayer, out PlayerIndex playerIndex)
        {
            return IsNewKeyPress(Keys.B, controllingPlayer, out playerIndex) || IsNewButtonPress(Buttons.B, controllingPlayer, out playerIndex);
        }

        public bool IsSelectX(PlayerIndex? controllingPlayer, out PlayerIndex playerIndex)
        {
            return IsNewKeyPress(Keys.X, controllingPlayer, out playerIndex) || IsNewButtonPress(Buttons.X, controllingPlayer, out playerIndex);
        }

        public bool IsSelectY(PlayerIndex? controllingPlayer, out PlayerIndex playerIndex)
        {
            return IsNewKeyPress(Keys.Y, controllingPlayer, out playerIndex) || IsNewButtonPress(Buttons.Y, controllingPlayer, out playerIndex);
        }

        public bool IsSelectStart(PlayerIndex? controllingPlayer, out PlayerIndex playerIndex)
        {
            // Enter also satisfies IsSelectEnter, so a single Enter press answers both queries.
            return IsNewKeyPress(Keys.Enter, controllingPlayer, out playerIndex) || IsNewButtonPress(Buttons.Start, controllingPlayer, out playerIndex);
        }

        public bool IsSelectSelect(PlayerIndex? controllingPlayer, out PlayerIndex playerIndex)
        {
            return IsNewKeyPress(Keys.Back, controllingPlayer, out playerIndex) || IsNewButtonPress(Buttons.Back, controllingPlayer, out playerIndex);
        }

        public bool IsUp(PlayerIndex? controllingPlayer)
        {
            PlayerIndex playerIndex;
            // The thumbstick direction is tested as a button, so like the D-pad it fires only on
            // the frame it becomes pressed.
            return IsNewKeyPress(Keys.Up, controllingPlayer, out playerIndex) ||
                    IsNewButtonPress(Buttons.DPadUp, controllingPlayer, out playerIndex) ||
                    IsNewButtonPress(Buttons.LeftThumbstickUp, controllingPlayer, out playerIndex);
        }

        public bool IsDown(PlayerIndex? controllingPlayer)
        {
            PlayerIndex playerIndex;
            return IsNewKeyPress(Keys.Down, controllingPlayer, out playerIndex) ||
                    IsNewButtonPress(Buttons.DPadDown, controllingPlayer, out playerIndex) ||
                    IsNewButtonPress(Buttons.LeftThumbstickDown, controllingPlayer, out playerIndex);
        }

        public bool IsRight(PlayerIndex? controllingPlayer)
        {
            PlayerIndex playerIndex;
            return IsNewKeyPress(Keys.Right, controllingPlayer, out playerIndex) ||
                    IsNewButtonPress(Buttons.DPadRight, controllingPlayer, out playerIndex) ||
                    IsNewButtonPress(Buttons.LeftThumbstickRight, controllingPlayer, out playerIndex);
        }

        public bool IsLeft(PlayerIndex? controllingPlayer)
        {
            PlayerIndex playerIndex;
            return IsNewKeyPress(Keys.Left, controllingPlayer, out playerIndex) ||
                    IsNewButtonPress(Buttons.DPadLeft, controllingPlayer, out playerIndex) ||
                    IsNewButtonPress(Buttons.LeftThumbstickLeft, controllingPlayer, out playerIndex);
        }


        /// <summary>
        /// Reads the active player instead of accepting input from any player.
        /// </summary>
        public bool IsRepeatableUp()
        {
            return IsRepeatableUp(activePlayerIndex);
        }

        public bool IsRepeatableUp(PlayerIndex? controllingPlayer)
        {
            PlayerIndex playerIndex;
            // Keys stay edge-triggered because IsNewKeyPress is used; only the D-pad and left
            // stick repeat while held. A new key press ends the chain early and leaves the
            // countdown untouched.
            return IsNewKeyPress(Keys.Up, controllingPlayer, out playerIndex) ||
                    IsRepeatableButtonPress(Buttons.DPadUp, controllingPlayer, out playerIndex) ||
                    IsRepeatableButtonPress(Buttons.LeftThumbstickUp, controllingPlayer, out playerIndex);
        }

        public bool IsRepeatableDown()
        {
            return IsRepeatableDown(activePlayerIndex);
        }

        public bool IsRepeatableDown(PlayerIndex? controllingPlayer)
        {
            PlayerIndex playerIndex;
            return IsNewKeyPress(Keys.Down, controllingPlayer, out playerIndex) ||
                    IsRepeatableButtonPress(Buttons.DPadDown, controllingPlayer, out playerIndex) ||
                    IsRepeatableButtonPress(Buttons.LeftThumbstickDown, controllingPlayer, out playerIndex);
        }

        public bool IsRepeatableRight()
        {
            return IsRepeatableRight(activePlayerIndex);
        }

        public bool IsRepeatableRight(PlayerIndex? controllingPlayer)
        {
            PlayerIndex playerIndex;
            return IsNewKeyPress(Keys.Right, controllingPlayer, out playerIndex) ||
                    IsRepeatableButtonPress(Buttons.DPadRight, controllingPlayer, out playerIndex) ||
                    IsRepeatableButtonPress(Buttons.LeftThumbstickRight, controllingPlayer, out playerIndex);
        }

        public bool IsRepeatableLeft()
        {
            return IsRepeatableLeft(activePlayerIndex);
        }

        public bool IsRepeatableLeft(PlayerIndex? controllingPlayer)
        {
            PlayerIndex playerIndex;
            return IsNewKeyPress(Keys.Left, controllingPlayer, out playerIndex) ||
                    IsRepeatableButtonPress(Buttons.DPadLeft, controllingPlayer, out playerIndex) ||
                    IsRepeatableButtonPress(Buttons.LeftThumbstickLeft, controllingPlayer, out playerIndex);
        }

        public bool IsPauseGame()
        {
            return IsPauseGame(activePlayerIndex);
        }

        public bool IsPauseGame(PlayerIndex? controllingPlayer)
        {
            PlayerIndex playerIndex;
            // Escape, Back or Start, each needing a new press; Back and Start overlap with
            // IsSelectSelect and IsSelectStart.
            return IsNewKeyPress(Keys.Escape, controllingPlayer, out playerIndex) ||
                    IsNewButtonPress(Buttons.Back, controllingPlayer, out playerIndex) ||
                    IsNewButtonPress(Buttons.Start, controllingPlayer, out playerIndex);
        }
        #endregion

    }
}
