/*
 * Stores the player's saved progress as public integer counters and scores, all starting at zero,
 * along with the number of trial games remaining.
 */
namespace BrainJump
{
    public class SaveGameData
    {
        public int roundsPlayed = 0;
        public int gamesNoWrongAnswers = 0;
        public int gamesScoredGreater75Percent = 0;
        public int gamesScoredGreater90Percent = 0;
        public int roundsStarted = 0;
        public int lastScore = 0;
        public int highScore = 0;
        public int totalScore = 0;
        public int averageScore = 0;
        public int totalQuestions = 0;

        public int trialGamesRemaining = 0;

        public SaveGameData() { }
    }
}
