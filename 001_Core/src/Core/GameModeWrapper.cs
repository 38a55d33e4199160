/*
 * Wraps a GAME_MODE value as a TypeWrapper so game modes can be compared and assigned through the
 * common wrapper interface.
 */
using System;

namespace Core
{
    public class GameModeWrapper : TypeWrapper
    {
        public GameModeWrapper() : base()
        {
        }

        public GameModeWrapper(GAME_MODE _value)
        {
            value = _value;
        }

        public override TYPE_WRAPPER_TYPE type()
        {
            return TYPE_WRAPPER_TYPE.TWT_GAME_MODE;
        }


        private GAME_MODE mValue;
        public GAME_MODE value
        {
            get
            {
                return mValue;
            }
            set
            {
                mValue = value;
            }
        }
        public override GAME_MODE value_as_game_mode()
        {
            return value;
        }

        /// <summary>
        /// Reads rhs through value_as_game_mode, so rhs must be a wrapper that supports that call.
        /// </summary>
        public override bool is_equal(TypeWrapper rhs)
        {
            return value == rhs.value_as_game_mode();
        }

        public override void assignment_equals(TypeWrapper rhs)
        {
            value = rhs.value_as_game_mode();
        }

        /// <summary>
        /// Looks the name up by the enum's integer value, so this list must stay in the same order
        /// as GAME_MODE; for example, a value of 3 gives GM_IN_PLAY.
        /// </summary>
        public override String ToString()
        {
            string[] names = {
                    "GM_INVALID", "GM_INTRO", "GM_START_ROUND", "GM_IN_PLAY", "GM_ROUND_SUCCESS",
                    "GM_ROUND_FAILED", "GM_GAME_OVER", "GM_MAX"
            };
            return names[(int)value];
        }
    }
}
