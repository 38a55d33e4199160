/*
 * Runs the shared framework for timed question rounds in the sub-games. LoadContent selects the
 * save record, and Update drives the time bar and the floating score changes. Condition packages
 * registered with ScreenManager.ConditionManager do not call the handlers directly; they write a
 * requested mode into gameModeNew. UpdateGameMode then dispatches that request to OnStartRound,
 * OnEndRoundSuccess, OnEndRoundFailed or OnEndSubgame. Those handlers update the round counters
 * and queue the packages for the next step. Derived screens override the virtual hooks
 * (StartingScore, SubGameType, HelpMessage and the round handlers) and draw on the shared word
 * table and the number-word and arithmetic helpers.
 */
using System;
using System.Collections.Generic;

using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Graphics;

using Core;
using EasyStorage;
using System.Diagnostics;



namespace BrainJump
{
    /// <summary>
    /// Base screen for the sub-games: runs the timed rounds, the scoring,
    /// the help string and the shared word and arithmetic question data.
    /// </summary>
    internal class SubGameScreen : BrainJumpGameScreen
    {

        /// <summary>
        /// A floating score delta label. It drifts right from its start position and then fades
        /// out. UpdateScoreChanges advances it and DrawScoreChanges draws it.
        /// </summary>
        private class ScoreChange
        {
            public string str;
            public Vector2 position;
            public Color color;
            /// <summary>
            /// Horizontal drift in pixels, added to position.X when drawn; it grows by 0.025 per
            /// elapsed millisecond.
            /// </summary>
            public float x_offset;
            /// <summary>
            /// Opacity multiplier applied to color; it starts at 1 and the label is dropped once
            /// this reaches 0 or below.
            /// </summary>
            public float alpha;

            public ScoreChange(string _str, Vector2 _position, Color _color)
            {
                str = _str;
                position = _position;
                color = _color;
                x_offset = 0;
                alpha = 1.0f;
            }
        }
        /// <summary>
        /// Live score labels. Entries are added by AddScoreChange, removed after fading in
        /// UpdateScoreChanges, and all cleared in UnloadContent.
        /// </summary>
        private List<ScoreChange> scoreChangeList = new List<ScoreChange>();

        /// <summary>
        /// Milliseconds between the end of a round and the automatic start of the next one. It is
        /// also the default exit delay returned by RoundOverDelayInMs.
        /// </summary>
        protected const int roundOverDelayInMs = 3000;

        /// <summary>
        /// Time bar placement and size as fractions of the screen. For example, at 1280x720
        /// CreateTimeBar builds a rectangle at (256, 54) that is 768 wide and 36 tall.
        /// </summary>
        private const float timeBarX = 0.2f;
        private const float timeBarY = 0.075f;
        private const float timeBarWidth = 0.6f;
        private const float timeBarHeight = 0.05f;
        protected const int MAX_STR_LEN_WORD_CHOICE = 18;
        protected const int MAX_STR_LEN_SONG_CHOICE = 25;
        protected const int MAX_STR_LEN_QUESTION = 35;

        /// <summary>
        /// One entry of the word-to-number table searched linearly by numberFromString and
        /// stringFromNumber.
        /// </summary>
        private class NumberWordLookup
        {
            public string str;
            public int val;

            public NumberWordLookup(string _str, int _val)
            {
                str = _str;
                val = _val;
            }
        }
        /// <summary>
        /// Filled by initNumberFromString each time SceneLoadContent runs.
        /// </summary>
        private List<NumberWordLookup> numberWordLookup = new List<NumberWordLookup>();

        /// <summary>
        /// gameMode is the current mode. gameModeNew is the mode that condition actions request.
        /// UpdateGameMode compares the two, runs the matching handler and then copies gameMode back
        /// into gameModeNew.
        /// </summary>
        public GameModeWrapper gameMode = new GameModeWrapper();
        public GameModeWrapper gameModeNew = new GameModeWrapper();
        /// <summary>
        /// These values are held in wrapper objects so that condition packages built now can read
        /// or assign them later. For example, the help-string packages set acceptDPad back to 1.
        /// </summary>
        protected IntWrapper selectedEntry = new IntWrapper();
        protected IntWrapper numRoundsSuccess = new IntWrapper();
        protected IntWrapper numRoundsFailed = new IntWrapper();
        protected IntWrapper roundScore = new IntWrapper();
        protected IntWrapper roundHighScore = new IntWrapper();
        protected IntWrapper totalScore = new IntWrapper();
        protected IntWrapper averageScore = new IntWrapper();
        /// <summary>
        /// Counts down once per OnStartRound from maxRounds. Zero means the last round has been
        /// started.
        /// </summary>
        protected IntWrapper roundsLeftToPlay = new IntWrapper();
        protected IntWrapper roundsPlayed = new IntWrapper();
        protected IntWrapper maxRounds = new IntWrapper();
        /// <summary>
        /// Flag: 0 until any round fails, then 1 for the rest of the sub-game. It feeds
        /// gamesNoWrongAnswers in updateSubGameScore.
        /// </summary>
        protected IntWrapper anyWrongAnswers = new IntWrapper();
        /// <summary>
        /// Flag: 1 lets the player move the selection and makes spriteSelection visible in Update;
        /// 0 hides it. It is 0 while the help string shows and between rounds.
        /// </summary>
        protected IntWrapper acceptDPad = new IntWrapper();

        /// <summary>
        /// Persistent statistics for the current difficulty and sub-game type, picked in
        /// SceneLoadContent.
        /// </summary>
        protected SaveGameData saveGameData;

        protected SpriteSelection spriteSelection;

        /// <summary>
        /// Created lazily by OnStartRound. While it is null, DrawTimeBarScore draws nothing and
        /// UpdateTimeBar does not count down.
        /// </summary>
        protected TimeBar timeBar;

        /// <summary>
        /// A non-empty value shows the help text and pauses the round timer. Update registers
        /// packages that clear it after 10 seconds or on an A press, and OnEndRound clears it as
        /// well.
        /// </summary>
        protected StringWrapper helpString = new StringWrapper();
        protected Vector2 helpStringSize;

        protected Vector2 ScorechangeStringSize;

        /// <summary>
        /// Ensures the help-removal packages are registered on the first Update only, whether or
        /// not a help string was set.
        /// </summary>
        bool haveCreatedRemoveHelpStringCondition = false;

        /// <summary>
        /// Starts at -1 so that no answer index matches it before the first round.
        /// </summary>
        protected int previousRoundAnswerIndex;
        protected List<int> wordIndicesSelected = new List<int>();

        /// <summary>
        /// Lets a derived screen pause the round countdown without changing gameMode.
        /// </summary>
        protected bool updateTime = true;

        /// <summary>
        /// Word table indexed as [set, entry, column]. Set 0 is used on easy and set 1 on hard;
        /// medium picks either via selectWordChoiceSet. Each set declares 85 entries. Columns 0 to
        /// 2 are the correct spelling followed by two misspellings, and column 3 is a hint.
        /// </summary>
        protected string[,,] wordChoices;

        /// <summary>
        /// All button-to-sprite packages from createXboxControllerSpriteCondition share this name.
        /// </summary>
        protected const string XBoxControllerButtonConditionName = "xbox XABY controller condition";

