/*
 * Runs the game's stack of screens as an XNA drawable component. Each Update ticks storage and
 * music, then walks a copy of the screen list from top to bottom; only the first active screen
 * gets input, and lower screens are told whether a non-popup covers them. After that it ticks the
 * shared sprite, condition, audio, logo and background systems. Draw paints backgrounds, shared
 * sprites, controller prompts and the logo in one sprite batch, then lets each visible screen draw
 * itself. It also keeps per-difficulty, per-subgame score records, which are read from and written
 * to an EasyStorage text file when the timeToLoad and timeToSave flags are set.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using EasyStorage;

using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;

using Core;

namespace BrainJump
{
    /// <summary>
    /// Screens in the list are ordered bottom to top: the last entry is the topmost, gets input
    /// first and is drawn last.
    /// </summary>
    public class ScreenManager : DrawableGameComponent
    {
        #region storage constants
        const int storageFileVersion = 1;
        /// <summary>
        /// UpdateStorage uses the same container and file name for loading and saving, so changing
        /// either one leaves earlier saved scores unfound.
        /// </summary>
        const string storageContainerName = "BrainJump";
        const string storageFileName = "scores.txt";
        /// <summary>
        /// Stays null until InitialiseStorage runs, and is replaced by the device the player picks
        /// in the selector.
        /// </summary>
        private ISaveDevice saveDevice;
        #endregion
        #region background constants
        /// <summary>
        /// Time in milliseconds (500) that each background sprite takes to fade its alpha in or
        /// out.
        /// </summary>
        private const int SpriteBackgroundFadeTime = 1000 / 2;
        private const int SpriteBackgroundTimeMax = 1000 * 4 + 1000 / 2;
        /// <summary>
        /// Alpha that the foreground background fades up to. UpdateSpriteBackgrounds compares
        /// against this exact value to tell that a fade-in has finished, so a sprite system that
        /// stops short of it would block every background change.
        /// </summary>
        private const float spriteBackgroundAlphaTarget = 0.8f;
        #endregion
        #region sound cue constants
        /// <summary>
        /// Cue names are public so screens can pass them to AudioManager. Some names point to the
        /// same cue, for example the correct and short-correct sounds.
        /// </summary>
        public const string congratulationsCueName = "correct_sound_2";		//correct_sound_2
        public const string correctCueName = "correct_sound";
        public const string incorrectCueName = "incorrect_sound";
        public const string shortCorrectCueName = "correct_sound";
        public const string shortIncorrectCueName = "incorrect_sound";
        public const string slidingPuzzleCueName = "button_click_version_24";
        public const string clickCueName = "button_click_version_25";
        public const string menuSelectCueName = "generic_rollover_or_navigational_tone_8";
        public const string menuItemChangeCueName = "button_click_version_25";
        /// <summary>
        /// Only this cue is used here. UpdateMusic starts it again whenever it has stopped while
        /// music is enabled.
        /// </summary>
        public const string musicCueName = "Deliberate Thought";
        #endregion
        #region resources
        /// <summary>
        /// Created in LoadContent and shared with screens through the SpriteBatch property. Draw
        /// calls Begin and End around the manager's own drawing, and the screens draw only after
        /// End.
        /// </summary>
        private SpriteBatch spriteBatch;
        private SpriteFont menuFont;
        /// <summary>
        /// The big and small fonts are each one size smaller in Dev builds (see LoadContent).
        /// </summary>
        private SpriteFont bigFont;
        private SpriteFont smallFont;
        private SpriteManager spriteManager;
        public SpriteBatch SpriteBatch { get { return spriteBatch; } }
        public SpriteFont MenuFont { get { return menuFont; } }
        public SpriteFont BigFont { get { return bigFont; } }
        public SpriteFont SmallFont { get { return smallFont; } }
        #endregion
        #region help
        /// <summary>
        /// Controller prompt sprites. They are built in LoadContent, updated in every Update and
        /// drawn in every Draw, so they must exist before the first frame. Both alpha arguments are
        /// 0 at creation.
        /// </summary>
        public SpriteXBoxControl startSpriteXBoxControl = null;
        public SpriteXBoxControl backSpriteXBoxControl = null;
        public SpriteXBoxControl selectSpriteXBoxControl = null;
        public SpriteXBoxControl menuSpriteXBoxControl = null;
        #endregion
        #region logo
        /// <summary>
        /// Built once in LoadContent. Each Update sets its alpha target to 1 while the focused
        /// screen is the main menu and to 0 otherwise. Draw skips it while its alpha is 0.
        /// </summary>
        public SpriteStatic spriteGameLogo = null;
        public float textScale = 1.25f;
        #endregion
        #region screens
        public List<BrainJumpGameScreen> screens = new List<BrainJumpGameScreen>();
        /// <summary>
        /// Scratch list rebuilt from screens at the start of every Update, so screens can be added
        /// or removed during that pass without breaking the loop. RemoveScreen also takes a screen
        /// out of it, so a screen removed mid-pass is not updated later in that pass.
        /// </summary>
        private List<BrainJumpGameScreen> screensToUpdate = new List<BrainJumpGameScreen>();
        /// <summary>
        /// Set only after base.Initialize, and XNA calls LoadContent from inside that call. Screens
        /// added before this point get their content from the loop in LoadContent, and screens
        /// added later get it in AddScreen, so no screen loads twice.
        /// </summary>
        bool isInitialized;
        #endregion
        #region input
        /// <summary>
        /// Refreshed once per Update before any screen runs. Only the topmost active screen
        /// receives it through HandleInput.
        /// </summary>
        private InputState input = new InputState();
        #endregion
        #region savegame data
        public static CURRENCY startCurrency = CURRENCY.C_DOLLAR;
        #endregion
        #region background
        /// <summary>
        /// Holds two sequences after InitSpriteBackgrounds. They take turns as foreground and back,
        /// and their alphas cross-fade.
        /// </summary>
        private List<SpriteSequence> spriteBackgrounds = new List<SpriteSequence>();
        /// <summary>
        /// Index (0 or 1) of the background sequence that is currently fading in or fully shown. It
        /// is flipped with 1 - value.
        /// </summary>
        int SpriteBackgroundInForeground = 0;
        /// <summary>
        /// Other code sets this to ask for a background change. The request waits until the
        /// foreground has reached its target alpha, and it is cleared when acted on.
        /// </summary>
        public bool SpriteBackgroundTimeToChange = false;
        #endregion
        #region colours
        public Color ColorCorrect { get { return colorCorrect; } }
        public Color ColorIncorrect { get { return colorIncorrect; } }
        public Color ColorWhiteSemiTransparent { get { return colorWhiteSemiTransparent; } }
        public Color colorText = Color.Black;
        public Color colorTextSelected = Color.Red;
        public Color colorTextDisabled = Color.Gray;
        public Color colorTextUnselectable = Color.Gray;
        #endregion
        #region description strings
        /// <summary>
        /// Measured in CreateSubGameMenuScreenInfoString. Half of it is used as the draw origin, so
        /// the text is centred on its position.
        /// </summary>
        Vector2 subGameMenuScreenInfoStringSize;
        #endregion
        #region sprite fade out & remove static member
        /// <summary>
        /// Fade length in milliseconds used when sprites fade out before being removed.
        /// </summary>
        private int SpriteFadeOutAndRemoveTimeInMS = 500;
        #endregion
        #region colors
        /// <summary>
        /// Both answer colours have alpha 128, so they tint what lies under them by half.
        /// </summary>
        Color colorCorrect = new Color(0, 128, 0, 128);
        Color colorIncorrect = new Color(128, 0, 0, 128);
        Color colorWhiteSemiTransparent = new Color(211, 211, 211, 128);
        #endregion
        #region managers
        /// <summary>
        /// Updated each frame after the screens. It is cleared when a subgame ends, which drops any
        /// pending timed actions.
        /// </summary>
        private ConditionManager conditionManager = new ConditionManager();
        public ConditionManager ConditionManager { get { return conditionManager; } }
        /// <summary>
        /// ResetRand swaps in a new instance. Code that stored the value returned by Rand keeps the
        /// old generator.
        /// </summary>
        private Random rand = new Random();
        public Random Rand { get { return rand; } }
        /// <summary>
        /// Clock shared by every sprite, condition and screen update in place of the raw GameTime.
        /// Update advances it once per frame.
        /// </summary>
        private GameModelTime gameModelTime = new GameModelTime();
        public InputState InputState { get { return input; } }
        public SpriteManager SpriteManager { get { return spriteManager; } }
        private TextureManager textureManager = null;
        public TextureManager TextureManager { get { return textureManager; } }

        /// <summary>
        /// Built from the option flags at field initialisation. UpdateStorage refreshes both flags
        /// after loading saved options.
        /// </summary>
        private AudioManager audioManager = new AudioManager(OptionsMenuScreen.canPlaySFX(), OptionsMenuScreen.canPlayMusic());
        public AudioManager AudioManager { get { return audioManager; } }

        #endregion
        #region picture paths
        /// <summary>
        /// Texture names are built as path plus index. For example, LoadContent loads
        /// "pictures/picture_0" to "pictures/picture_28" for 29 puzzle pictures, so each count
        /// below must match the content files.
        /// </summary>
        public string puzzlePicturePath = "pictures/picture_";
        public string hangmanPicturePath = "hangman/hangman_";
        public string backgroundPicturePath = "backgrounds/background_";
        public string shapePicturePath = "shapes/shape_";
        public string memoryGamePicturePath = "memory_game/";
        public string oddOneOutPicturePath = "odd_one_out/odd_one_out_picture_";

        public static int numPuzzlePictures = 29;
        public static int numHangmanPictures = 7;
        public static int numBackgroundPictures = 17;
        public static int numShapePictures = 10;
        public string[] memoryGamePictureNames = new string[] { "apple", "clock", "guitar", "house", "kite", "lightbulb", "pencil", "plant", "rainbow", "telephone" };
        /// <summary>
        /// Odd-one-out textures are named by set and picture, so set 1, picture 4 loads
        /// "odd_one_out/odd_one_out_picture_1_4".
        /// </summary>
        public static int numOddOneOutPictureSets = 2;
        public static int numOddOneOutPicturesPerPictureSets = 5;
        #endregion
        #region savegame data
        /// <summary>
        /// Outer index is the DIFFICULTY value and inner index the SUBGAME_TYPE value. The
        /// constructor fills it to D_MAX by ST_MAX, and the reset, load and save loops all rely on
        /// that shape.
        /// </summary>
        public List<List<SaveGameData>> saveGameData = new List<List<SaveGameData>>();
        #endregion
        #region reset scores
        /// <summary>
        /// Zeroes the ten persisted counters for every difficulty and subgame but leaves
        /// trialGamesRemaining unchanged. It then asks the next Update to write the file.
        /// </summary>
        public void ResetScores()
        {
            for (int i = 0; i < (int)DIFFICULTY.D_MAX; ++i)
            {
                for (int j = 0; j < (int)SUBGAME_TYPE.ST_MAX; ++j)
                {
                    saveGameData[i][j].roundsPlayed = 0;
                    saveGameData[i][j].gamesNoWrongAnswers = 0;
                    saveGameData[i][j].gamesScoredGreater75Percent = 0;
                    saveGameData[i][j].gamesScoredGreater90Percent = 0;
                    saveGameData[i][j].roundsStarted = 0;
                    saveGameData[i][j].lastScore = 0;
                    saveGameData[i][j].highScore = 0;
                    saveGameData[i][j].totalScore = 0;
                    saveGameData[i][j].averageScore = 0;
                    saveGameData[i][j].totalQuestions = 0;
                }
            }

            timeToSave = true;
        }
        #endregion
        #region trial mode
        /// <summary>
        /// A value of 1 means the current subgame has ended. updateSubGameMode acts on it and sets
        /// it back to 0.
        /// </summary>
        public IntWrapper endSubGame = new IntWrapper();
        #endregion
        #region lastSelection & sub game info
        public int lastSelection = 0;
        /// <summary>
        /// Kept as a wrapper object because the timed action in DrawSubGameMenuScreenInfoString is
        /// handed this same instance and later blanks it.
        /// </summary>
        StringWrapper subGameMenuScreenInfoString = new StringWrapper();
        /// <summary>
        /// True between a new info string being set and the first draw that schedules its removal.
        /// </summary>
        bool subGameMenuScreenInfoCreateCondition = false;
        #endregion
        #region storageInitialised & timeToSave
        public bool storageInitialised = false;
        /// <summary>
        /// UpdateStorage reads these flags. timeToSave stays set until a save call returns, and
        /// timeToLoad is cleared once the device is ready.
        /// </summary>
        public bool timeToSave = false;
        public bool timeToLoad = false;
        #endregion
        #region construction
        /// <summary>
        /// Builds the score grid and sets each subgame's trial allowance. It sets no save data from
        /// storage; that happens later through UpdateStorage.
        /// </summary>
        public ScreenManager(Game game, GraphicsDeviceManager graphics)
            : base(game)
        {
            // LoadContent loads every asset by a path relative to this root.
            game.Content.RootDirectory = "Content";

            endSubGame.value = 0;

            for (int i = 0; i < (int)DIFFICULTY.D_MAX; ++i)
            {
                saveGameData.Add(new List<SaveGameData>());

                for (int j = 0; j < (int)SUBGAME_TYPE.ST_MAX; ++j)
                {
                    SaveGameData sgd = new SaveGameData();
                    saveGameData[i].Add(sgd);

                    // Any subgame type not listed in the switch below keeps 0 trial games.
                    sgd.trialGamesRemaining = 0;

                    // Trial allowance per subgame, for example 3 for arithmetic, 1 for sudoku and
                    // 0 for books.
                    switch ((SUBGAME_TYPE)j)
                    {
                        case SUBGAME_TYPE.ST_ARITHMETIC: sgd.trialGamesRemaining = 3; break;
                        case SUBGAME_TYPE.ST_MATHS_PICTURE: sgd.trialGamesRemaining = 1; break;
                        case SUBGAME_TYPE.ST_SEQUENCES: sgd.trialGamesRemaining = 3; break;
                        case SUBGAME_TYPE.ST_MISSING_OPERATOR: sgd.trialGamesRemaining = 3; break;
                        case SUBGAME_TYPE.ST_WHATS_THE_PICTURE: sgd.trialGamesRemaining = 0; break;
                        case SUBGAME_TYPE.ST_SPELLING: sgd.trialGamesRemaining = 3; break;
                        case SUBGAME_TYPE.ST_WORDSEARCH: sgd.trialGamesRemaining = 1; break;
                        case SUBGAME_TYPE.ST_HANGMAN: sgd.trialGamesRemaining = 1; break;
                        case SUBGAME_TYPE.ST_SLIDING_PUZZLE: sgd.trialGamesRemaining = 1; break;
                        case SUBGAME_TYPE.ST_MEMORY_GAME: sgd.trialGamesRemaining = 0; break;
                        case SUBGAME_TYPE.ST_MATCHING_PAIRS: sgd.trialGamesRemaining = 3; break;
                        case SUBGAME_TYPE.ST_MONEY: sgd.trialGamesRemaining = 3; break;
                        case SUBGAME_TYPE.ST_SUDOKU: sgd.trialGamesRemaining = 1; break;
                        case SUBGAME_TYPE.ST_ANAGRAM: sgd.trialGamesRemaining = 3; break;
                        case SUBGAME_TYPE.ST_MEMORY_GAME_2: sgd.trialGamesRemaining = 1; break;
                        case SUBGAME_TYPE.ST_ODD_ONE_OUT: sgd.trialGamesRemaining = 3; break;
                        case SUBGAME_TYPE.ST_IDENTIFY_COUNTRY_FLAG: sgd.trialGamesRemaining = 3; break;
                        case SUBGAME_TYPE.ST_GENERAL_KNOWLEDGE_COUNTRY_CAPITAL: sgd.trialGamesRemaining = 3; break;
                        case SUBGAME_TYPE.ST_GENERAL_KNOWLEDGE_BOOKS: sgd.trialGamesRemaining = 0; break;
                        case SUBGAME_TYPE.ST_GENERAL_KNOWLEDGE_FILMS: sgd.trialGamesRemaining = 3; break;
                        case SUBGAME_TYPE.ST_GENERAL_KNOWLEDGE_MUSIC_SEVENTIES: sgd.trialGamesRemaining = 0; break;
                        case SUBGAME_TYPE.ST_GENERAL_KNOWLEDGE_MUSIC_EIGHTIES: sgd.trialGamesRemaining = 0; break;
                        case SUBGAME_TYPE.ST_GENERAL_KNOWLEDGE_MUSIC_NINETIES: sgd.trialGamesRemaining = 0; break;
                        case SUBGAME_TYPE.ST_GENERAL_KNOWLEDGE_MUSIC_NOUGHTIES: sgd.trialGamesRemaining = 3; break;
                    }
                }
            }
        }
        #endregion
        #region Initialize
        public override void Initialize()
        {
            // LoadContent runs inside this call, before the flag below is set.
            base.Initialize();

            isInitialized = true;
        }
        #endregion
        #region InitialiseStorage
        /// <summary>
        /// Runs its body only once, guarded by storageInitialised. It creates the EasyStorage
        /// device, prompts the player for storage and, outside Dev builds, asks for the saved file
        /// to be loaded.
        /// </summary>
        public void InitialiseStorage()
        {
            if (!storageInitialised)
            {
                EasyStorageSettings.SetSupportedLanguages(Language.English, Language.French, Language.Italian, Language.German);			

                SharedSaveDevice device = new SharedSaveDevice();

                // Add the device as a component, which will allow it 
                // to get properly updated by the game.
                Game.Components.Add(device);

                // Set the sample device
                saveDevice = device;

                // Prompt the user to select a device since we don't have one yet.
                // This method does nothing if we already have a device
                device.DeviceSelectorCanceled += (s, e) => e.Response = SaveDeviceEventResponse.Force;
                // Both handlers answer Force, so cancelling the selector or unplugging the device
                // makes EasyStorage prompt again instead of continuing without storage.
                device.DeviceDisconnected += (s, e) => e.Response = SaveDeviceEventResponse.Force;
                device.PromptForDevice();

                // Set the sample device as the device when one is selected from the prompt
                device.DeviceSelected += (s, e) =>
                {
                    // When the player picks a device, the sender becomes the device used for
                    // loading and saving.
                    saveDevice = (SaveDevice)s;
                };

                storageInitialised = true;

                // Dev builds never load saved scores and options automatically.
                if (!GameSettings.Dev)
                {
                    timeToLoad = true;
                }
            }
        }
        #endregion
        #region LoadContent
        /// <summary>
        /// Loads fonts and all textures, then builds the prompts and the logo that depend on them,
        /// and finally loads content for screens added before initialisation.
        /// </summary>
        protected override void LoadContent()
        {
            ContentManager content = Game.Content;

            spriteBatch = new SpriteBatch(GraphicsDevice);

            // Dev builds use one font size smaller for both the big and small fonts.
            bigFont = content.Load<SpriteFont>(!GameSettings.Dev ? "fonts/SpriteFontVeryBig" : "fonts/SpriteFontBig");
            smallFont = content.Load<SpriteFont>(!GameSettings.Dev ? "fonts/SpriteFontBig" : "fonts/SpriteFontSmall");
            menuFont = content.Load<SpriteFont>("fonts/Texture");
                        
            spriteManager = new SpriteManager();

            // The list ends with an empty string that the loading loop uses as its stop marker.
            string[] textureNames = 
            {
                "gradient",                 //					0	// texture name taken from the folder path
		        "whats_the_picture", 
                "choiceLong",				//					2
		        "choiceShort", 
                "selection",				//					4
                "selectionSizeBox",
                "MatchingPair", 
                "xboxControllerSpriteFont",	//					7
                "slidingPuzzle",		
                "time_bar",
                "blank_background",
                "game_logo/BrainJump_0",
                "game_logo/BrainJump_1",
                "game_logo/BrainJump_0b",
                "game_logo/BrainJump_1b",
                "game_logo/OtherGameReleases_BrainJump_0",
                "game_logo/OtherGameReleases_BrainJump_1",
                "subGameMenuPanel",
                "game_logo/thinker",
                // money textures
                "denominations/us_one_dollar",
                "denominations/us_fifty_cent",
                "denominations/us_twenty_five_cent",
                "denominations/us_ten_cent",
                "denominations/us_five_cent",
                "denominations/us_one_cent",
                "denominations/uk_two_pounds",
                "denominations/uk_one_pound",
                "denominations/uk_fifty_pence",
                "denominations/uk_twenty_pence",
                "denominations/uk_ten_pence",
                "denominations/uk_five_pence",
                "denominations/uk_two_pence",
                "denominations/uk_one_pence",
                "denominations/eu_two_euro",
                "denominations/eu_one_euro",
                "denominations/eu_fifty_cent",
                "denominations/eu_twenty_cent",
                "denominations/eu_ten_cent",
                "denominations/eu_five_cent",
                "denominations/eu_two_cent",
                "denominations/eu_one_cent",
                ""                          // end of list
	        };

            textureManager = new TextureManager();

            // Stops at the empty-string entry. Without that entry the index would run past the end
            // of the array and throw.
            for (int i = 0; textureNames[i] != ""; ++i)
            {
                textureManager.Add(textureNames[i], content);
            }

            for (int i = 0; i < numPuzzlePictures; ++i)
            {
                textureManager.Add(puzzlePicturePath + i.ToString(), content);
            }

            for (int i = 0; i < numHangmanPictures; ++i)
            {
                textureManager.Add(hangmanPicturePath + i.ToString(), content);
            }

            for (int i = 0; i < numBackgroundPictures; ++i)
            {
                textureManager.Add(backgroundPicturePath + i.ToString(), content);
            }

            for (int i = 0; i < numShapePictures; ++i)
            {
                textureManager.Add(shapePicturePath + i.ToString(), content);
            }

            for (int i = 0; i < memoryGamePictureNames.Length; ++i)
            {
                textureManager.Add(memoryGamePicturePath + memoryGamePictureNames[i], content);
            }

            // Runs once, loading only the game file for index 0.
            for (int i = 0; i < 1; ++i)
            {
                textureManager.Add("game_logo\\" + GameSettings.getGameFileName(i), content);
            }

            for (int i = 0; i < numOddOneOutPictureSets; ++i)
            {
                for (int j = 0; j < numOddOneOutPicturesPerPictureSets; ++j)
                {
                    textureManager.Add(oddOneOutPicturePath + i.ToString() + "_" + j.ToString(), content);
                }
            }

            spriteManager.LoadContent();

            audioManager.LoadContent(content);

            // Built after the textures are loaded, because each prompt takes the texture manager.
            startSpriteXBoxControl = CreateSpriteXBoxControlStart(textureManager);
            selectSpriteXBoxControl = CreateSpriteXBoxControlSelect(textureManager);
            backSpriteXBoxControl = CreateSpriteXBoxControlBack(textureManager);
            menuSpriteXBoxControl = CreateSpriteXBoxControlMenu(textureManager);

            // The null check keeps an existing logo if LoadContent runs again.
            if (null == spriteGameLogo)
            {
                SpriteCreation spriteCreation = new SpriteCreation(
                    new Vector2(ScreenHelper.screenWidth * 0.5f, ScreenHelper.screenHeight * 0.15f),
                    Helper.NewSpriteStateVisible(),
                    TextureManager,
                    SmallFont,
                    Color.White,
                    0f,
                    0f,
                    SpriteCreation.DEFAULT_ALPHA_TIME / 2,
                    SpriteCreation.DEFAULT_SCALE_START,
                    SpriteCreation.DEFAULT_SCALE_TARGET,
                    SpriteCreation.DEFAULT_SCALE_TIME,
                    SpriteCreation.DEFAULT_COLOR_START,
                    SpriteCreation.DEFAULT_COLOR_TARGET,
                    SpriteCreation.DEFAULT_COLOR_TIME);
                spriteGameLogo = new SpriteStatic(spriteCreation, textureManager.Get("game_logo/" + GameSettings.getGameFileName(GameSettings.gameVersion)));
            }

            // Screens added before Initialize finished get their content here.
            foreach (BrainJumpGameScreen screen in screens)
            {
                screen.LoadContent();
            }

            // Positions computed above read ScreenHelper before these lines set it from the
            // viewport.
            ScreenHelper.screenWidth = GraphicsDevice.Viewport.Width;
            ScreenHelper.screenHeight = GraphicsDevice.Viewport.Height;
        }
        #endregion
        #region UnloadContent
        protected override void UnloadContent()
        {
            // Unloads each screen's content, then the shared sprites and the audio.
            foreach (BrainJumpGameScreen screen in screens)
            {
                screen.UnloadContent();
            }

            spriteManager.UnloadContent();

            audioManager.UnloadContent();
        }
        #endregion
        #region background
        /// <summary>
        /// Cross-fades the two background sequences. For example, with 0 in the foreground at alpha
        /// 0.8 and a change requested, 0's target becomes 0 and 1 becomes the foreground. Sequence
        /// 1 gets a new random picture, starts at alpha 0 and aims for 0.8. Over the next 500 ms
        /// one fades out as the other fades in. A request made while a fade is still running waits
        /// until the new foreground reaches exactly 0.8.
        /// </summary>
        private void UpdateSpriteBackgrounds(GameTime gameTime)
        {
            // Does nothing until InitSpriteBackgrounds has created the sequences.
            if (spriteBackgrounds.Count != 0)
            {
                if (spriteBackgrounds[SpriteBackgroundInForeground].alpha.value == spriteBackgroundAlphaTarget)
                {
                    if (SpriteBackgroundTimeToChange)
                    {
                        SpriteBackgroundTimeToChange = false;

                        spriteBackgrounds[SpriteBackgroundInForeground].alphaTarget.value = 0f;
                        spriteBackgrounds[SpriteBackgroundInForeground].alpha.value = spriteBackgroundAlphaTarget;

                        SpriteBackgroundInForeground = 1 - SpriteBackgroundInForeground;

                        // Picks again until the index differs from the picture the incoming
                        // sequence showed last.
                        int nextBackground = -1;
                        do
                        {
                            nextBackground = Rand.Next(numBackgroundPictures);
                        }
                        while (nextBackground == spriteBackgrounds[SpriteBackgroundInForeground].animationManager.AnimationSetIndex());

                        spriteBackgrounds[SpriteBackgroundInForeground].animationManager.SetAnimationSet(nextBackground);
                        spriteBackgrounds[SpriteBackgroundInForeground].alphaTarget.value = spriteBackgroundAlphaTarget;
                        spriteBackgrounds[SpriteBackgroundInForeground].alpha.value = 0;
                    }
                }

                // Both sequences are updated every frame, so the outgoing one can finish fading
                // out.
                foreach (SpriteSequence sequence in spriteBackgrounds)
                {
                    sequence.Update(gameModelTime);
                }
            }
        }

        private void DrawSpriteBackgrounds()
        {
            // Sequences at alpha 0 are skipped. This is the back one while a picture is fully
            // shown.
            foreach (SpriteSequence sequence in spriteBackgrounds)
            {
                if (sequence.alpha.value != 0)
                {
                    sequence.Draw(spriteBatch);
                }
            }
        }

        /// <summary>
        /// Needs TextureManager and SmallFont, so it must run after LoadContent. Sequence 0 starts
        /// visible at 0.8 and sequence 1 starts hidden at 0, which matches
        /// SpriteBackgroundInForeground being 0.
        /// </summary>
        public void InitSpriteBackgrounds()
        {
            for (int i = 0; i < 2; ++i)
            {
                float alpha = (i == 0) ? spriteBackgroundAlphaTarget : 0;
                
                SpriteCreation spriteCreation = new SpriteCreation(
                    new Vector2(ScreenHelper.screenWidth / 2f, ScreenHelper.screenHeight / 2f),
                    Helper.NewSpriteStateVisible(),
                    TextureManager,
                    SmallFont,
                    Color.White,
                    alpha,
                    alpha,
                    SpriteBackgroundFadeTime,
                    SpriteCreation.DEFAULT_SCALE_START,
                    SpriteCreation.DEFAULT_SCALE_TARGET,
                    SpriteCreation.DEFAULT_SCALE_TIME,
                    SpriteCreation.DEFAULT_COLOR_START,
                    SpriteCreation.DEFAULT_COLOR_TARGET,
                    SpriteCreation.DEFAULT_COLOR_TIME);
                SpriteSequence sprite = new SpriteSequence(spriteCreation, numBackgroundPictures, backgroundPicturePath);
                spriteBackgrounds.Add(sprite);
            }
        }
        #endregion

        /// <summary>
        /// Makes music playback follow the canPlayMusic option each frame: it starts the music cue
        /// if that is allowed and not playing, and stops it if not allowed.
        /// </summary>
        private void UpdateMusic()
        {
            bool music = audioManager.MusicIsPlaying();

            if (audioManager.canPlayMusic)
            {
                if (!music)
                {
                    audioManager.PlayMusic(musicCueName);
                }
            }
            else
            {
                if (music)
                {
                    audioManager.StopMusic();
                }
            }
        }

        /// <summary>
        /// Skipped entirely in trial mode. The file holds four option lines, then ten counters for
        /// each subgame within each difficulty, in difficulty-major order: 4 + 10 × D_MAX × ST_MAX
        /// lines in all. Load and save must keep exactly the same order.
        /// </summary>
        private void UpdateStorage()
        {
            if (!Guide.IsTrialMode)
            {
                if (timeToLoad)
                {
                    try
                    {
                        // if device ready
                        if (saveDevice.IsReady)
                        {
                            // Cleared before the file is read, so an exception caught below does
                            // not lead to another load attempt.
                            timeToLoad = false;

                            // load game
                            if (saveDevice.FileExists(storageContainerName, storageFileName))
                            {
                                saveDevice.Load(storageContainerName, storageFileName, stream =>
                                {
                                    using (StreamReader reader = new StreamReader(stream))
                                    {
                                        OptionsMenuScreen.currentDifficulty = (DIFFICULTY)int.Parse(reader.ReadLine());
                                        OptionsMenuScreen.currentSoundEffects = int.Parse(reader.ReadLine());
                                        OptionsMenuScreen.currentMusic = int.Parse(reader.ReadLine());
                                        OptionsMenuScreen.currentCurrency = (CURRENCY)int.Parse(reader.ReadLine());
                                        // Audio flags are refreshed from the loaded options so the
                                        // new settings take effect on the next frame.
                                        audioManager.canPlaySFX = OptionsMenuScreen.canPlaySFX();
                                        audioManager.canPlayMusic = OptionsMenuScreen.canPlayMusic();

                                        // Fills the grid in the same order the save loop below
                                        // writes it.
                                        for (int i = 0; i < (int)DIFFICULTY.D_MAX; ++i)
                                        {
                                            for (int j = 0; j < (int)SUBGAME_TYPE.ST_MAX; ++j)
                                            {
                                                saveGameData[i][j].roundsPlayed = int.Parse(reader.ReadLine());
                                                saveGameData[i][j].gamesNoWrongAnswers = int.Parse(reader.ReadLine());
                                                saveGameData[i][j].gamesScoredGreater75Percent = int.Parse(reader.ReadLine());
                                                saveGameData[i][j].gamesScoredGreater90Percent = int.Parse(reader.ReadLine());
                                                saveGameData[i][j].roundsStarted = int.Parse(reader.ReadLine());
                                                saveGameData[i][j].lastScore = int.Parse(reader.ReadLine());
                                                saveGameData[i][j].highScore = int.Parse(reader.ReadLine());
                                                saveGameData[i][j].totalScore = int.Parse(reader.ReadLine());
                                                saveGameData[i][j].averageScore = int.Parse(reader.ReadLine());
                                                saveGameData[i][j].totalQuestions = int.Parse(reader.ReadLine());
                                            }
                                        }
                                    }
                                });
                            }
                        }
                    }
                    catch
                    {
                    }
                }

                if (timeToSave)
                {
                    try
                    {
                        // if device ready
                        if (saveDevice.IsReady)
                        {
                            // save game
                            saveDevice.Save(storageContainerName, storageFileName, stream =>
                            {
                                using (StreamWriter writer = new StreamWriter(stream))
                                {
                                    // Options are written as integers, matching the int.Parse
                                    // calls in the load branch.
                                    writer.WriteLine((int)OptionsMenuScreen.currentDifficulty);
                                    writer.WriteLine(OptionsMenuScreen.currentSoundEffects);
                                    writer.WriteLine(OptionsMenuScreen.currentMusic);
                                    writer.WriteLine((int)OptionsMenuScreen.currentCurrency);

                                    for (int i = 0; i < (int)DIFFICULTY.D_MAX; ++i)
                                    {
                                        for (int j = 0; j < (int)SUBGAME_TYPE.ST_MAX; ++j)
                                        {
                                            writer.WriteLine(saveGameData[i][j].roundsPlayed);
                                            writer.WriteLine(saveGameData[i][j].gamesNoWrongAnswers);
                                            writer.WriteLine(saveGameData[i][j].gamesScoredGreater75Percent);
                                            writer.WriteLine(saveGameData[i][j].gamesScoredGreater90Percent);
                                            writer.WriteLine(saveGameData[i][j].roundsStarted);
                                            writer.WriteLine(saveGameData[i][j].lastScore);
                                            writer.WriteLine(saveGameData[i][j].highScore);
                                            writer.WriteLine(saveGameData[i][j].totalScore);
                                            writer.WriteLine(saveGameData[i][j].averageScore);
                                            writer.WriteLine(saveGameData[i][j].totalQuestions);
                                        }
                                    }
                                }
                            });
                            // only once it is written: a save that fails is tried again
                            timeToSave = false;
                        }
                    }
                    catch
                    {
                    }
                }
            }
        }

        #region managers
        #region Update

        /// <summary>
        /// Order each frame: clear sprite focus, storage, music, input, screens top to bottom,
        /// subgame end handling, then the shared systems and background. Screen updates therefore
        /// run before the sprite and condition updates of the same frame.
        /// </summary>
        public override void Update(GameTime gameTime)
        {
            // Clears sprite focus at the start of each frame, before the screens update.
            spriteManager.ClearSpritesInFocus();

            UpdateStorage();
            UpdateMusic();

            input.Update(gameTime);
            // Copies the current list so the loop below can pop from it while screens change the
            // real list.
            screensToUpdate.Clear();

            foreach (BrainJumpGameScreen screen in screens)
            {
                screensToUpdate.Add(screen);
            }

            // Loop as long as there are screens waiting to be updated.
            bool otherScreenHasFocus = !Game.IsActive;
            // When the game window is inactive, otherScreenHasFocus starts true, so no screen gets
            // input and the logo target is left unchanged.
            bool coveredByOtherScreen = false;
            bool firstTime = true;

            while (screensToUpdate.Count > 0)
            {
                // Pop the topmost screen off the waiting list.
                BrainJumpGameScreen screen = screensToUpdate[screensToUpdate.Count - 1];

                // The shared clock is advanced once, using the topmost screen's UpdateGameTime
                // value. If no screens exist, the clock does not advance that frame.
                if (firstTime)
                {
                    firstTime = false;
                    gameModelTime.Update(gameTime, screen.UpdateGameTime());
                }

                screensToUpdate.RemoveAt(screensToUpdate.Count - 1);

                // Update the screen.
                screen.Update(gameModelTime, otherScreenHasFocus, coveredByOtherScreen);

                // Only screens that are appearing or active can take focus or cover the screens
                // below them.
                if (screen.ScreenState == ScreenState.TransitionOn ||
                    screen.ScreenState == ScreenState.Active)
                {
                    // If this is the first active screen we came across,
                    // give it a chance to handle input.
                    if (!otherScreenHasFocus)
                    {
                        screen.HandleInput(input);

                        // Marks input as taken, so lower screens see another screen holding focus.
                        otherScreenHasFocus = true;

                        // The logo fades in only while the focused screen reports itself as the
                        // main menu.
                        spriteGameLogo.alphaTarget.value = screen.isMainMenu() ? 1.0f : 0.0f;
                    }

                    // If this is an active non-popup, inform any subsequent
                    // screens that they are covered by it.
                    if (!screen.IsPopup)
                        coveredByOtherScreen = true;
                }
            }

            // Runs after the screens have updated, so an end flag set during this frame is handled
            // in the same frame.
            updateSubGameMode();

            spriteManager.Update(gameModelTime);

            conditionManager.Update(gameModelTime);

            spriteGameLogo.Update(gameModelTime);

            audioManager.Update();

            // The background cross-fade runs after the sprite systems update.
            UpdateSpriteBackgrounds(gameTime);

            startSpriteXBoxControl.Update(gameModelTime);
            selectSpriteXBoxControl.Update(gameModelTime);
            backSpriteXBoxControl.Update(gameModelTime);
            menuSpriteXBoxControl.Update(gameModelTime);
        }

        /// <summary>
        /// Draws the four controller prompts. It must run between Begin and End on the shared
        /// sprite batch.
        /// </summary>
        void DrawXboxControls()
        {
            startSpriteXBoxControl.Draw(spriteBatch);
            selectSpriteXBoxControl.Draw(spriteBatch);
            backSpriteXBoxControl.Draw(spriteBatch);
            menuSpriteXBoxControl.Draw(spriteBatch);
        }

        /// <summary>
        /// Tells each screen to draw itself.
        /// </summary>
        public override void Draw(GameTime gameTime)
        {
            // Clears the target to white, so areas that no sprite covers show white.
            GraphicsDevice.Clear(ClearOptions.Target, Color.White, 0, 0);
            spriteBatch.Begin();

            // Layer order inside the batch: backgrounds, shared sprites, controller prompts, then
            // the logo on top.
            DrawSpriteBackgrounds();
            SpriteManager.Draw(gameModelTime, SpriteBatch);
            DrawXboxControls();

            if (spriteGameLogo.alpha.value != 0f)
            {
                spriteGameLogo.Draw(spriteBatch);
            }

            SpriteBatch.End();

            // Screens draw after the shared batch has ended, bottom to top, so the topmost screen
            // is painted last.
            foreach (BrainJumpGameScreen screen in screens)
            {
                if (screen.ScreenState == ScreenState.Hidden)
                    continue;

                screen.Draw(gameModelTime);
            }
        }
        #endregion
        #endregion
        #region screen management - screens
        /// <summary>
        /// Calls UpdateGameMode on every screen that is not hidden.
        /// </summary>
        void SubGamesUpdateSubGameMode()
        {
            foreach (BrainJumpGameScreen screen in screens)
            {
                if (screen.ScreenState == ScreenState.Hidden)
                    continue;

                screen.UpdateGameMode();
            }
        }

        /// <summary>
        /// Gives each visible screen its mode update. When endSubGame is 1, it then drops all
        /// pending conditions, replaces the screens with a background and the subgame menu through
        /// the loading screen, and sets endSubGame back to 0.
        /// </summary>
        public void updateSubGameMode()
        {
            if (endSubGame.value == 1)
            {
                SubGamesUpdateSubGameMode();

                // Conditions are cleared after the screens' UpdateGameMode calls, so timed actions
                // from the finished subgame cannot fire after the menu loads.
                ConditionManager.Clear();
            }
            else
            {
                SubGamesUpdateSubGameMode();
            }

            if (endSubGame.value == 1)
            {
                LoadingScreen.Load(this, false, null, new BrainJumpGameScreen[] { new BackgroundScreen(), new SubGameMenuScreen(this) });
                endSubGame.value = 0;
            }
        }

        /// <summary>
        /// The controlling player comes from InputState.ActivePlayerIndex, not from the argument.
        /// Content is loaded here only when initialisation has finished; earlier screens load in
        /// LoadContent.
        /// </summary>
        public void AddScreen(BrainJumpGameScreen screen, PlayerIndex? controllingPlayer)
        {
            screen.ControllingPlayer = InputState.ActivePlayerIndex();
            screen.ScreenManager = this;
            screen.IsExiting = false;

            // If we have a graphics device, tell the screen to load content.
            if (isInitialized)
            {
                screen.LoadContent();
            }

            // Appended last, so the new screen becomes the topmost screen and gets input first on
            // the next Update.
            screens.Add(screen);
        }

        public void RemoveScreen(BrainJumpGameScreen screen)
        {
            // If we have a graphics device, tell the screen to unload content.
            if (isInitialized)
            {
                screen.UnloadContent();
            }

            screens.Remove(screen);
            // Also taken out of the pending update list, so a screen removed mid-Update is not
            // updated later in that pass.
            screensToUpdate.Remove(screen);
        }


        /// <summary>
        /// Returns a copy, so callers can add or remove screens while looping over the result.
        /// </summary>
        public BrainJumpGameScreen[] GetScreens()
        {
            return screens.ToArray();
        }

        public void FadeBackBufferToBlack(int alpha)
        {
            Viewport viewport = GraphicsDevice.Viewport;

            spriteBatch.Begin();

            spriteBatch.End();
        }
        #endregion
        #region question state functions & static sprite member
        /// <summary>
        /// An empty string is ignored and leaves the current text in place. Otherwise it stores the
        /// text, measures it with SmallFont for centring, and arms the removal timer for the next
        /// draw.
        /// </summary>
        public void CreateSubGameMenuScreenInfoString(string str)
        {
            if (str != "")
            {
                subGameMenuScreenInfoString.assignment_equals(new StringWrapper(str));
                subGameMenuScreenInfoStringSize = SmallFont.MeasureString(str);
                subGameMenuScreenInfoCreateCondition = true;
            }
        }

        /// <summary>
        /// Draws the info text in white, centred at 65% of screen width and 87.5% of screen height.
        /// The first draw after a new text schedules a condition that blanks it 5000 ms later on
        /// the shared clock and then deletes itself, so the text lasts about five seconds from its
        /// first draw rather than from its creation.
        /// </summary>
        public void DrawSubGameMenuScreenInfoString(SpriteBatch spriteBatch)
        {
            if (subGameMenuScreenInfoString.value != null && subGameMenuScreenInfoString.value_as_string().Length != 0)
            {
                spriteBatch.DrawString(
                    SmallFont,
                    subGameMenuScreenInfoString.value_as_string(),
                    new Vector2(ScreenHelper.screenWidth * 0.65f, ScreenHelper.screenHeight * 0.875f),
                    Color.White,
                    0,
                    new Vector2(subGameMenuScreenInfoStringSize.X / 2, subGameMenuScreenInfoStringSize.Y / 2),
                    1.0f,
                    SpriteEffects.None,
                    0);

                if (subGameMenuScreenInfoCreateCondition)
                {
                    subGameMenuScreenInfoCreateCondition = false;

                    ConditionPackage conditionPackage = new ConditionPackage("delay until remove subGameMenuScreenInfoString");

                    // 1000 × 5 gives a 5000 ms delay.
                    conditionPackage.conditionsContainer.conditions.Add(new ConditionTimeDelay("delay finished?", 1000 * 5));
                    conditionPackage.actionsContainer.actions.Add(new ActionAssignmentEquals(subGameMenuScreenInfoString, new StringWrapper("")));
                    conditionPackage.actionsContainer.actions.Add(new ActionDeleteOnExecute());

                    ConditionManager.Add(conditionPackage);
                }
            }
        }
        #endregion
        #region sprite operations - remove & fade out & delete
        /// <summary>
        /// Sets the sprite's alpha target to 0 over 500 ms. It returns a package that removes the
        /// sprite from SpriteManager once its alpha reads exactly 0 and then deletes itself.
        /// </summary>
        private ConditionPackage createSpriteFadeOutAndRemove(Sprite s)
        {
            s.alphaTarget.value = 0;
            s.alphaTimeInMS.value = SpriteFadeOutAndRemoveTimeInMS;

            ConditionPackage conditionPackage = new ConditionPackage("SpriteFadeOutAndRemove");

            conditionPackage.conditionsContainer.conditions.Add(new TypeWrapperEqual("alpha = 0", s.alpha, new FloatWrapper(0)));
            conditionPackage.actionsContainer.actions.Add(new ActionSpriteRemove(SpriteManager, s));
            conditionPackage.actionsContainer.actions.Add(new ActionDeleteOnExecute());

            return conditionPackage;
        }

        /// <summary>
        /// Adds one fade-and-remove package for each sprite in SpriteManager at the time of the
        /// call. Sprites added afterwards are not affected.
        /// </summary>
        public void SpritesFadeOutAndRemove()
        {
            foreach (Sprite sprite in SpriteManager.Sprites())
            {
                ConditionManager.Add(createSpriteFadeOutAndRemove(sprite));
            }
        }
        #endregion
        #region reset rand
        public void ResetRand()
        {
            // Replaces the generator, which also discards any sequence the old one would have
            // produced.
            rand = new Random();
        }
        #endregion
        #region SpriteXBoxControl object constructors
        /// <summary>
        /// Back prompt for the B button, at 7.5% of screen width and 91.5% of screen height. Unlike
        /// the other prompts, it uses the full default alpha time.
        /// </summary>
        public SpriteXBoxControl CreateSpriteXBoxControlBack(TextureManager textureManager)
        {
            SpriteCreation sc = new SpriteCreation(
                new Vector2(ScreenHelper.screenWidth * 0.075f, ScreenHelper.screenHeight * 0.915f),
                Helper.NewSpriteStateVisible(),
                textureManager,
                MenuFont,
                Color.White,
                0f,
                0f,
                SpriteCreation.DEFAULT_ALPHA_TIME,
                SpriteCreation.DEFAULT_SCALE_START,
                SpriteCreation.DEFAULT_SCALE_TARGET,
                SpriteCreation.DEFAULT_SCALE_TIME,
                SpriteCreation.DEFAULT_COLOR_START,
                SpriteCreation.DEFAULT_COLOR_TARGET,
                SpriteCreation.DEFAULT_COLOR_TIME);
            return new SpriteXBoxControl(sc, XBOX_CONTROLLER_BUTTON.XBOX_B, "               Back");
        }

        /// <summary>
        /// Select prompt for the A button, at 7.5% of screen width and 80% of screen height, with
        /// half the default alpha time.
        /// </summary>
        public SpriteXBoxControl CreateSpriteXBoxControlSelect(TextureManager textureManager)
        {
            SpriteCreation sc = new SpriteCreation(
                new Vector2(ScreenHelper.screenWidth * 0.075f, ScreenHelper.screenHeight * 0.8f),
                Helper.NewSpriteStateVisible(),
                textureManager,
                MenuFont,
                Color.White,
                0f,
                0f,
                SpriteCreation.DEFAULT_ALPHA_TIME / 2,
                SpriteCreation.DEFAULT_SCALE_START,
                SpriteCreation.DEFAULT_SCALE_TARGET,
                SpriteCreation.DEFAULT_SCALE_TIME,
                SpriteCreation.DEFAULT_COLOR_START,
                SpriteCreation.DEFAULT_COLOR_TARGET,
                SpriteCreation.DEFAULT_COLOR_TIME);
            return new SpriteXBoxControl(sc, XBOX_CONTROLLER_BUTTON.XBOX_A, "                Select");
        }

        /// <summary>
        /// Start prompt for the Start button, at 40% of screen width and 80% of screen height, with
        /// half the default alpha time.
        /// </summary>
        public SpriteXBoxControl CreateSpriteXBoxControlStart(TextureManager textureManager)
        {
            SpriteCreation sc = new SpriteCreation(
                new Vector2(ScreenHelper.screenWidth * 0.4f, ScreenHelper.screenHeight * 0.8f),
                Helper.NewSpriteStateVisible(),
                textureManager,
                MenuFont,
                Color.White,
                0f,
                0f,
                SpriteCreation.DEFAULT_ALPHA_TIME / 2,
                SpriteCreation.DEFAULT_SCALE_START,
                SpriteCreation.DEFAULT_SCALE_TARGET,
                SpriteCreation.DEFAULT_SCALE_TIME,
                SpriteCreation.DEFAULT_COLOR_START,
                SpriteCreation.DEFAULT_COLOR_TARGET,
                SpriteCreation.DEFAULT_COLOR_TIME);
            return new SpriteXBoxControl(sc, XBOX_CONTROLLER_BUTTON.XBOX_START, "                  Press Start");
        }

        /// <summary>
        /// Menu prompt for the Back button, near the top-left corner at 4.5% of screen width and
        /// 9.5% of screen height, with half the default alpha time.
        /// </summary>
        public SpriteXBoxControl CreateSpriteXBoxControlMenu(TextureManager textureManager)
        {
            SpriteCreation sc = new SpriteCreation(
                new Vector2(ScreenHelper.screenWidth * 0.045f, ScreenHelper.screenHeight * 0.095f),
                Helper.NewSpriteStateVisible(),
                textureManager,
                MenuFont,
                Color.White,
                0f,
                0f,
                SpriteCreation.DEFAULT_ALPHA_TIME / 2,
                SpriteCreation.DEFAULT_SCALE_START,
                SpriteCreation.DEFAULT_SCALE_TARGET,
                SpriteCreation.DEFAULT_SCALE_TIME,
                SpriteCreation.DEFAULT_COLOR_START,
                SpriteCreation.DEFAULT_COLOR_TARGET,
                SpriteCreation.DEFAULT_COLOR_TIME);
            return new SpriteXBoxControl(sc, XBOX_CONTROLLER_BUTTON.XBOX_BACK, "               Menu");
        }
        #endregion
        #region startDifficulty
        public static DIFFICULTY startDifficulty = DIFFICULTY.D_EASY;
        #endregion
    }
}
