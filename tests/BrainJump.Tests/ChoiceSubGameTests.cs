/*
 * Runs each listed choice sub-game through the real game. A GameDriver made with the given version
 * and trial flag goes from the start screen to the sub-game menu, then hands the driver, the entry
 * index and the expected type to Quiz.PlayToTheEnd.
 */
using Xunit;

namespace BrainJump.Tests
{
    // Sub-games answered by choosing one of the shown answers with A, B, Y or X
    public class ChoiceSubGameTests
    {
        [Theory]
        [InlineData(0, 2, SUBGAME_TYPE.ST_SEQUENCES, true)]
        [InlineData(0, 3, SUBGAME_TYPE.ST_MISSING_OPERATOR, true)]
        [InlineData(0, 4, SUBGAME_TYPE.ST_WHATS_THE_PICTURE, false)]
        [InlineData(0, 5, SUBGAME_TYPE.ST_SPELLING, true)]
        [InlineData(0, 9, SUBGAME_TYPE.ST_MEMORY_GAME, false)]
        [InlineData(1, 0, SUBGAME_TYPE.ST_MONEY, true)]
        [InlineData(1, 3, SUBGAME_TYPE.ST_MEMORY_GAME_2, true)]
        [InlineData(1, 4, SUBGAME_TYPE.ST_ODD_ONE_OUT, true)]
        [InlineData(1, 5, SUBGAME_TYPE.ST_IDENTIFY_COUNTRY_FLAG, true)]
        public void PlayedToTheEndReturnsToTheMenuWithItsStats(int version, int menuEntry, SUBGAME_TYPE type, bool hasTrialGames)
        {
            // hasTrialGames becomes the driver's trial flag, so false puts Guide in full mode
            // before the first frame. One entry index names different sub-games in versions 0 and
            // 1: entry 3 is ST_MISSING_OPERATOR in version 0 and ST_MEMORY_GAME_2 in version 1.
            using (GameDriver game = new GameDriver(version, hasTrialGames))
            {
                game.OpenSubGameMenu();
                Quiz.PlayToTheEnd(game, menuEntry, type);
            }
        }
    }
}