        /// <summary>
        /// Fills the word table, zeroes the counters and sets the round count from the current
        /// difficulty. Save data is not touched here; it is selected in LoadContent.
        /// </summary>
        public SubGameScreen()
        {
            // Set up word arrays
            wordChoices = new string[2, 85, 4] {{{"dog", "dogg", "dohg", "a kind of pet"}, 
                                    {"cat", "kat", "catt", "a kind of pet"},
                                    {"bird", "boird", "berd", "flies in the sky"},
									{"mouse", "mowse", "mousss", "A small animal"},
                                    {"house", "howse", "houss", "what you live in"},
                                    {"ankle", "ankel", "ancel", "part of your leg"},
                                    {"ear", "eer", "eahr", "you hear with it"},
                                    {"eye", "eyye", "eya", "you see with it"},
                                    {"nose", "nowse", "noze", "you smell with it"},
                                    {"mouth", "mowth", "moufe", "you eat with it"},
                                    {"car", "kar", "carr", "you drive it"},
                                    {"boat", "bowt", "boate", "you sail on it"},
                                    {"plane", "plaen", "playn", "you fly in it"},
                                    {"train", "trayne", "trrain", "you travel on it"}, 
                                    {"sledge", "sleje", "sledg", "fun in the snow"},
                                    {"bat", "batt", "baht", "blind as a ?"},
                                    {"snake", "snacke", "snace", "a long thin animal"}, 
                                    {"bear", "baer", "bayr", "a fierce animal"},
                                    {"fish", "fihs", "fesh", "lives in the water"},
                                    {"horse", "hors", "horsse", "you can ride this"},
                                    {"tree", "treeh", "teree", "leaves grow on it"},
                                    {"flower", "flowur", "flowar", "grows in the ground"},
                                    {"plant", "plahnt", "plantt", "grows in the ground"},
                                    {"river", "riveh", "rivar", "carries water to the sea"},
                                    {"sky", "skiy", "skie", "has clouds in it"}, 
                                    {"circle", "cirkle", "sircle", "a shape"},
                                    {"cube", "kube", "cubeh", "a shape"},
                                    {"square", "skware", "sqare", "a shape"},
                                    {"sphere", "speah", "sphea", "a shape"},
                                    {"rhombus", "rhombuss", "rhambus", "a shape"},
                                    {"red", "redd", "rehd", "a color"},
                                    {"white", "whyte", "whitte", "a color"},
                                    {"green", "grene", "gren", "a color"},
                                    {"black", "blak", "blacke", "a color"},
                                    {"blue", "bloo", "blueu", "a color"},
                                    {"Greece", "Grece", "Greese", "a country"},
                                    {"Spain", "Spayne", "Spaine", "a country"},
                                    {"France", "Franse", "Frahnce", "a country"},
                                    {"England", "Ingland", "Engeland", "a country"},
                                    {"Italy", "Eetaly", "Ittaly", "a country"},
                                    {"golf", "golff", "gohlf", "a sport"},
                                    {"running", "runing", "runinng", "a sport"},
                                    {"cycling", "cykling", "cycleng", "a sport"},
                                    {"riding", "ryding", "rideng", "a sport"},
                                    {"slalom", "slalerm", "slahlom", "a sport"},
									{"tea", "teee", "teah", "a drink"},
                                    {"cake", "kake", "cayk", "food"},
                                    {"juice", "jooce", "juise", "a drink"},
                                    {"bread", "brehd", "breade", "food"},
                                    {"apple", "aple", "appal", "a fruit"},
                                    {"fruit", "froot", "fruite", "food"},
                                    {"sweets", "swetes", "sweetes", "food"},
                                    {"candy", "kandy", "candee", "food"},
                                    {"cream", "creem", "kream", "food"},
                                    {"pear", "pare", "pearr", "fruit"},
                                    {"mole", "mohl", "molle", "an animal"},
                                    {"eagle", "eegle", "eagel", "an animal"},
                                    {"whale", "wale", "whalle", "an animal"},
                                    {"puma", "pooma", "pumah", "an animal"},
                                    {"parrot", "parot", "parrott", "an animal"},
                                    {"Egypt", "Egeept", "Egipt", "a country"},
                                    {"Holland", "Holand", "Hollund", "a country"},
                                    {"Canada", "Cannada", "Canadda", "a country"},
                                    {"Mexico", "Mexxico", "Mexicco", "a country"},
                                    {"Brazil", "Brazel", "Brazzil", "a country"},
								    {"toy", "toyy", "toye", "a plaything"},
                                    {"rattle", "ratle", "rattel", "a plaything"},
                                    {"bottle", "botle", "bottel", "you drink from it"},
                                    {"pram", "pramm", "prahm", "for a baby"},
                                    {"milk", "milc", "millk", "a drink"},
                                    {"mars", "marrs", "marz", "a planet"},
                                    {"venus", "veenus", "venuse", "a planet"},
                                    {"earth", "errth", "earthe", "a planet"},
                                    {"pluto", "plooto", "plutoh", "a planet"},  
                                    {"vulcan", "voolcan", "vulkan", "a planet"},
                                    {"star", "starr", "sthar", "astronomy"},
                                    {"comet", "comett", "komet", "astronomy"},
                                    {"moon", "moone", "mune", "astronomy"},
                                    {"sun", "sunn", "suhn", "astronomy"},
                                    {"rocket", "rokket", "rockete", "space vehicle"},
                                    {"happy", "happey", "hapy", "an emotion"},
                                    {"sad", "sadd", "sahd", "an emotion"},
                                    {"glum", "glumm", "gllum", "an emotion"}, 
                                    {"tired", "tyred", "tirede", "an emotion"},
                                    {"upset", "uppset", "upsett", "an emotion"}},
                                {{"rabbit", "rabit", "rabitt", "an animal"},
                                    {"llama", "lama", "llamah", "an animal"},
                                    {"whale", "wale", "whalle", "an animal"},
                                    {"spider", "spyder", "spidor", "an animal"},
                                    {"gazelle", "gazzele", "gazzelle", "an animal"},
                                    {"elbow", "ellbo", "elbo", "part of the body"},
                                    {"chest", "chessed", "chesd", "part of the body"},
                                    {"knee", "nkee", "kneeh", "part of the body"},
                                    {"forearm", "fourarm", "forerarm", "part of the body"},
                                    {"spine", "spyne", "sphine", "part of the body"},
                                    {"bicycle", "bycycle", "bicykle", "form of transport"},
                                    {"balloon", "baloon", "balloone", "form of transport"},
                                    {"rocket", "roket", "rockete", "form of transport"},
                                    {"ship", "shipp", "shipe", "form of transport"},
                                    {"sleigh", "sley", "sleih", "form of transport"},
                                    {"raccoon", "racoon", "rackoon", "an animal"},
                                    {"puppy", "puppee", "pupy", "an animal"},
									{"badger", "bagder", "bagdr", "an animal"},
                                    {"aardvark", "ardvark", "aardvahk", "an animal"},
                                    {"octopus", "octopuss", "octapus", "an animal"},
                                    {"meadow", "medow", "meadoh","geography"},
                                    {"desert", "desertt", "desart", "geography"},
                                    {"oasis", "oasus", "oaysis", "geography"},
                                    {"lake", "layk", "lacke", "geography"},
                                    {"ocean", "oshean", "oceane", "geography"},
                                    {"triangle", "triengle", "tryangle", "a shape"},
                                    {"hexagon", "hecksagon", "hexagun", "a shape"},
                                    {"pentagon", "pentygon", "pentagan", "a shape"},
                                    {"oblong", "oblonge", "oblang", "a shape"},
                                    {"polygon", "pollygon", "polygun", "a shape"},
                                    {"magenta", "majenta", "megenta", "a color"},
                                    {"orange", "oringe", "oranje", "a color"},
                                    {"yellow", "yello", "yelow", "a color"},
                                    {"brown", "browwn", "browen", "a color"},
                                    {"pink", "pinke", "pinc", "a color"},
                                    {"Russia", "Rusia", "Russiah", "a country"},
                                    {"Thailand", "Tieland", "Thiland", "a country"},
                                    {"China", "Chyna", "Chinah", "a country"},
                                    {"Portugal", "Portigal", "Portugil", "a country"},
                                    {"India", "Indya", "Eendia", "a country"},
                                    {"tennis", "tenis", "tenise", "a sport"},
                                    {"football", "futball", "footbal", "a sport"},
                                    {"rugby", "rubgee", "rugbey", "a sport"},
                                    {"diving", "dyving", "divving", "a sport"},
                                    {"squash", "sqwash", "sqashe", "a sport"},
									{"coffee", "cofee", "caffee", "a drink"},
                                    {"pizza", "peeza", "piza", "food"},
                                    {"burger", "berger", "bergor", "food"},
                                    {"sausage", "sosage", "saussage", "food"},
                                    {"lemonade", "lemanade", "lemonayd", "a drink"},
                                    {"steak", "stayk", "steake", "food"},
                                    {"fries", "frys", "fhries", "food"},
                                    {"potato", "potatoe", "potatoh", "food"},
                                    {"spinach", "spinerch", "spinache", "food"},
                                    {"beans", "beanz", "beens", "food"},
                                    {"sparrow", "sparow", "spparrow", "an animal"},
                                    {"kestrel", "kestral", "kestril", "an animal"},
                                    {"monkey", "mankey", "monkee", "an animal"},
                                    {"panther", "panthere", "panthur", "an animal"},
                                    {"rhino", "rhinoh", "rhyno", "an animal"},
                                    {"Ukraine", "Ukrayne", "Ukrain", "a country"},
                                    {"Ghana", "Gana", "Ghanah", "a country"},
                                    {"Israel", "Israil", "Israle", "a country"},
                                    {"Ecuador", "Ekudor", "Ecuadore", "a country"},
                                    {"Scotland", "Skotland", "Scotlend", "a country"},
                                    {"pullover", "pulover", "pullever", "clothing"},
                                    {"jacket", "jackit", "jaket", "clothing"},
                                    {"trousers", "trowsers", "trosers", "clothing"},
                                    {"shoes", "shoos", "sheose", "clothing"},
                                    {"helmet", "helmete", "hellmet", "clothing"},
                                    {"jupiter", "joopiter", "jupitar", "a planet"},
                                    {"uranus", "urahnus", "uraynes", "a planet"},
                                    {"mercury", "merkury", "mehrcury", "a planet"},
                                    {"neptune", "neptoon", "neptun", "a planet"},
                                    {"saturn", "sahrtun", "sartun", "a planet"},
									{"galaxy", "gallaxy", "galaxee", "astronomy"},
                                    {"universe", "univarse", "yoonivers", "astronomy"},
                                    {"asteroid", "asteroide", "asteroyd", "astronomy"},
                                    {"meteor", "meteror", "meeteor", "astronomy"},
                                    {"cosmos", "kosmos", "cossmos", "astronomy"},
                                    {"miserable", "miserabel", "misserable", "an emotion"},
                                    {"fraught", "frort", "fraughet", "an emotion"},
                                    {"ecstatic", "ekstatic", "eccstaticc", "an emotion"}, 
                                    {"bored", "borde", "borred", "an emotion"},
                                    {"excited", "exsited", "exxcited", "an emotion"}} };

            TransitionOnTime = TimeSpan.FromSeconds(1.5);
            TransitionOffTime = TimeSpan.FromSeconds(0.5);

            numRoundsSuccess.value = 0;
            numRoundsFailed.value = 0;
            roundScore.value = 0;
            totalScore.value = 0;
            averageScore.value = 0;
            roundsPlayed.value = 0;

            // GM_INVALID means no round is running until a derived screen requests a mode.
            gameMode.value = GAME_MODE.GM_INVALID;

            // maxRounds is 10 times one more than the difficulty's integer value. For example, a
            // difficulty casting to 1 gives 20 rounds. roundsLeftToPlay starts equal to maxRounds.
            roundsLeftToPlay.value = maxRounds.value = 10 * (1 + (int)OptionsMenuScreen.currentDifficulty);
            // The field starts non-null and empty; createHelpString may replace it with the help
            // message in LoadContent.
            helpString.assignment_equals(new StringWrapper(""));

            previousRoundAnswerIndex = -1;
        }

