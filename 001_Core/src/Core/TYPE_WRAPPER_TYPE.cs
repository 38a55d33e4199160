/*
 * Tags the kinds of value a type wrapper can hold: scalars, XNA geometry, game mode, lists and
 * miscellaneous types.
 */
namespace Core
{
    public enum TYPE_WRAPPER_TYPE
    {
        /// <summary>
        /// At -1, the invalid tag sits below TWT_INT (0), so TWT_MAX equals the 15 valid kinds.
        /// </summary>
        TWT_INVALID = -1,
        TWT_INT,
        TWT_BOOL,
        TWT_FLOAT,
        TWT_CHAR,
        TWT_STRING,
        TWT_VECTOR2,
        TWT_VECTOR3,        
        TWT_POINT,
        TWT_RECTANGLE,        
        TWT_GAME_MODE,

        // Lists
        TWT_LIST_INT,
        TWT_LIST_SPRITE,

        // Misc
        TWT_BIT_ARRAY,
        TWT_SPRITE,
        TWT_COLOR,

        TWT_MAX,
    }
}
