/*
 * Plays each general-knowledge quiz in version 1 through GameDriver. Each case opens the sub-game
 * menu and hands the entry index and the expected type to Quiz.PlayToTheEnd. In half the cases
 * hasTrialGames is false, which puts Guide in full mode before the first frame.
 */
using Xunit;

namespace BrainJump.Tests
{
    public class GeneralKnowledgeTests
    {
        [Theory]
        [InlineData(6, SUBGAME_TYPE.ST_GENERAL_KNOWLEDGE_COUNTRY_CAPITAL, true)]
        [InlineData(7, SUBGAME_TYPE.ST_GENERAL_KNOWLEDGE_BOOKS, false)]
        [InlineData(8, SUBGAME_TYPE.ST_GENERAL_KNOWLEDGE_FILMS, true)]
        [InlineData(9, SUBGAME_TYPE.ST_GENERAL_KNOWLEDGE_MUSIC_SEVENTIES, false)]
        [InlineData(10, SUBGAME_TYPE.ST_GENERAL_KNOWLEDGE_MUSIC_EIGHTIES, false)]
        [InlineData(11, SUBGAME_TYPE.ST_GENERAL_KNOWLEDGE_MUSIC_NINETIES, false)]
        [InlineData(12, SUBGAME_TYPE.ST_GENERAL_KNOWLEDGE_MUSIC_NOUGHTIES, true)]
        public void QuizPlayedToTheEndReturnsToTheMenuWithItsStats(int menuEntry, SUBGAME_TYPE type, bool hasTrialGames)
        {
            using (GameDriver game = new GameDriver(1, hasTrialGames))
            {
                game.OpenSubGameMenu();
                Quiz.PlayToTheEnd(game, menuEntry, type);
            }
        }
    }
}