        /// <summary>
        /// Direction argument for canGridMove; MAX is a count sentinel and canGridMove treats it as
        /// allowed.
        /// </summary>
        protected enum GRID_MOVE_DIRECTION
        {
            LEFT,
            RIGHT,
            UP,
            DOWN,

            MAX
        }

        /// <summary>
        /// Reports whether a selection can step one cell in dir on a row-major grid whose cells are
        /// numbered from start. It returns false at the matching edge and true otherwise. For
        /// example, with start=10, rows=2 and columns=3, position 13 becomes cell 3. Cell 3 is the
        /// left edge of row 1, so LEFT returns false.
        /// </summary>
        protected bool canGridMove(GRID_MOVE_DIRECTION dir, int position, int start, int rows, int columns)
        {
            // Converts to a zero-based cell index; a position below start trips the debug assert.
            position -= start;

            System.Diagnostics.Debug.Assert(position >= 0, "position >= 0");

            switch (dir)
            {
                case GRID_MOVE_DIRECTION.LEFT:
                    // The first column holds cells 0, columns, 2*columns and so on. The loop runs
                    // to rows inclusive, so it also checks one multiple past the grid.
                    for (int i = 0; i <= rows; ++i)
                    {
                        if (position == (columns * i))
                        {
                            return false;
                        }
                    }
                    break;

                case GRID_MOVE_DIRECTION.RIGHT:
                    // The last column holds cells columns-1, 2*columns-1 and so on. For example,
                    // with columns=3 those are 2 and 5; i=0 tests -1, which never matches.
                    for (int i = 0; i <= rows; ++i)
                    {
                        if (position == (columns * i) - 1)
                        {
                            return false;
                        }
                    }
                    break;

                case GRID_MOVE_DIRECTION.UP:
                    // The top row is cells 0 to columns-1.
                    if (position < columns)
                    {
                        return false;
                    }
                    break;

                case GRID_MOVE_DIRECTION.DOWN:
                    // The bottom row starts at columns*(rows-1). For example, with rows=2 and
                    // columns=3, cells 3 and above cannot move down.
                    if (position >= ((columns * rows) - columns))
                    {
                        return false;
                    }
                    break;

                default:
                    break;
            }

            return true;
        }

