/*
 * Shared enumerations for animation looping, game flow states and movement kinds; each ends with a
 * MAX member that, as the last value, equals the number of real entries.
 */
namespace Core
{
    public enum ANIMATION_LOOP_TYPE
    {
        ALT_STATIC,
        ALT_ONCE,
        ALT_LOOP,

        ALT_MAX
    }
    public enum GAME_MODE
    {
        GM_INVALID,
        GM_INTRO,
        GM_START_ROUND,
        GM_IN_PLAY,
        GM_ROUND_SUCCESS,
        GM_ROUND_FAILED,
        GM_GAME_OVER,
        GM_FIRST_TIME_INIT,
        GM_END_SUBGAME,

        GM_MAX
    }
    public enum RENDERABLE_MOVEMENT_TYPE
    {
        RT_STATIONARY,       // no movement
        RT_MOVE_SIMPLE,      // continuous linear movement
        RT_MOVE_GRAVITY,     // simple gravity effects

        RT_MAX
    }
}
