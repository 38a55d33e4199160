using Core;

namespace BrainJump
{
    /// <summary>
    /// Shown over a sub-game; game time stops while it shows. Resume goes back to the
    /// round, Quit ends the sub-game and returns to the sub-game menu.
    /// </summary>
    class PauseMenuScreen : BrainJumpMenuScreen
    {
        SubGameScreen subGameScreen;

        public PauseMenuScreen(SubGameScreen _subGameScreen)
            : base("Paused")
        {
            subGameScreen = _subGameScreen;
            // As a popup, it does not set coveredByOtherScreen for the screens below it in
            // ScreenManager.Update.
            IsPopup = true;

            BrainJumpMenuEntry resumeMenuEntry = new BrainJumpMenuEntry("Resume");
            BrainJumpMenuEntry quitMenuEntry = new BrainJumpMenuEntry("Quit");
            // Resume is plain cancel, which closes this popup.
            resumeMenuEntry.Selected += OnCancel;
            quitMenuEntry.Selected += QuitMenuEntrySelected;
            MenuEntries.Add(resumeMenuEntry);
            MenuEntries.Add(quitMenuEntry);
        }

        // As the sub-game's own "Delay until exit screen" package does, but without GM_END_SUBGAME,
        // which would record an unfinished last round as a game played
        void QuitMenuEntrySelected(object sender, PlayerIndexEventArgs e)
        {
            ScreenManager.SpritesFadeOutAndRemove();
            ScreenManager.endSubGame.value = 1;
        }

        public override bool UpdateGameTime()
        {
            // ScreenManager.Update asks only the topmost screen, so game time does not advance
            // while this screen is on top.
            return false;
        }
    }
}