        /// <summary>
        /// Maps difficulty to the first index of wordChoices. Unlisted values fall back to the easy
        /// set.
        /// </summary>
        protected int selectWordChoiceSet()
        {
            switch (OptionsMenuScreen.currentDifficulty)
            {
                case DIFFICULTY.D_EASY:
                    return 0;

                case DIFFICULTY.D_MEDIUM:
                    // Next(2) yields 0 or 1, so medium mixes the easy and hard word sets from call
                    // to call.
                    return ScreenManager.Rand.Next(2);

                case DIFFICULTY.D_HARD:
                    return 1;

                default:
                    return 0;
            }
        }

        private void SceneLoadContent()
        {
            // Indexed by difficulty, then by SubGameType(), so each sub-game and difficulty pair
            // keeps its own statistics.
            saveGameData = ScreenManager.saveGameData[(int)OptionsMenuScreen.currentDifficulty][(int)SubGameType()];
            // Appends the thirteen word entries. Lookups return the first match, so entries
            // appended by a later load do not change results.
            initNumberFromString();
        }

        /// <summary>
        /// Clears the sprites and conditions left by the previous screen before this sub-game
        /// builds its own, then prepares the help string and counters. createHelpString must run
        /// before roundsStarted is incremented, because it shows help only while that count is 0.
        /// </summary>
        public override void LoadContent()
        {
            base.LoadContent();
            ScreenManager.SpriteManager.Clear();
            ScreenManager.ConditionManager.Clear();

            SceneLoadContent();

            // Stops the loading time from arriving as one large elapsed step in the first Update,
            // which would otherwise be subtracted from roundScore.
            ScreenManager.Game.ResetElapsedTime();

            selectedEntry.value = 0;
            acceptDPad.value = 1;

            ScreenManager.SpriteBackgroundTimeToChange = true;

            createHelpString();

            saveGameData.roundsStarted++;

            anyWrongAnswers.value = 0;

            // decrement games remaining if want to make more trials per game available
            saveGameData.trialGamesRemaining--;
        }

        /// <summary>
        /// Shows HelpMessage() only when this sub-game's save record has never started a round. Its
        /// size is measured once so DrawHelpString can centre it.
        /// </summary>
        private void createHelpString()
        {
            if (0 == saveGameData.roundsStarted)
            {
                helpString.assignment_equals(new StringWrapper(HelpMessage()));
                helpStringSize = ScreenManager.MenuFont.MeasureString(helpString.value);
            }
        }

        /// <summary>
        /// Merges this sub-game's results into the save record; OnEndSubgame calls it only after
        /// every round has been started. Scores of 75 or more play a cue. Outside trial mode they
        /// also bump the matching percentage counters and post a message, with the 90 tier
        /// replacing the 75 message.
        /// </summary>
        private void updateSubGameScore()
        {
            saveGameData.roundsPlayed++;
            saveGameData.totalScore += totalScore.value;
            saveGameData.lastScore = averageScore.value;
            if (averageScore.value > saveGameData.highScore)
            {
                saveGameData.highScore = averageScore.value;
            }

            if (averageScore.value >= 75)
            {
                if (!Purchase.IsTrialMode())
                {
                    string infoString = "Well done, you scored over 75%!";
                    saveGameData.gamesScoredGreater75Percent++;
                    if (averageScore.value >= 90)
                    {
                        saveGameData.gamesScoredGreater90Percent++;
                        infoString = "Well done, you scored over 90%!";
                    }
                    ScreenManager.CreateSubGameMenuScreenInfoString(infoString);
                }
                ScreenManager.AudioManager.PlayCue("correct_sound_2");

            }

            // saveGameData.totalScore sums round percentages over all sessions, so dividing by
            // rounds per session and then by sessions gives a per-round mean. For example, 1600
            // over two 10-round sessions gives 1600/10/2 = 80.
            saveGameData.averageScore = (saveGameData.totalScore / maxRounds.value) / saveGameData.roundsPlayed;
            saveGameData.totalQuestions += maxRounds.value;

            float factor = 0.0f;
            if (saveGameData.totalQuestions < 100)
            {
                factor = 100.0f / (float)(saveGameData.totalQuestions);
            }
            else
            {
                factor = (float)(saveGameData.totalQuestions) / 100.0f;
            }
            // Mental health badge for the number of correct answers.
            if (anyWrongAnswers.value == 0)
            {
                saveGameData.gamesNoWrongAnswers++;
            }
        }

        /// <summary>
        /// Removes the floating labels and takes the selection sprite out of the sprite manager, so
        /// a later CreateSelectionSprite builds a fresh one.
        /// </summary>
        public override void UnloadContent()
        {
            base.UnloadContent();
            scoreChangeList.Clear();
            if (spriteSelection != null)
            {
                ScreenManager.SpriteManager.Remove(spriteSelection);
                spriteSelection = null;
            }
        }

        /// <summary>
        /// The fraction of the starting score still left this round. For example, a start of 10000
        /// with roundScore 2500 gives 0.25.
        /// </summary>
        private float ScoreMultiplier()
        {
            return (1.0f / StartingScoreWithDifficulty()) * roundScore.value;
        }

        /// <summary>
        /// roundScore counts down by elapsed milliseconds, but only during play, once the help
        /// string is gone and while updateTime is set. On reaching 0 it is clamped, and the "time
        /// expired" package from createRoundScoreZeroConditionPackage can then fire.
        /// </summary>
        private void UpdateTimeBar(GameModelTime gameModelTime)
        {
            if ((timeBar != null) && (helpString.value.Length == 0) && updateTime && (gameMode.value == GAME_MODE.GM_IN_PLAY))
            {
                roundScore.value -= gameModelTime.ElapsedGameTimeInMilliseconds;
                if (roundScore.value < 0)
                {
                    // The bar is not updated on the clamping frame and keeps its last drawn
                    // fraction.
                    roundScore.value = 0;
                }
                else
                {
                    timeBar.Update(ScoreMultiplier());
                }
            }
        }

        /// <summary>
        /// Runs a handler only when a condition action has requested a different mode. Handlers set
        /// gameMode themselves (OnStartRound sets GM_IN_PLAY, for example). Copying gameMode back
        /// into gameModeNew afterwards makes the request fire once. Requests whose case has no
        /// handler are discarded by that copy.
        /// </summary>
        public override void UpdateGameMode()
        {
            if (gameModeNew.value != gameMode.value)
            {
                switch (gameModeNew.value)
                {
                    case GAME_MODE.GM_INTRO:
                        break;

                    case GAME_MODE.GM_IN_PLAY:
                        break;

                    case GAME_MODE.GM_GAME_OVER:
                        break;

                    case GAME_MODE.GM_INVALID:
                        break;

                    case GAME_MODE.GM_ROUND_FAILED:
                        OnEndRoundFailed();
                        break;

                    case GAME_MODE.GM_ROUND_SUCCESS:
                        OnEndRoundSuccess();
                        break;

                    case GAME_MODE.GM_START_ROUND:
                        OnStartRound();
                        break;

                    case GAME_MODE.GM_FIRST_TIME_INIT:
                        OnFirstTimeInit();
                        break;

                    case GAME_MODE.GM_END_SUBGAME:
                        OnEndSubgame();
                        break;

                    default:
                        break;
                }
                gameModeNew.value = gameMode.value;
            }
        }

