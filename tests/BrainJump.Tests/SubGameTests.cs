/*
 * Walks the menus and whole sub-games through GameDriver, checking which screen is on top, which
 * menu entries can be picked, how scores follow right, wrong and timed-out answers, and what lands
 * in the saved stats. Entries and Score read private fields by name, and AnswerArithmetic picks
 * the right choice or the next one. The pause test also checks that quitting leaves no scores file
 * in a save folder made for it.
 */
using System.Collections.Generic;
using System.Linq;
using Core;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Input;
using Xunit;

namespace BrainJump.Tests
{
    public class SubGameTests
    {
        static List<BrainJumpMenuEntry> Entries(BrainJumpGameScreen menu)
        {
            return GameDriver.Field<List<BrainJumpMenuEntry>>(menu, "menuEntries");
        }

        [Theory]
        [InlineData(0, 11)]
        [InlineData(1, 13)]
        public void PlayOpensTheSubGameMenuOfTheVersionAndBackReturns(int version, int subGames)
        {
            using (GameDriver game = new GameDriver(version))
            {
                game.OpenSubGameMenu();
                Assert.IsType<SubGameMenuScreen>(game.Top);
                // Version 0 lists 11 sub-games and version 1 lists 13.
                Assert.Equal(subGames, Entries(game.Top).Count);
                game.Press(Keys.Escape);
                Assert.IsType<MainMenuScreen>(game.Top);
                // Back removes the sub-game menu from the stack instead of leaving it under the
                // main menu.
                Assert.False(game.Has<SubGameMenuScreen>());
            }
        }

        [Fact]
        public void InTrialASubGameWithNoTrialGamesLeftCannotBeChosen()
        {
            using (GameDriver game = new GameDriver())
            {
                game.OpenSubGameMenu();
                List<BrainJumpMenuEntry> entries = Entries(game.Top);
                Assert.False(entries.Single(e => e.Text == "Shape Recognition").IsSelectable);
                Assert.True(entries.Single(e => e.Text == "Arithmetic").IsSelectable);
                // Choosing entry 4 and stepping 60 times leaves the sub-game menu on top, so the
                // choice opened nothing.
                game.Choose(4);
                game.Step(60);
                Assert.IsType<SubGameMenuScreen>(game.Top);
            }
        }

        // Answers the current Arithmetic question right or wrong with the keyboard
        static void AnswerArithmetic(GameDriver game, bool right)
        {
            SubGameScreen arithmetic = game.SubGame;
            var choices = GameDriver.Field<List<SpriteTypeWrapper>>(arithmetic, "spriteChoices");
            int correct = choices.IndexOf(GameDriver.Field<SpriteTypeWrapper>(arithmetic, "spriteChoiceCorrect"));
            // Wrong is the choice after the right one, wrapping over three: with the right one at
            // 2, key 0 is pressed.
            game.Press(GameDriver.AnswerKey(right ? correct : (correct + 1) % 3));
        }

        static int Score(SubGameScreen screen, string name)
        {
            return GameDriver.Field<IntWrapper>(screen, name).value;
        }

        [Fact]
        public void ArithmeticPlayedToTheEndReturnsToTheMenuWithItsStats()
        {
            using (GameDriver game = new GameDriver())
            {
                game.OpenSubGameMenu();
                SubGameScreen arithmetic = game.OpenSubGame(0);
                Assert.IsType<SubGameScreenArithmetic>(arithmetic);
                game.Wait(10100);   // the help text goes after 10 s

                AnswerArithmetic(game, true);
                Assert.Equal(1, Score(arithmetic, "numRoundsSuccess"));
                // A quick right answer scores over 90.
                Assert.True(Score(arithmetic, "totalScore") > 90);
                int afterRight = Score(arithmetic, "totalScore");

                game.Wait(3100);
                AnswerArithmetic(game, false);
                Assert.Equal(1, Score(arithmetic, "numRoundsFailed"));
                // A wrong answer adds nothing to the total.
                Assert.Equal(afterRight, Score(arithmetic, "totalScore"));

                game.Wait(3100);
                game.Wait(12100);   // easy: 12 s a question, then the round is failed
                Assert.Equal(2, Score(arithmetic, "numRoundsFailed"));

                game.Wait(3100);
                game.Wait(6000);    // half the time gone: half the score
                AnswerArithmetic(game, true);
                // Measured against afterRight, since the wrong and timed-out rounds added nothing.
                Assert.InRange(Score(arithmetic, "totalScore") - afterRight, 45, 55);

                for (int round = 5; round <= 10; round++)
                {
                    game.Wait(3100);
                    AnswerArithmetic(game, true);
                }
                // Ten rounds in all: rounds 2 and 3 failed, the other eight won.
                Assert.Equal(8, Score(arithmetic, "numRoundsSuccess"));
                int average = Score(arithmetic, "averageScore");
                Assert.InRange(average, 70, 80);

                Assert.True(game.StepUntil(() => game.Top is SubGameMenuScreen && game.SubGame == null, 600, 100));
                SaveGameData stats = game.Stats(SUBGAME_TYPE.ST_ARITHMETIC);
                Assert.Equal(1, stats.roundsPlayed);
                Assert.Equal(average, stats.lastScore);
                // With no earlier game on this driver, the high score is this game's average.
                Assert.Equal(average, stats.highScore);
                // A wrong answer was given, so the game does not count as one without wrong
                // answers.
                Assert.Equal(0, stats.gamesNoWrongAnswers);
                Assert.Equal(1, stats.roundsStarted);   // one game started, whatever its rounds

                game.Press(Keys.Escape);
                Assert.IsType<MainMenuScreen>(game.Top);
                Assert.False(game.Has<SubGameMenuScreen>());
            }
        }

        // Sudoku has one round: Quit on it must record nothing, in full mode neither in the stats nor in the file
        [Fact]
        public void EscapePausesGameTimeResumeReturnsQuitEndsTheSubGameUnrecorded()
        {
            // Made before the driver; the file check at the end looks inside it.
            string saveFolder = GameDriver.NewSaveFolder();
            using (GameDriver game = new GameDriver(1, false))
            {
                game.OpenSubGameMenu();
                SubGameScreen sudoku = game.OpenSubGame(1);
                Assert.IsType<SubGameScreenMathSudoku>(sudoku);
                game.Wait(1000);

                game.Press(Keys.Escape);
                Assert.IsType<PauseMenuScreen>(game.Top);
                // roundScore counts down while game time runs, so it shows whether time moved.
                int timeLeft = Score(sudoku, "roundScore");
                game.Wait(2000);
                // Two seconds paused leave it unchanged.
                Assert.Equal(timeLeft, Score(sudoku, "roundScore"));

                game.Press(Keys.Enter);   // Resume
                Assert.Same(sudoku, game.Top);
                game.Wait(1000);
                // After Resume it falls again.
                Assert.True(Score(sudoku, "roundScore") < timeLeft);

                game.Press(Keys.Escape);
                game.Choose(1);           // Quit
                Assert.True(game.StepUntil(() => game.Top is SubGameMenuScreen && game.SubGame == null, 600, 100));
                SaveGameData stats = game.Stats(SUBGAME_TYPE.ST_SUDOKU);
                Assert.Equal(0, stats.roundsPlayed);
                Assert.Equal(0, stats.gamesNoWrongAnswers);
                // Steps on before looking for the scores file, so a late write would be seen too.
                game.Step(5);
                Assert.False(System.IO.File.Exists(System.IO.Path.Combine(saveFolder, "SavedGames", "BrainJump", "scores.txt")));
            }
        }
    }
}
