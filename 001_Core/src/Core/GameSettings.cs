namespace Core
{
    // The values of GameSettings.gameVersion
    public enum VERSION_BRAIN_JUMP
    {
        VBJ_BRAINJUMP_1,
        VBJ_BRAINJUMP_2
    }

    /*  Settings the game sets before anything lays out
     */
    public static class GameSettings
    {
        public static bool Dev = false;             // smaller (853x480) development window
        public static int gameVersion = 0;          // 0 = Brain Jump, 1 = Brain Jump 2
        public static int gameVersionMinor = 0;

        // The logo of a version, as named in the game's texture list
        public static string getGameFileName(int version)
        {
            return "BrainJump_" + version.ToString();
        }
    }
}