        /// <summary>
        /// Queues a floating delta label at a fixed point near the score text, unless the change is
        /// zero or the screen opts out through ShowScoreChange.
        /// </summary>
        private void AddScoreChange(int val)
        {
            if ((val != 0) && ShowScoreChange())
            {
                // Negative values already carry a minus sign from ToString, so only positive ones
                // get "+".
                string sign = ( val <= 0 ) ? "" : "+";
                Color color = (val > 0) ? Color.Green : ((val < 0) ? Color.Red : Color.Black);

                scoreChangeList.Add(new ScoreChange(sign + val.ToString(), new Vector2(ScreenHelper.screenWidth * 0.81f, ScreenHelper.screenHeight * 0.151f), color));
            }
        }

        /// <summary>
        /// For each label, drifts it 0.025 pixels per millisecond. Once it has moved past 25 pixels
        /// (about one second), it fades by 0.001 per millisecond and is removed about a second
        /// later. Removal is collected first because the list cannot change while foreach walks it.
        /// </summary>
        private void UpdateScoreChanges(GameModelTime gameModelTime)
        {
            List<ScoreChange> removeItems = new List<ScoreChange>();
            foreach (ScoreChange scoreChange in scoreChangeList)
            {
                scoreChange.x_offset += gameModelTime.ElapsedGameTimeInMilliseconds * 0.025f;
                if (scoreChange.x_offset > 25)
                {
                    float fadeout = 0.001f * gameModelTime.ElapsedGameTimeInMilliseconds;
                    scoreChange.alpha -= fadeout;
                    if (scoreChange.alpha <= 0)
                    {
                        removeItems.Add(scoreChange);
                    }
                }
            }
            foreach (ScoreChange scoreChange in removeItems)
            {
                scoreChangeList.Remove(scoreChange);
            }
        }

        /// <summary>
        /// Draws each label with its origin at its centre, so position marks the middle of the
        /// text.
        /// </summary>
        private void DrawScoreChanges(SpriteBatch spriteBatch)
        {
            foreach (ScoreChange item in scoreChangeList)
            {
                ScorechangeStringSize = ScreenManager.SmallFont.MeasureString(item.str);
                spriteBatch.DrawString(ScreenManager.SmallFont, item.str, new Vector2(item.position.X + (int)item.x_offset, item.position.Y), item.color * item.alpha, 0.0f, new Vector2(ScorechangeStringSize.X / 2, ScorechangeStringSize.Y / 2), 1.0f, SpriteEffects.None, 0.0f);
            }
        }

        /// <summary>
        /// Registers the help-removal packages on the first call, then, while active, sets the
        /// controller hint sprites and advances the labels and timer. Finally it keeps the
        /// selection sprite's visibility in step with acceptDPad.
        /// </summary>
        public override void Update(GameModelTime gameModelTime, bool otherScreenHasFocus, bool coveredByOtherScreen)
        {
            base.Update(gameModelTime, otherScreenHasFocus, coveredByOtherScreen);

            if (!haveCreatedRemoveHelpStringCondition)
            {
                if (helpString.value != "")
                {
                    // Blocks selection while help is on screen. Either package below restores it.
                    acceptDPad.value = 0;

                    // Clears the help after 10000 ms; the package deletes itself once it runs.
                    ConditionPackage delayUntilRemovePackage = new ConditionPackage("delay until remove help string");
                    delayUntilRemovePackage.conditionsContainer.conditions.Add(new ConditionTimeDelay("delay finished?", 10000));
                    delayUntilRemovePackage.actionsContainer.actions.Add(new ActionAssignmentEquals(helpString, new StringWrapper("")));
                    delayUntilRemovePackage.actionsContainer.actions.Add(new ActionAssignmentEquals(acceptDPad, new IntWrapper(1)));
                    delayUntilRemovePackage.actionsContainer.actions.Add(new ActionDeleteOnExecute());
                    ScreenManager.ConditionManager.Add(delayUntilRemovePackage);

                    // Clears the help as soon as A is down, for players who read it faster.
                    ConditionPackage removeOnButtonPressPackage = new ConditionPackage("click past help string");
                    removeOnButtonPressPackage.conditionsContainer.conditions.Add(new TypeWrapperOr("SELECT_A?", ScreenManager.InputState.CurrentUIState(), Helper.NewBitArrayWrapper((int)XBOX_CONTROLLER_BUTTON.XBOX_MAX, (int)XBOX_CONTROLLER_BUTTON.XBOX_A)));
                    removeOnButtonPressPackage.actionsContainer.actions.Add(new ActionAssignmentEquals(helpString, new StringWrapper("")));
                    removeOnButtonPressPackage.actionsContainer.actions.Add(new ActionAssignmentEquals(acceptDPad, new IntWrapper(1)));
                    removeOnButtonPressPackage.actionsContainer.actions.Add(new ActionDeleteOnExecute());
                    ScreenManager.ConditionManager.Add(removeOnButtonPressPackage);
                }
                haveCreatedRemoveHelpStringCondition = true;
            }

            if (IsActive)
            {
                ScreenManager.startSpriteXBoxControl.alphaTarget.value = 0.0f;
                ScreenManager.selectSpriteXBoxControl.alphaTarget.value = 0.0f;
                ScreenManager.backSpriteXBoxControl.alphaTarget.value = 0.0f;
                // Shows only the menu control hint during a sub-game and fades the start, select
                // and back hints.
                ScreenManager.menuSpriteXBoxControl.alphaTarget.value = 1.0f;
                UpdateScoreChanges(gameModelTime);
                UpdateTimeBar(gameModelTime);
            }

            if (spriteSelection != null)
            {
                if (acceptDPad.value == 0)
                {
                    Helper.SetSpriteStateInvisible(spriteSelection.spriteState);
                }
                else
                {
                    Helper.SetSpriteStateVisible(spriteSelection.spriteState);
                }
            }
        }

        public override void HandleInput(InputState input)
        {
            if (input == null)
                throw new ArgumentNullException("input");

            // Look up inputs for the active player profile.
            int playerIndex = (int)ControllingPlayer.Value;

            KeyboardState keyboardState = input.CurrentKeyboardStates[playerIndex];
            GamePadState gamePadState = input.CurrentGamePadStates[playerIndex];

            // The game pauses either if the user presses the pause button, or if
            // they unplug the active gamepad. This requires us to keep track of
            // whether a gamepad was ever plugged in, because we don't want to pause
            // on PC if they are playing with a keyboard and have no gamepad at all!
            bool gamePadDisconnected = !gamePadState.IsConnected &&
                                       input.GamePadWasConnected[playerIndex];

            if (input.IsPauseGame(ControllingPlayer) || gamePadDisconnected)
            {
                ScreenManager.AddScreen(new PauseMenuScreen(this), ControllingPlayer);
            }
        }

        private void DrawHelpString(SpriteBatch screenSpriteBatch)
        {
            if (helpString.value != "")
            {
                screenSpriteBatch.DrawString(ScreenManager.MenuFont, helpString.value_as_string(), helpStringPosition(), Color.White, 0.0f, new Vector2(helpStringSize.X / 2, helpStringSize.Y / 2), 1.0f, SpriteEffects.None, 0.0f);
            }
        }

