/*
 * Helpers shared by the sub-game tests for reading a screen's private counters, waiting on its
 * play state and answering rounds through GameDriver. PlayToTheEnd plays a whole choice-based
 * sub-game: InPlay gates each round, Answer presses the key of the right choice or of the one
 * after it, and Value reads the counters the asserts compare.
 */
using System.Collections;
using System.Linq;
using Core;
using Xunit;

namespace BrainJump.Tests
{
    /// <summary>
    /// Plays a sub-game whose answers are choices (spriteChoices, spriteChoiceCorrect)
    /// picked with A, B, Y and X, as the player would.
    /// </summary>
    static class Quiz
    {
        /// <summary>
        /// The counters the tests check, scores included, are all IntWrapper fields read by name.
        /// </summary>
        public static int Value(object screen, string name)
        {
            return GameDriver.Field<IntWrapper>(screen, name).value;
        }

        // In play, with the help text gone and the answer there to be chosen
        public static bool InPlay(SubGameScreen screen)
        {
            Sprite correct = GameDriver.Field<Sprite>(screen, "spriteChoiceCorrect");
            return screen.gameMode.value == GAME_MODE.GM_IN_PLAY && GameDriver.Field<StringWrapper>(screen, "helpString").value == ""
                && correct.spriteState.value[(int)SPRITE_STATE.SS_VISIBLE] && correct.spriteState.value[(int)SPRITE_STATE.SS_SELECTABLE];
        }

        // In play, with the help text gone
        public static bool InPlayNoChoices(SubGameScreen screen)
        {
            // Grid sub-games are ready once acceptDPad is 1, whatever their choice sprites show.
            return screen.gameMode.value == GAME_MODE.GM_IN_PLAY && GameDriver.Field<StringWrapper>(screen, "helpString").value == ""
                && GameDriver.Field<IntWrapper>(screen, "acceptDPad").value == 1;
        }

        public static void Answer(GameDriver game, bool right)
        {
            SubGameScreen screen = game.SubGame;
            IList choices = GameDriver.Field<IList>(screen, "spriteChoices");
            int correct = choices.IndexOf(GameDriver.Field<object>(screen, "spriteChoiceCorrect"));
            Assert.True(correct >= 0);
            // Choices with text must all read differently; a first choice with empty text skips
            // the check.
            if (choices[0].ToString() != "")
            {
                Assert.Equal(choices.Count, choices.Cast<object>().Select(c => c.ToString()).Distinct().Count());
            }
            // A wrong answer is the choice after the right one, wrapping: with four choices and
            // the right one at 3, key 0 is pressed.
            game.Press(GameDriver.AnswerKey(right ? correct : (correct + 1) % choices.Count));
        }

        // A right answer, a wrong one, a time-out, then right answers to the end
        public static void PlayToTheEnd(GameDriver game, int menuEntry, SUBGAME_TYPE type)
        {
            // Counted before opening, so the final check is relative and the helper can run more
            // than once on one driver.
            int playedBefore = game.Stats(type).roundsPlayed;
            SubGameScreen screen = game.OpenSubGame(menuEntry);
            Assert.NotNull(screen);
            Assert.Equal(type, screen.SubGameType());

            Assert.True(game.StepUntil(() => InPlay(screen), 200, 100));
            Answer(game, true);
            Assert.Equal(1, Value(screen, "numRoundsSuccess"));
            Assert.True(Value(screen, "totalScore") > 0);

            Assert.True(game.StepUntil(() => InPlay(screen), 300, 100));
            Answer(game, false);
            Assert.Equal(1, Value(screen, "numRoundsFailed"));

            Assert.True(game.StepUntil(() => InPlay(screen), 300, 100));
            // Round 3 gets no answer and must be failed by its timer.
            Assert.True(game.StepUntil(() => Value(screen, "numRoundsFailed") == 2, 2000, 100));

            // maxRounds is read on each pass; rounds 4 to the last are answered right, so with
            // rounds 2 and 3 failed, successes end at maxRounds - 2.
            for (int round = 4; round <= Value(screen, "maxRounds"); round++)
            {
                Assert.True(game.StepUntil(() => InPlay(screen), 300, 100));
                Answer(game, true);
            }
            Assert.Equal(Value(screen, "maxRounds") - 2, Value(screen, "numRoundsSuccess"));
            Assert.True(game.StepUntil(() => game.Top is SubGameMenuScreen, 600, 100));
            Assert.Equal(playedBefore + 1, game.Stats(type).roundsPlayed);
            Assert.Equal(Value(screen, "averageScore"), game.Stats(type).lastScore);
        }
    }
}
