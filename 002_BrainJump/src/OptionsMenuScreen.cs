/*
 * Each option entry, when chosen, steps its static value: difficulty and currency cycle through
 * their values, and sound and music toggle between 0 and 1. OptionChanged then passes the sound
 * flags to the audio manager, flags a save and rewrites every entry's text. Entry text is built
 * from the statics, so the constructor calls SetMenuEntryText after adding the entries. Reset
 * scores goes to ScreenManager, and Back uses the base OnCancel handler.
 */
using Core;

namespace BrainJump
{
    /// <summary>
    /// Difficulty, sound effects, music, currency and resetting the scores. The current
    /// values are statics, read across the game and saved with the scores.
    /// </summary>
    class OptionsMenuScreen : BrainJumpMenuScreen
    {
        /// <summary>
        /// These are static, so they outlive any one screen; a new options screen shows the latest
        /// values.
        /// </summary>
        public static DIFFICULTY currentDifficulty = ScreenManager.startDifficulty;
        public static int currentSoundEffects = 1;
        public static int currentMusic = 1;
        public static CURRENCY currentCurrency = ScreenManager.startCurrency;

        /// <summary>
        /// An enum value indexes each of these arrays, so every DIFFICULTY value below D_MAX and
        /// every CURRENCY value below C_MAX needs a name here.
        /// </summary>
        static readonly string[] difficultyNames = { "Easy", "Medium", "Hard" };
        static readonly string[] currencyNames = { "Dollar", "Sterling", "Euro" };

        /// <summary>
        /// Created with empty text; SetMenuEntryText fills in the label and current value.
        /// </summary>
        BrainJumpMenuEntry difficultyMenuEntry = new BrainJumpMenuEntry("");
        BrainJumpMenuEntry soundEffectsMenuEntry = new BrainJumpMenuEntry("");
        BrainJumpMenuEntry musicMenuEntry = new BrainJumpMenuEntry("");
        BrainJumpMenuEntry currencyMenuEntry = new BrainJumpMenuEntry("");

        public static bool canPlaySFX()
        {
            // Any non-zero value counts as on.
            return currentSoundEffects != 0;
        }

        public static bool canPlayMusic()
        {
            return currentMusic != 0;
        }

        public OptionsMenuScreen()
            : base("Options")
        {
            BrainJumpMenuEntry resetScoresMenuEntry = new BrainJumpMenuEntry("Reset scores");
            BrainJumpMenuEntry backMenuEntry = new BrainJumpMenuEntry("Back");

            difficultyMenuEntry.Selected += DifficultyMenuEntrySelected;
            soundEffectsMenuEntry.Selected += SoundEffectsMenuEntrySelected;
            musicMenuEntry.Selected += MusicMenuEntrySelected;
            currencyMenuEntry.Selected += CurrencyMenuEntrySelected;
            resetScoresMenuEntry.Selected += ResetScoresMenuEntrySelected;
            backMenuEntry.Selected += OnCancel;

            MenuEntries.Add(difficultyMenuEntry);
            MenuEntries.Add(soundEffectsMenuEntry);
            MenuEntries.Add(musicMenuEntry);
            MenuEntries.Add(currencyMenuEntry);
            MenuEntries.Add(resetScoresMenuEntry);
            MenuEntries.Add(backMenuEntry);

            SetMenuEntryText();
        }

        void SetMenuEntryText()
        {
            difficultyMenuEntry.Text = "Difficulty: " + difficultyNames[(int)currentDifficulty];
            soundEffectsMenuEntry.Text = "Sound effects: " + (canPlaySFX() ? "On" : "Off");
            musicMenuEntry.Text = "Music: " + (canPlayMusic() ? "On" : "Off");
            currencyMenuEntry.Text = "Currency: " + currencyNames[(int)currentCurrency];
        }

        // Every change reaches the audio manager and is saved
        void OptionChanged()
        {
            ScreenManager.AudioManager.canPlaySFX = canPlaySFX();
            ScreenManager.AudioManager.canPlayMusic = canPlayMusic();
            ScreenManager.timeToSave = true;
            SetMenuEntryText();
        }

        void DifficultyMenuEntrySelected(object sender, PlayerIndexEventArgs e)
        {
            // Cycles and wraps at D_MAX. E.g. with D_MAX at 3, value 2 steps to (2 + 1) % 3 = 0.
            currentDifficulty = (DIFFICULTY)(((int)currentDifficulty + 1) % (int)DIFFICULTY.D_MAX);
            OptionChanged();
        }

        void SoundEffectsMenuEntrySelected(object sender, PlayerIndexEventArgs e)
        {
            // Flips between 1 and 0.
            currentSoundEffects = 1 - currentSoundEffects;
            OptionChanged();
        }

        void MusicMenuEntrySelected(object sender, PlayerIndexEventArgs e)
        {
            currentMusic = 1 - currentMusic;
            OptionChanged();
        }

        void CurrencyMenuEntrySelected(object sender, PlayerIndexEventArgs e)
        {
            currentCurrency = (CURRENCY)(((int)currentCurrency + 1) % (int)CURRENCY.C_MAX);
            OptionChanged();
        }

        void ResetScoresMenuEntrySelected(object sender, PlayerIndexEventArgs e)
        {
            // This doesn't go through OptionChanged, so it sets no save flag here and rewrites no
            // entry text.
            ScreenManager.ResetScores();
        }
    }
}
