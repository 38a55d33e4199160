namespace BrainJump
{
    /// <summary>
    /// The layer under the menus. The pictures behind them are ScreenManager's
    /// sprite backgrounds, so this screen draws nothing of its own.
    /// </summary>
    class BackgroundScreen : BrainJumpGameScreen
    {
        /// <summary>
        /// Adds nothing of its own; every member comes from the base screen.
        /// </summary>
        public BackgroundScreen()
        {
        }
    }
}
