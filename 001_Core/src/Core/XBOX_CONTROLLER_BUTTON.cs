/*
 * Names Xbox controller inputs and two keyboard keys in one enumeration; XBOX_MAX comes last and
 * equals 16, which counts the keyboard entries too.
 */
namespace Core
{
    public enum XBOX_CONTROLLER_BUTTON
    {
        XBOX_ANALOG_LEFT,
        XBOX_DPAD,
        XBOX_ANALOG_RIGHT,
        XBOX_BACK,
        XBOX_XBOX,
        XBOX_START,

        // Digital
        XBOX_X,
        XBOX_A,
        XBOX_Y,
        XBOX_B,

        // Bumpers
        XBOX_BUMPER_RIGHT,
        XBOX_TRIGGER_RIGHT,
        XBOX_TRIGGER_LEFT,
        XBOX_BUMPER_LEFT,

        // Keyboard
        KEYBOARD_ENTER,
        KEYBOARD_ESCAPE,

        // Max
        XBOX_MAX,
    }
}
