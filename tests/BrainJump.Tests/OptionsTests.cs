/*
 * Tests the options menu and saving through GameDriver. Each test instance gets its own save
 * folder from NewSaveFolder, which points XDG_DATA_HOME there, and Dispose deletes it.
 * ChangeOption chooses an entry and walks back up, so the next choice counts from Difficulty
 * again. The tests check each option's value and label, that saving outside trial writes scores
 * and options a second game reads back, and that nothing is written in trial.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Input;
using Xunit;

namespace BrainJump.Tests
{
    public class OptionsTests : IDisposable
    {
        // Entries: Difficulty, Sound effects, Music, Currency, Reset scores, Back
        const int Options = 1, Difficulty = 0, SoundEffects = 1, Music = 2, Currency = 3, ResetScores = 4, Back = 5;

        /// <summary>
        /// As a field initialiser, this runs before any game in the test is made, so every game in
        /// the test saves into this folder.
        /// </summary>
        readonly string saveFolder = GameDriver.NewSaveFolder();

        public void Dispose()
        {
            if (Directory.Exists(saveFolder))
            {
                Directory.Delete(saveFolder, true);
            }
        }

        string ScoresFile
        {
            // The scores path the tests expect under XDG_DATA_HOME; its parent directory is the
            // save container.
            get { return Path.Combine(saveFolder, "SavedGames", "BrainJump", "scores.txt"); }
        }

        static List<BrainJumpMenuEntry> Entries(GameDriver game)
        {
            // The menuEntries field is found by reflection: Field walks up the base classes until
            // one declares it.
            return GameDriver.Field<List<BrainJumpMenuEntry>>(game.Top, "menuEntries");
        }

        // Chooses an option entry and comes back to the top of the options menu
        static void ChangeOption(GameDriver game, int entry)
        {
            // Choose goes down entry times and presses Enter. The same number of Up presses brings
            // the selection back to the first entry, as long as the options menu stays on top.
            game.Choose(entry);
            for (int i = 0; i < entry; i++)
            {
                game.Press(Keys.Up, 1);
            }
        }

        [Fact]
        public void EachOptionChangesItsValueAndShowsIt()
        {
            using (GameDriver game = new GameDriver())
            {
                game.Press(Keys.Enter);
                game.Choose(Options);
                Assert.IsType<OptionsMenuScreen>(game.Top);

                ChangeOption(game, Difficulty);
                // The driver resets difficulty to its start value, and one choice moves it to
                // medium.
                Assert.Equal(DIFFICULTY.D_MEDIUM, OptionsMenuScreen.currentDifficulty);
                Assert.Equal("Difficulty: Medium", Entries(game)[Difficulty].Text);

                // a sound effect that plays is told as playing, until it is stopped
                Core.AudioManager audio = game.ScreenManager.AudioManager;
                audio.PlayCue(ScreenManager.correctCueName);
                Assert.True(audio.IsPlaying(ScreenManager.correctCueName));
                audio.Stop(ScreenManager.correctCueName);
                game.Step();
                // This is checked after a frame has been stepped, not straight after Stop.
                Assert.False(audio.IsPlaying(ScreenManager.correctCueName));

                ChangeOption(game, SoundEffects);
                Assert.False(game.ScreenManager.AudioManager.canPlaySFX);
                // With sound effects off, PlayCue returns null instead of a cue.
                Assert.Null(game.ScreenManager.AudioManager.PlayCue(ScreenManager.correctCueName));
                Assert.Equal("Sound effects: Off", Entries(game)[SoundEffects].Text);

                // The driver turns music on, so it is already playing before the option is
                // changed.
                Assert.True(game.ScreenManager.AudioManager.MusicIsPlaying());
                ChangeOption(game, Music);
                Assert.False(game.ScreenManager.AudioManager.MusicIsPlaying());
                Assert.Equal("Music: Off", Entries(game)[Music].Text);

                ChangeOption(game, Currency);
                Assert.Equal(CURRENCY.C_STERLING, OptionsMenuScreen.currentCurrency);
                Assert.Equal("Currency: Sterling", Entries(game)[Currency].Text);

                // saveGameData is indexed first by difficulty and then by sub-game type, as
                // GameDriver.Stats reads it.
                game.ScreenManager.saveGameData[1][0].roundsPlayed = 4;
                ChangeOption(game, ResetScores);
                Assert.Equal(0, game.ScreenManager.saveGameData[1][0].roundsPlayed);

                game.Choose(Back);
                Assert.IsType<MainMenuScreen>(game.Top);

                // the next sub-game has 20 rounds on medium
                game.Press(Keys.Up, 1);
                game.Choose(0);
                SubGameScreen arithmetic = game.OpenSubGame(0);
                // maxRounds is a private IntWrapper, read by reflection.
                Assert.Equal(20, GameDriver.Field<Core.IntWrapper>(arithmetic, "maxRounds").value);
            }
        }

        [Fact]
        public void OutsideTrialScoresAndOptionsAreSavedAndReadBack()
        {
            using (GameDriver game = new GameDriver(0, false))
            {
                game.Press(Keys.Enter);
                game.ScreenManager.saveGameData[2][5].highScore = 77;
                // a file where the save folder goes: the first save fails, and is tried again once it can be written
                string container = Path.GetDirectoryName(ScoresFile);
                // A file written at the container's own path means the container directory cannot
                // be created.
                Directory.CreateDirectory(Path.GetDirectoryName(container));
                File.WriteAllText(container, "");
                game.Choose(Options);
                ChangeOption(game, Difficulty);
                // Deleting the file lets the retry create the folder; two frames are enough for
                // scores.txt to appear.
                File.Delete(container);
                game.Step(2);
                Assert.True(File.Exists(ScoresFile));
                // Music is turned off last so that the second game can read it back.
                ChangeOption(game, Music);
            }

            // The second game saves to the same folder, because XDG_DATA_HOME still holds this
            // test instance's saveFolder.
            using (GameDriver game = new GameDriver(0, false))
            {
                game.Press(Keys.Enter);
                game.Step(3);
                // Read back: high score 77 at [2][5], medium difficulty, and music off and
                // disabled.
                Assert.Equal(77, game.ScreenManager.saveGameData[2][5].highScore);
                Assert.Equal(DIFFICULTY.D_MEDIUM, OptionsMenuScreen.currentDifficulty);
                Assert.Equal(0, OptionsMenuScreen.currentMusic);
                Assert.False(game.ScreenManager.AudioManager.canPlayMusic);
            }
        }

        [Fact]
        public void InTrialNothingIsSaved()
        {
            using (GameDriver game = new GameDriver())
            {
                game.Press(Keys.Enter);
                game.Choose(Options);
                ChangeOption(game, Difficulty);
                game.Step(5);
                // The save is still asked for, since timeToSave is set, but in trial no file is
                // written.
                Assert.True(game.ScreenManager.timeToSave);
                Assert.False(File.Exists(ScoresFile));
            }
        }
    }
}