        /// <summary>
        /// Draws the time bar text, then the help string, then the floating labels in one sprite
        /// batch, so later items are drawn over earlier ones.
        /// </summary>
        public override void Draw(GameModelTime gameModelTime)
        {
            SpriteBatch spriteBatch = ScreenManager.SpriteBatch;
            spriteBatch.Begin();

            DrawTimeBarScore(spriteBatch);
            DrawHelpString(spriteBatch);
            DrawScoreChanges(spriteBatch);

            spriteBatch.End();
        }

        // derived classes need to call this function first if they override it
        protected virtual void OnStartRound()
        {
            // The bar is created on the first round and reused afterwards.
            if (timeBar == null)
            {
                CreateTimeBar();
            }
            // Deletes the packages left from the previous round by name. Otherwise the automatic
            // 3000 ms timer or a button package that lost the race could request another round
            // start.
            ScreenManager.ConditionManager.Delete("sprite selected success");
            ScreenManager.ConditionManager.Delete("sprite selected failure");
            ScreenManager.ConditionManager.Delete("time expired");
            ScreenManager.ConditionManager.Delete("Delay until start round");
            ScreenManager.ConditionManager.Delete("DelayUntilUserCanChooseToStartRound");

            // Decrements before play, so on the first round of 10 the counter reads 9 and the
            // display shows "Question: 1 of 10".
            roundsLeftToPlay.value--;

            // The countdown begins at the full starting score, which gives a 100% score and a full
            // bar.
            roundScore.value = StartingScoreWithDifficulty();
            acceptDPad.value = 1;
            gameMode.value = GAME_MODE.GM_IN_PLAY;
        }

        /// <summary>
        /// Statistics are saved only when no rounds remain; leaving with rounds still to play
        /// records nothing. Sprites fade out in either case, and gameMode returns to GM_INVALID.
        /// </summary>
        protected virtual void OnEndSubgame()
        {
            if (roundsLeftToPlay.value == 0)
            {
                updateSubGameScore();
                ScreenManager.timeToSave = true;
            }
            ScreenManager.SpritesFadeOutAndRemove();
            gameMode.value = GAME_MODE.GM_INVALID;
        }

        /// <summary>
        /// Called by both round-end handlers after they set gameMode. If rounds remain, the next
        /// round is queued. It starts automatically after roundOverDelayInMs, or after 500 ms once
        /// any of B, Y, A or X is pressed; the first package to request GM_START_ROUND wins.
        /// Otherwise the exit package is queued. The running average is then recomputed and its
        /// change shown as a floating label.
        /// </summary>
        protected virtual void OnEndRound()
        {
            if (roundsLeftToPlay.value > 0)
            {
                ScreenManager.ConditionManager.Add(createDelayUntilStartRoundConditionPackage(roundOverDelayInMs));
                ScreenManager.ConditionManager.Add(createDelayUntilUserCanChooseToStartRoundConditionPackage(500, XBOX_CONTROLLER_BUTTON.XBOX_B));
                ScreenManager.ConditionManager.Add(createDelayUntilUserCanChooseToStartRoundConditionPackage(500, XBOX_CONTROLLER_BUTTON.XBOX_Y));
                ScreenManager.ConditionManager.Add(createDelayUntilUserCanChooseToStartRoundConditionPackage(500, XBOX_CONTROLLER_BUTTON.XBOX_A));
                ScreenManager.ConditionManager.Add(createDelayUntilUserCanChooseToStartRoundConditionPackage(500, XBOX_CONTROLLER_BUTTON.XBOX_X));
            }
            else
            {
                // Uses the overridable delay, unlike the fixed constant used above.
                ScreenManager.ConditionManager.Add(createDelayUntilExitScreen(RoundOverDelayInMs( )));
            }

            acceptDPad.value = 0;
            roundsPlayed.value++;

            int oldAverageScore = averageScore.value;
            // The average is taken over all rounds played, and failed rounds add nothing to
            // totalScore. For example, scores of 80 then 0 give 80 then 40, and the label shows
            // -40.
            averageScore.value = totalScore.value / roundsPlayed.value;

            AddScoreChange(averageScore.value - oldAverageScore);

            helpString.assignment_equals(new StringWrapper(""));
        }

        // derived classes need to call this function last if they override it
        protected virtual void OnEndRoundSuccess()
        {
            numRoundsSuccess.value++;
            gameMode.value = GAME_MODE.GM_ROUND_SUCCESS;
            ScreenManager.AudioManager.PlayCue("correct_sound");
            totalScore.value += percentScore();

            if (percentScore() > roundHighScore.value)
            {
                roundHighScore.value = percentScore();
            }

            OnEndRound();
        }

        // derived classes need to call this function last if they override it
        protected virtual void OnEndRoundFailed()
        {
            anyWrongAnswers.value = 1;
            numRoundsFailed.value++;
            gameMode.value = GAME_MODE.GM_ROUND_FAILED;
            ScreenManager.AudioManager.PlayCue("incorrect_sound");
            OnEndRound();
        }

        /// <summary>
        /// Resets ScreenManager's random generator when GM_FIRST_TIME_INIT is requested. This base
        /// handler does not change gameMode.
        /// </summary>
        protected virtual void OnFirstTimeInit()
        {
            ScreenManager.ResetRand();
        }

        /// <summary>
        /// After delay ms, raises ScreenManager.endSubGame and requests GM_END_SUBGAME, which leads
        /// to OnEndSubgame.
        /// </summary>
        protected ConditionPackage createDelayUntilExitScreen(int delay)
        {
            ConditionPackage delayUntilExitPackage = new ConditionPackage("Delay until exit screen");
            delayUntilExitPackage.conditionsContainer.conditions.Add(new ConditionTimeDelay("delay finished?", delay));
            delayUntilExitPackage.actionsContainer.actions.Add(new ActionAssignmentEquals(ScreenManager.endSubGame, new IntWrapper(1)));
            delayUntilExitPackage.actionsContainer.actions.Add(new ActionAssignmentEquals(gameModeNew, new GameModeWrapper(GAME_MODE.GM_END_SUBGAME)));
            return delayUntilExitPackage;
        }

        /// <summary>
        /// Named "Delay until start round" so that OnStartRound can delete it. After delay ms it
        /// requests the next round.
        /// </summary>
        protected ConditionPackage createDelayUntilStartRoundConditionPackage(int delay)
        {
            ConditionPackage delayUntilStartPackage = new ConditionPackage("Delay until start round");
            delayUntilStartPackage.conditionsContainer.conditions.Add(new ConditionTimeDelay("delay finished?", delay));
            delayUntilStartPackage.actionsContainer.actions.Add(new ActionAssignmentEquals(gameModeNew, new GameModeWrapper(GAME_MODE.GM_START_ROUND)));
            return delayUntilStartPackage;
        }

        /// <summary>
        /// Pairs a delay with a check of the UI button state and requests the next round.
        /// OnEndRound creates one per face button, all under the same name, so OnStartRound removes
        /// them together.
        /// </summary>
        protected ConditionPackage createDelayUntilUserCanChooseToStartRoundConditionPackage(int delay, XBOX_CONTROLLER_BUTTON button)
        {
            ConditionPackage delayUntilStartPackage = new ConditionPackage("DelayUntilUserCanChooseToStartRound");
            delayUntilStartPackage.conditionsContainer.conditions.Add(new ConditionTimeDelay("delay finished?", delay));
            delayUntilStartPackage.conditionsContainer.conditions.Add(new TypeWrapperOr("XBoxControllerButtonCondition", ScreenManager.InputState.CurrentUIState(), Helper.NewBitArrayWrapper((int)XBOX_CONTROLLER_BUTTON.XBOX_MAX, (int)button)));

            delayUntilStartPackage.actionsContainer.actions.Add(new ActionAssignmentEquals(gameModeNew, new GameModeWrapper(GAME_MODE.GM_START_ROUND)));
            return delayUntilStartPackage;
        }

