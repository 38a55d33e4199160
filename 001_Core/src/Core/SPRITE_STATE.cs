/*
 * Lists sprite states; SS_MAX follows the four real states, so it equals 4.
 */
namespace Core
{
    public enum SPRITE_STATE
    {
        SS_SELECTABLE,
        SS_SELECTED,
        SS_HIGHLIGHTED,
        SS_VISIBLE,        
        SS_MAX
    }
}