        /// <summary>
        /// Holds only the words one to ten, hundred, thousand and million. No other numbers can be
        /// converted.
        /// </summary>
        private void initNumberFromString()
        {
            numberWordLookup.Add(new NumberWordLookup("one", 1));
            numberWordLookup.Add(new NumberWordLookup("two", 2));
            numberWordLookup.Add(new NumberWordLookup("three", 3));
            numberWordLookup.Add(new NumberWordLookup("four", 4));
            numberWordLookup.Add(new NumberWordLookup("five", 5));
            numberWordLookup.Add(new NumberWordLookup("six", 6));
            numberWordLookup.Add(new NumberWordLookup("seven", 7));
            numberWordLookup.Add(new NumberWordLookup("eight", 8));
            numberWordLookup.Add(new NumberWordLookup("nine", 9));
            numberWordLookup.Add(new NumberWordLookup("ten", 10));
            numberWordLookup.Add(new NumberWordLookup("hundred", 100));
            numberWordLookup.Add(new NumberWordLookup("thousand", 1000));
            numberWordLookup.Add(new NumberWordLookup("million", 1000000));
        }

        /// <summary>
        /// Case-sensitive exact match; returns -1 for unknown words. For example, "Two" and
        /// "twenty" both give -1.
        /// </summary>
        public int numberFromString(string str)
        {
            foreach (NumberWordLookup lookup in numberWordLookup)
            {
                if (lookup.str == str)
                {
                    return lookup.val;
                }
            }
            return -1;
        }

        /// <summary>
        /// Reverse lookup; a value not in the table, such as 20, gives an empty string.
        /// </summary>
        public string stringFromNumber(int val)
        {
            foreach (NumberWordLookup lookup in numberWordLookup)
            {
                if (lookup.val == val)
                {
                    return lookup.str;
                }
            }
            return "";
        }

        protected enum ARITHMETIC_OPERATER_TYPE
        {
            AO_ADDITION,
            AO_SUBTRACTION,
            AO_MULTIPLICATION,
            AO_DIVISION,
            AO_MAX
        }

        /// <summary>
        /// Indexes the array by the enum's position, so the order must match
        /// ARITHMETIC_OPERATER_TYPE; AO_MAX is past the end and throws.
        /// </summary>
        protected string stringFromArithmeticOperator(ARITHMETIC_OPERATER_TYPE type)
        {
            string[] opString = { "+", "-", "x", "/" };
            return opString[(int)type];
        }

        /// <summary>
        /// Fills operands and answer with a random problem. Operands range from 1 to 9, or from 1
        /// to 19 on hard. answer stays -1 only if no case matches.
        /// </summary>
        protected void CreateArithmeticProblem(ref List<int> operands, ref ARITHMETIC_OPERATER_TYPE arithmeticOperater, ref int answer)
        {
            answer = -1;
            operands.Clear();
            int upperBound = (DIFFICULTY.D_HARD != OptionsMenuScreen.currentDifficulty) ? 9 : 19;
            arithmeticOperater = (ARITHMETIC_OPERATER_TYPE)ScreenManager.Rand.Next((int)ARITHMETIC_OPERATER_TYPE.AO_MAX);
            switch (arithmeticOperater)
            {
                case ARITHMETIC_OPERATER_TYPE.AO_ADDITION:
                    operands.Add(1 + ScreenManager.Rand.Next(upperBound));
                    operands.Add(1 + ScreenManager.Rand.Next(upperBound));
                    answer = operands[0] + operands[1];
                    break;
                case ARITHMETIC_OPERATER_TYPE.AO_SUBTRACTION:
                    operands.Add(1 + ScreenManager.Rand.Next(upperBound));
                    if (DIFFICULTY.D_HARD != OptionsMenuScreen.currentDifficulty)
                    {
                        // Next(n) returns 0 to n-1, so the second operand is below the first and
                        // the result is positive. For example, first 7 gives a second of 1 to 6
                        // and an answer of 1 to 6. If the first is 1, Next(0) returns 0 and the
                        // answer is 0.
                        operands.Add(1 + ScreenManager.Rand.Next(operands[0] - 1));
                    }
                    else
                    {
                        // On hard both operands are independent, so the answer can be negative, as
                        // in 3 - 12 = -9.
                        operands.Add(1 + ScreenManager.Rand.Next(upperBound));
                    }
                    answer = operands[0] - operands[1];
                    break;

                case ARITHMETIC_OPERATER_TYPE.AO_MULTIPLICATION:
                    operands.Add(1 + ScreenManager.Rand.Next(upperBound));
                    operands.Add(1 + ScreenManager.Rand.Next(upperBound));
                    answer = operands[0] * operands[1];
                    break;

                case ARITHMETIC_OPERATER_TYPE.AO_DIVISION:
                    operands.Add(1 + ScreenManager.Rand.Next(upperBound));
                    operands.Add(1 + ScreenManager.Rand.Next(upperBound));
                    // Builds an exact division from a product: with 3 and 4 the operands become
                    // [12, 4] and the answer is 3.
                    answer = operands[0] * operands[1];
                    int tmp = answer;
                    answer = operands[0];
                    operands[0] = tmp;
                    break;

                default:
                    break;
            }
        }

        /// <summary>
        /// Maps a choice slot 0 to 3 to the A, B, Y and X buttons; any other index falls back to B.
        /// </summary>
        protected XBOX_CONTROLLER_BUTTON XboxControlFromIterator(int i)
        {
            switch (i)
            {
                case 0:
                    return XBOX_CONTROLLER_BUTTON.XBOX_A;
                case 1:
                    return XBOX_CONTROLLER_BUTTON.XBOX_B;
                case 2:
                    return XBOX_CONTROLLER_BUTTON.XBOX_Y;
                case 3:
                    return XBOX_CONTROLLER_BUTTON.XBOX_X;
                default:
                    return XBOX_CONTROLLER_BUTTON.XBOX_B;
            }
        }

        /// <summary>
        /// Adds the selected flag to the sprite's state when the sprite is visible and selectable
        /// and the button for slot i is down. The screen then reacts through the sprite state
        /// rather than through a direct call.
        /// </summary>
        protected ConditionPackage createXboxControllerSpriteCondition(int i, Sprite sprite)
        {
            ConditionPackage selectionXBoxControllerConditionPackage = new ConditionPackage(XBoxControllerButtonConditionName);
            selectionXBoxControllerConditionPackage.conditionsContainer.conditions.Add(new TypeWrapperOr("visible?", sprite.spriteState, Helper.NewBitArrayWrapper((int)SPRITE_STATE.SS_MAX, (int)SPRITE_STATE.SS_VISIBLE)));
            selectionXBoxControllerConditionPackage.conditionsContainer.conditions.Add(new TypeWrapperOr("selectable?", sprite.spriteState, Helper.NewBitArrayWrapper((int)SPRITE_STATE.SS_MAX, (int)SPRITE_STATE.SS_SELECTABLE)));
            selectionXBoxControllerConditionPackage.conditionsContainer.conditions.Add(new TypeWrapperOr("XBoxControllerButtonCondition", ScreenManager.InputState.CurrentUIState(), Helper.NewBitArrayWrapper((int)XBOX_CONTROLLER_BUTTON.XBOX_MAX, (int)XboxControlFromIterator(i))));
            selectionXBoxControllerConditionPackage.actionsContainer.actions.Add(new ActionAssignmentOr(sprite.spriteState, Helper.NewBitArrayWrapper((int)SPRITE_STATE.SS_MAX, (int)SPRITE_STATE.SS_SELECTED)));
            return selectionXBoxControllerConditionPackage;
        }

        /// <summary>
        /// Named "time expired" so that OnStartRound can delete it. While in play, once roundScore
        /// has counted down to 0, it tints the given sprite, if any, with
        /// ScreenManager.ColorCorrect and requests GM_ROUND_FAILED.
        /// </summary>
        protected ConditionPackage createRoundScoreZeroConditionPackage(Sprite sprite)
        {
            ConditionPackage timeExpiredConditionPackage = new ConditionPackage("time expired");
            timeExpiredConditionPackage.conditionsContainer.conditions.Add(new TypeWrapperEqual("in play?", gameMode, new GameModeWrapper(GAME_MODE.GM_IN_PLAY)));
            timeExpiredConditionPackage.conditionsContainer.conditions.Add(new TypeWrapperEqual("time up?", roundScore, new IntWrapper(0)));
            if (null != sprite)
            {
                timeExpiredConditionPackage.actionsContainer.actions.Add(new ActionAssignmentEquals(sprite.colorTarget, new ColorWrapper(ScreenManager.ColorCorrect)));
            }
            timeExpiredConditionPackage.actionsContainer.actions.Add(new ActionAssignmentEquals(gameModeNew, new GameModeWrapper(GAME_MODE.GM_ROUND_FAILED)));
            return timeExpiredConditionPackage;
        }

        /// <summary>
        /// Builds the selection sprite once at the given scale; later calls keep the existing one
        /// until UnloadContent clears it.
        /// </summary>
        protected void CreateSelectionSprite(float scale)
        {
            if (null == spriteSelection)
            {
                SpriteCreation selectionSpriteCreationSetup = new SpriteCreation(new Vector2(0, 0), Helper.NewSpriteStateVisible(), ScreenManager.TextureManager, ScreenManager.SmallFont, Color.Black, SpriteCreation.DEFAULT_ALPHA_START, SpriteCreation.DEFAULT_ALPHA_TARGET, SpriteCreation.DEFAULT_ALPHA_TIME, scale, scale, SpriteCreation.DEFAULT_SCALE_TIME, SpriteCreation.DEFAULT_COLOR_START, SpriteCreation.DEFAULT_COLOR_TARGET, SpriteCreation.DEFAULT_COLOR_TIME);
                spriteSelection = new SpriteSelection(selectionSpriteCreationSetup, ScreenManager.TextureManager.Get("selection"));
                ScreenManager.SpriteManager.Add(spriteSelection);
            }
        }

        protected void CreateTimeBar()
        {
            timeBar = new TimeBar(ScreenManager, new Rectangle((int)(ScreenHelper.screenWidth * timeBarX), (int)(ScreenHelper.screenHeight * timeBarY), (int)(ScreenHelper.screenWidth * timeBarWidth), (int)(ScreenHelper.screenHeight * timeBarHeight)), ExtendedTimeBar());
        }

        /// <summary>
        /// True when the sub-game has more than one round. It tells TimeBar to use the extended
        /// form and enables the question and score text.
        /// </summary>
        private bool ExtendedTimeBar()
        {
            return (maxRounds.value > 1) ? true : false;
        }

        private Vector2 getAverageScorePosition()
        {
            return new Vector2(ScreenHelper.screenWidth * 0.685f, ScreenHelper.screenHeight * timeBarY + ScreenHelper.screenHeight * timeBarHeight);
        }

        /// <summary>
        /// The question counter uses maxRounds minus roundsLeftToPlay, which already counts the
        /// round in progress. The percent label rides along the bar: x is 0.2 of screen width plus
        /// 0.4 times the remaining fraction. A full round starts it at 0.6, and it slides left
        /// toward 0.2 as time runs out.
        /// </summary>
        private void DrawTimeBarScore(SpriteBatch screenSpriteBatch)
        {
            if (timeBar == null)
            {
                return;
            }
            string infoString;
            if (ExtendedTimeBar())
            {
                infoString = "Question: " + (maxRounds.value - roundsLeftToPlay.value) + " of " + maxRounds.value;
                screenSpriteBatch.DrawString(ScreenManager.SmallFont, infoString, new Vector2(ScreenHelper.screenWidth * 0.195f, ScreenHelper.screenHeight * timeBarY + ScreenHelper.screenHeight * timeBarHeight), Color.Black);
                screenSpriteBatch.DrawString(ScreenManager.SmallFont, "Score: " + averageScore.ToString(), getAverageScorePosition(), Color.Black);
            }

            float timeTakenStringPos = ScoreMultiplier();
            float Percentage = (1.0f - 0.6f) * timeTakenStringPos;
            screenSpriteBatch.DrawString(ScreenManager.SmallFont,
                        percentScore().ToString(),
                        new Vector2(ScreenHelper.screenWidth * timeBarX + (ScreenHelper.screenWidth * Percentage), ScreenHelper.screenHeight * timeBarY - ScreenHelper.screenHeight * 0.005f), Color.Black);

        }

        /// <summary>
        /// Converts the remaining score to a whole percentage of the starting score, truncating.
        /// For example, 7345 of 10000 gives 73.
        /// </summary>
        private int percentScore()
        {
            return (int)((100.0f / StartingScoreWithDifficulty()) * roundScore.value);
        }

        private int StartingScoreWithDifficulty()
        {
            return StartingScore();
        }

        /// <summary>
        /// Delay before the exit package fires after the last round; derived screens may lengthen
        /// or shorten it.
        /// </summary>
        public virtual int RoundOverDelayInMs()
        {
            return roundOverDelayInMs;
        }

        /// <summary>
        /// Text shown on a sub-game's very first start; see createHelpString.
        /// </summary>
        public virtual string HelpMessage()
        {
            return "<Undefined>";
        }

        public virtual Vector2 helpStringPosition()
        {
            return new Vector2(ScreenHelper.screenWidth * 0.5f, ScreenHelper.screenHeight * 0.5f);
        }

        public override string ToString()
        {
            return "SubGameScreen";
        }

        /// <summary>
        /// Used as the second index into ScreenManager.saveGameData. The base value ST_MAX is not a
        /// concrete sub-game.
        /// </summary>
        public virtual SUBGAME_TYPE SubGameType()
        {
            return SUBGAME_TYPE.ST_MAX;
        }

        /// <summary>
        /// The round's full countdown in milliseconds and the 100% reference for percentScore and
        /// ScoreMultiplier.
        /// </summary>
        public virtual int StartingScore()
        {
            return -1;
        }

        /// <summary>
        /// When false, AddScoreChange queues no labels for the average change.
        /// </summary>
        public virtual bool ShowScoreChange()
        {
            return true;
        }
    }
}
