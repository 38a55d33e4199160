/*
 * Builds the game-selection menu for the edition chosen by GameSettings.gameVersion, starts the
 * picked subgame through LoadingScreen, and shows that subgame's saved statistics beside the list.
 * The constructor fills MenuEntries in a fixed order and disables entries whose trial allowance
 * has run out. DrawSubGameStatus turns the highlighted position straight back into a SUBGAME_TYPE
 * index, so that add order is what links each entry to its save data and its display name.
 * LoadContent creates a panel sprite that Draw re-tints every frame by category, and the
 * highlighted position is restored from and written back to ScreenManager.lastSelection.
 * Cancelling returns to the main menu, reusing one already on the screen stack when present.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.GamerServices;
using Core;

namespace BrainJump
{
    /// <summary>
    /// Menu screen whose entries are the individual subgames of one edition; each entry's Selected
    /// handler builds a fresh subgame screen, and the area beside the list describes whichever
    /// entry is highlighted.
    /// </summary>
    class SubGameMenuScreen : BrainJumpMenuScreen
    {
        /// <summary>
        /// Lower bound for an entry's draw scale in Draw, so distant entries in the Dev shrinking
        /// layout never reach zero or go negative.
        /// </summary>
        const float MIN_SCALE = 0.2f;

        /// <summary>
        /// Reassigned on every DrawSubGameStatus call to the record of the highlighted subgame at
        /// the current difficulty; it holds no state between frames.
        /// </summary>
        SaveGameData saveGameData;
        /// <summary>
        /// Background panel created in LoadContent, tinted per frame by DrawSubGameStatus, and
        /// removed from the SpriteManager in OnCancel.
        /// </summary>
        SpriteSingleTexture spriteSubGameMenuPanel;

        /// <summary>
        /// Returns str unchanged; screenManager and type do not affect the label.
        /// </summary>
        private String getMenuName(ScreenManager screenManager, SUBGAME_TYPE type, String str)
        {
            return str;
        }

        /// <summary>
        /// Decides whether a subgame entry may be chosen, looking the save record up by current
        /// difficulty first and then by subgame type.
        /// </summary>
        private bool canBePlayed(ScreenManager screenManager, SUBGAME_TYPE type)
        {
            // In trial mode a subgame stays playable only while its trial counter for the current
            // difficulty is above zero, so a count of 0 or less disables the entry.
            if (Guide.IsTrialMode)
            {
                return screenManager.saveGameData[(int)OptionsMenuScreen.currentDifficulty][(int) type].trialGamesRemaining > 0;
            }
            
            // Outside trial mode every subgame is playable.
            return true;
        }

        /// <summary>
        /// Builds the first edition's menu of eleven subgames; labels come from subGameNameStr
        /// indexed by the same SUBGAME_TYPE value the entry launches.
        /// </summary>
        private void createMenusBrainJump_1(ScreenManager screenManager)
        {
            BrainJumpMenuEntry puzzle1MenuEntry = new BrainJumpMenuEntry(getMenuName(screenManager, SUBGAME_TYPE.ST_SLIDING_PUZZLE, subGameNameStr[(int)SUBGAME_TYPE.ST_SLIDING_PUZZLE]));
            BrainJumpMenuEntry puzzleMemoryMenuEntry = new BrainJumpMenuEntry(getMenuName(screenManager, SUBGAME_TYPE.ST_MEMORY_GAME, subGameNameStr[(int)SUBGAME_TYPE.ST_MEMORY_GAME]));
            BrainJumpMenuEntry arithmeticMenuEntry = new BrainJumpMenuEntry(getMenuName(screenManager, SUBGAME_TYPE.ST_ARITHMETIC, subGameNameStr[(int)SUBGAME_TYPE.ST_ARITHMETIC]));
            BrainJumpMenuEntry mathsPictureMenuEntry = new BrainJumpMenuEntry(getMenuName(screenManager, SUBGAME_TYPE.ST_MATHS_PICTURE, subGameNameStr[(int)SUBGAME_TYPE.ST_MATHS_PICTURE]));
            BrainJumpMenuEntry matchingPairMenuEntry = new BrainJumpMenuEntry(getMenuName(screenManager, SUBGAME_TYPE.ST_MATCHING_PAIRS, subGameNameStr[(int)SUBGAME_TYPE.ST_MATCHING_PAIRS]));
            BrainJumpMenuEntry sequencesMenuEntry = new BrainJumpMenuEntry(getMenuName(screenManager, SUBGAME_TYPE.ST_SEQUENCES, subGameNameStr[(int)SUBGAME_TYPE.ST_SEQUENCES]));
            BrainJumpMenuEntry spellingMenuEntry = new BrainJumpMenuEntry(getMenuName(screenManager, SUBGAME_TYPE.ST_SPELLING, subGameNameStr[(int)SUBGAME_TYPE.ST_SPELLING]));
            BrainJumpMenuEntry whatsThePictureMenuEntry = new BrainJumpMenuEntry(getMenuName(screenManager, SUBGAME_TYPE.ST_WHATS_THE_PICTURE, subGameNameStr[(int)SUBGAME_TYPE.ST_WHATS_THE_PICTURE]));
            BrainJumpMenuEntry wordsearchMenuEntry = new BrainJumpMenuEntry(getMenuName(screenManager, SUBGAME_TYPE.ST_WORDSEARCH, subGameNameStr[(int)SUBGAME_TYPE.ST_WORDSEARCH]));
            BrainJumpMenuEntry hangmanMenuEntry = new BrainJumpMenuEntry(getMenuName(screenManager, SUBGAME_TYPE.ST_HANGMAN, subGameNameStr[(int)SUBGAME_TYPE.ST_HANGMAN]));
            BrainJumpMenuEntry missingOperatorMenuEntry = new BrainJumpMenuEntry(getMenuName(screenManager, SUBGAME_TYPE.ST_MISSING_OPERATOR, subGameNameStr[(int)SUBGAME_TYPE.ST_MISSING_OPERATOR]));
            BrainJumpMenuEntry backMenuEntry = new BrainJumpMenuEntry("Back");

            // Hook up menu event handlers.
            puzzle1MenuEntry.Selected += SubGameScreenSlidingPuzzleMenuEntrySelected;
            puzzleMemoryMenuEntry.Selected += SubGameScreenMemoryGameMenuEntrySelected;
            arithmeticMenuEntry.Selected += SubGameScreenArithmeticMenuEntrySelected;
            mathsPictureMenuEntry.Selected += SubGameScreenMathsPictureMenuEntrySelected;
            matchingPairMenuEntry.Selected += SubGameMatchingPairsMenuEntrySelected;
            sequencesMenuEntry.Selected += SubGameScreenSequencesMenuEntrySelected;
            spellingMenuEntry.Selected += SubGameScreenSpellingMenuEntrySelected;
            whatsThePictureMenuEntry.Selected += SubGameScreenWhatsThePictureMenuEntrySelected;
            wordsearchMenuEntry.Selected += SubGameScreenWordsearchMenuEntrySelected;
            hangmanMenuEntry.Selected += SubGameScreenHangmanMenuEntrySelected;
            missingOperatorMenuEntry.Selected += SubGameScreenMissingOperatorMenuEntrySelected;
            backMenuEntry.Selected += backMenuEntrySelected;

            // Selectability is fixed here at construction, so a trial counter that reaches zero
            // while this screen is open only takes effect when a new SubGameMenuScreen is built.
            puzzle1MenuEntry.IsSelectable = canBePlayed(screenManager, SUBGAME_TYPE.ST_SLIDING_PUZZLE);
            puzzleMemoryMenuEntry.IsSelectable = canBePlayed(screenManager, SUBGAME_TYPE.ST_MEMORY_GAME);
            arithmeticMenuEntry.IsSelectable = canBePlayed(screenManager, SUBGAME_TYPE.ST_ARITHMETIC);
            mathsPictureMenuEntry.IsSelectable = canBePlayed(screenManager, SUBGAME_TYPE.ST_MATHS_PICTURE);
            matchingPairMenuEntry.IsSelectable = canBePlayed(screenManager, SUBGAME_TYPE.ST_MATCHING_PAIRS);
            sequencesMenuEntry.IsSelectable = canBePlayed(screenManager, SUBGAME_TYPE.ST_SEQUENCES);
            spellingMenuEntry.IsSelectable = canBePlayed(screenManager, SUBGAME_TYPE.ST_SPELLING);
            whatsThePictureMenuEntry.IsSelectable = canBePlayed(screenManager, SUBGAME_TYPE.ST_WHATS_THE_PICTURE);
            wordsearchMenuEntry.IsSelectable = canBePlayed(screenManager, SUBGAME_TYPE.ST_WORDSEARCH);
            hangmanMenuEntry.IsSelectable = canBePlayed(screenManager, SUBGAME_TYPE.ST_HANGMAN);
            missingOperatorMenuEntry.IsSelectable = canBePlayed(screenManager, SUBGAME_TYPE.ST_MISSING_OPERATOR);
                    

            // Add entries to the menu.
            MenuEntries.Add(arithmeticMenuEntry);
            MenuEntries.Add(mathsPictureMenuEntry);
            MenuEntries.Add(sequencesMenuEntry);
            MenuEntries.Add(missingOperatorMenuEntry);
            MenuEntries.Add(whatsThePictureMenuEntry);
            MenuEntries.Add(spellingMenuEntry);
            MenuEntries.Add(wordsearchMenuEntry);
            MenuEntries.Add(hangmanMenuEntry);           
            MenuEntries.Add(puzzle1MenuEntry);
            MenuEntries.Add(puzzleMemoryMenuEntry);
            MenuEntries.Add(matchingPairMenuEntry);
        }

        /// <summary>
        /// Builds the second edition's menu of thirteen subgames and knowledge quizzes, using the
        /// same label, handler and trial-lock pattern as the first edition.
        /// </summary>
        private void createMenusBrainJump_2(ScreenManager screenManager)
        {
            BrainJumpMenuEntry money = new BrainJumpMenuEntry(getMenuName(screenManager, SUBGAME_TYPE.ST_MONEY, subGameNameStr[(int)SUBGAME_TYPE.ST_MONEY]));
            BrainJumpMenuEntry sudoku = new BrainJumpMenuEntry(getMenuName(screenManager, SUBGAME_TYPE.ST_SUDOKU, subGameNameStr[(int)SUBGAME_TYPE.ST_SUDOKU]));
            BrainJumpMenuEntry anagram = new BrainJumpMenuEntry(getMenuName(screenManager, SUBGAME_TYPE.ST_ANAGRAM, subGameNameStr[(int)SUBGAME_TYPE.ST_ANAGRAM]));
            BrainJumpMenuEntry memoryGame = new BrainJumpMenuEntry(getMenuName(screenManager, SUBGAME_TYPE.ST_MEMORY_GAME_2, subGameNameStr[(int)SUBGAME_TYPE.ST_MEMORY_GAME_2]));
            BrainJumpMenuEntry oddOneOut = new BrainJumpMenuEntry(getMenuName(screenManager, SUBGAME_TYPE.ST_ODD_ONE_OUT, subGameNameStr[(int)SUBGAME_TYPE.ST_ODD_ONE_OUT]));
            BrainJumpMenuEntry identifyCountryFlag = new BrainJumpMenuEntry(getMenuName(screenManager, SUBGAME_TYPE.ST_IDENTIFY_COUNTRY_FLAG, subGameNameStr[(int)SUBGAME_TYPE.ST_IDENTIFY_COUNTRY_FLAG]));
            BrainJumpMenuEntry identifyCountryCapital = new BrainJumpMenuEntry(getMenuName(screenManager, SUBGAME_TYPE.ST_GENERAL_KNOWLEDGE_COUNTRY_CAPITAL, subGameNameStr[(int)SUBGAME_TYPE.ST_GENERAL_KNOWLEDGE_COUNTRY_CAPITAL]));
            BrainJumpMenuEntry books = new BrainJumpMenuEntry(getMenuName(screenManager, SUBGAME_TYPE.ST_GENERAL_KNOWLEDGE_BOOKS, subGameNameStr[(int)SUBGAME_TYPE.ST_GENERAL_KNOWLEDGE_BOOKS]));
            BrainJumpMenuEntry films = new BrainJumpMenuEntry(getMenuName(screenManager, SUBGAME_TYPE.ST_GENERAL_KNOWLEDGE_FILMS, subGameNameStr[(int)SUBGAME_TYPE.ST_GENERAL_KNOWLEDGE_FILMS]));
            BrainJumpMenuEntry musicSeventies = new BrainJumpMenuEntry(getMenuName(screenManager, SUBGAME_TYPE.ST_GENERAL_KNOWLEDGE_MUSIC_SEVENTIES, subGameNameStr[(int)SUBGAME_TYPE.ST_GENERAL_KNOWLEDGE_MUSIC_SEVENTIES]));
            BrainJumpMenuEntry musicEighties = new BrainJumpMenuEntry(getMenuName(screenManager, SUBGAME_TYPE.ST_GENERAL_KNOWLEDGE_MUSIC_EIGHTIES, subGameNameStr[(int)SUBGAME_TYPE.ST_GENERAL_KNOWLEDGE_MUSIC_EIGHTIES]));
            BrainJumpMenuEntry musicNineties = new BrainJumpMenuEntry(getMenuName(screenManager, SUBGAME_TYPE.ST_GENERAL_KNOWLEDGE_MUSIC_NINETIES, subGameNameStr[(int)SUBGAME_TYPE.ST_GENERAL_KNOWLEDGE_MUSIC_NINETIES]));
            BrainJumpMenuEntry musicNoughties = new BrainJumpMenuEntry(getMenuName(screenManager, SUBGAME_TYPE.ST_GENERAL_KNOWLEDGE_MUSIC_NOUGHTIES, subGameNameStr[(int)SUBGAME_TYPE.ST_GENERAL_KNOWLEDGE_MUSIC_NOUGHTIES]));
            BrainJumpMenuEntry backMenuEntry = new BrainJumpMenuEntry("Back");
            

            // Hook up menu event handlers.
            money.Selected += ST_MONEYMenuEntrySelected;
            sudoku.Selected += ST_SUDOKUMenuEntrySelected;
            anagram.Selected += ST_ANAGRAMMenuEntrySelected;
            memoryGame.Selected += ST_MEMORY_GAME_2MenuEntrySelected;
            oddOneOut.Selected += ST_ODD_ONE_OUTMenuEntrySelected;
            identifyCountryFlag.Selected += ST_IDENTIFY_COUNTRY_FLAGEntrySelected;
            identifyCountryCapital.Selected += ST_GENERAL_KNOWLEDGE_COUNTRY_CAPITALMenuEntrySelected;
            books.Selected += ST_GENERAL_KNOWLEDGE_BOOKSEntrySelected;
            films.Selected += ST_GENERAL_KNOWLEDGE_FILMSMenuEntrySelected;
            musicSeventies.Selected += ST_GENERAL_KNOWLEDGE_MUSIC_SEVENTIESMenuEntrySelected;
            musicEighties.Selected += ST_GENERAL_KNOWLEDGE_MUSIC_EIGHTIESMenuEntrySelected;
            musicNineties.Selected += ST_GENERAL_KNOWLEDGE_MUSIC_NINETIESMenuEntrySelected;
            musicNoughties.Selected += ST_GENERAL_KNOWLEDGE_MUSIC_NOUGHTIESMenuEntrySelected;
            backMenuEntry.Selected += backMenuEntrySelected;

            // As in the first edition, each entry is locked when trial play for that subgame and
            // difficulty is used up.
            money.IsSelectable = canBePlayed(screenManager, SUBGAME_TYPE.ST_MONEY);
            sudoku.IsSelectable = canBePlayed(screenManager, SUBGAME_TYPE.ST_SUDOKU);
            anagram.IsSelectable = canBePlayed(screenManager, SUBGAME_TYPE.ST_ANAGRAM);
            memoryGame.IsSelectable = canBePlayed(screenManager, SUBGAME_TYPE.ST_MEMORY_GAME_2);
            oddOneOut.IsSelectable = canBePlayed(screenManager, SUBGAME_TYPE.ST_ODD_ONE_OUT);
            identifyCountryFlag.IsSelectable = canBePlayed(screenManager, SUBGAME_TYPE.ST_IDENTIFY_COUNTRY_FLAG);
            identifyCountryCapital.IsSelectable = canBePlayed(screenManager, SUBGAME_TYPE.ST_GENERAL_KNOWLEDGE_COUNTRY_CAPITAL);
            books.IsSelectable = canBePlayed(screenManager, SUBGAME_TYPE.ST_GENERAL_KNOWLEDGE_BOOKS);
            films.IsSelectable = canBePlayed(screenManager, SUBGAME_TYPE.ST_GENERAL_KNOWLEDGE_FILMS);
            musicSeventies.IsSelectable = canBePlayed(screenManager, SUBGAME_TYPE.ST_GENERAL_KNOWLEDGE_MUSIC_SEVENTIES);
            musicEighties.IsSelectable = canBePlayed(screenManager, SUBGAME_TYPE.ST_GENERAL_KNOWLEDGE_MUSIC_EIGHTIES);
            musicNineties.IsSelectable = canBePlayed(screenManager, SUBGAME_TYPE.ST_GENERAL_KNOWLEDGE_MUSIC_NINETIES);
            musicNoughties.IsSelectable = canBePlayed(screenManager, SUBGAME_TYPE.ST_GENERAL_KNOWLEDGE_MUSIC_NOUGHTIES);

            // Add entries to the menu.
            MenuEntries.Add(money);
            MenuEntries.Add(sudoku);
            MenuEntries.Add(anagram);
            MenuEntries.Add(memoryGame);
            MenuEntries.Add(oddOneOut);
            MenuEntries.Add(identifyCountryFlag);
            MenuEntries.Add(identifyCountryCapital);
            MenuEntries.Add(books);
            MenuEntries.Add(films);
            MenuEntries.Add(musicSeventies);
            MenuEntries.Add(musicEighties);
            MenuEntries.Add(musicNineties);
            MenuEntries.Add(musicNoughties);
        }   

        /// <summary>
        /// Horizontal position of the rotated category and difficulty labels, as a fraction of
        /// screen width before DrawSubGameStatus shifts them left by a further 0.070.
        /// </summary>
        float subGameTitleX = 0.43f;
        /// <summary>
        /// Horizontal position, as a fraction of screen width, of the subgame name and its
        /// statistics block.
        /// </summary>
        float subGameProgressTitleX = 0.45f;
        /// <summary>
        /// Vertical anchor, as a fraction of screen height, for all status text; the other rows are
        /// placed at fixed offsets below it.
        /// </summary>
        float subGameTitleY = 0.275f;
        /// <summary>
        /// Display names indexed by (int)SUBGAME_TYPE for both editions. The two menus and
        /// DrawSubGameStatus depend on entry i here naming enum value i, which is also why "Memory
        /// Game" appears twice, once for each memory subgame.
        /// </summary>
        private string [] subGameNameStr = new string []{"Arithmetic",
            "Math Picture",
            "Sequences",
            "Missing Symbol",
            "Shape Recognition",
            "Spelling",
            "Wordsearch",
            "Hangman",
            "Sliding Puzzle",
            "Memory Game",
            "Matching Pairs",
            "Money",
            "Sudoku",
            "Anagram",
            "Memory Game",
            "Odd One Out",
            "National flags",
            "Capital cities",
            "Books",
            "Films",
            "Music - 1970's",
            "Music - 1980's",
            "Music - 1990's",
            "Music - 2000's"};


        /// <summary>
        /// Constructor.
       /// </summary>
        public SubGameMenuScreen(ScreenManager screenManager)
            : base("Select a game")
        {

            // Only the two known editions add entries; any other gameVersion value falls to
            // default and leaves the menu empty.
            switch (GameSettings.gameVersion)
            {
                case (int)VERSION_BRAIN_JUMP.VBJ_BRAINJUMP_1:
                    createMenusBrainJump_1(screenManager);
                    break;
                case (int)VERSION_BRAIN_JUMP.VBJ_BRAINJUMP_2:
                    createMenusBrainJump_2(screenManager);
                    // The second edition has more entries, so it also lowers the inherited
                    // menuItemScale to 0.75.
                    menuItemScale = 0.75f;
                    break;
                default:break;
            }

           
        }

        /// <summary>
        /// Load graphics content for the menu.
        /// </summary>
        public override void LoadContent()
        {
            // The base class loads first so that ScreenManager and its managers are available to
            // the code below.
            base.LoadContent();

            // Flags the shared background so it changes when this screen loads.
            this.ScreenManager.SpriteBackgroundTimeToChange = true;

            #region Sprite Scroll Background

            // The panel is placed at 60% of screen width and height and uses a visible initial
            // state, the small font and black as its creation colour; its tint is overwritten each
            // frame in DrawSubGameStatus.
            SpriteCreation spriteCreationSprite = new SpriteCreation(new Vector2(ScreenHelper.screenWidth * 0.6f,
                ScreenHelper.screenHeight * 0.6f),
                Helper.NewSpriteStateVisible(),
                ScreenManager.TextureManager,
                ScreenManager.SmallFont,
                Color.Black);

            Texture2D texturesubGameMenuPanel = ScreenManager.TextureManager.Get("subGameMenuPanel");

            // The texture's own width and height are passed as the sprite size, with a scale of
            // 1.0, so the panel draws at its native pixel size.
            spriteSubGameMenuPanel = new SpriteSingleTexture(
                spriteCreationSprite,
                texturesubGameMenuPanel, //accessing the specific element in the dictionary
                1.0f,
                texturesubGameMenuPanel.Width, texturesubGameMenuPanel.Height);


            // Registering with SpriteManager is what makes the panel update and draw; it stays
            // registered until OnCancel removes it.
            ScreenManager.SpriteManager.Add(spriteSubGameMenuPanel);

            #endregion

            // Restores the cursor from the value shared on ScreenManager, so returning from a
            // subgame puts the highlight back on the entry last used.
            selection = ScreenManager.lastSelection; // Remember the last selection position			
        }

        public override void UnloadContent()
        {
            // Unloading is the point where the cursor position is written back, so the next
            // SubGameMenuScreen can restore it in LoadContent.
            base.UnloadContent();

            // Save the last selection position
            ScreenManager.lastSelection = selection; // Remember the last selection position         
        }


        /// <summary>
        /// Leaves through LoadingScreen to a newly built MainMenuScreen rather than popping back to
        /// an existing one, unlike OnCancel.
        /// </summary>
        void backMenuEntrySelected(object sender, PlayerIndexEventArgs e)
        {
            LoadingScreen.Load(ScreenManager, true, e.PlayerIndex,
                new MainMenuScreen(ScreenManager));
        }   


        /// <summary>
        /// Each handler below follows one pattern: build a new screen for its subgame and pass it,
        /// with the selecting controller's PlayerIndex, to LoadingScreen.Load.
        /// </summary>
        void SubGameScreenSlidingPuzzleMenuEntrySelected(object sender, PlayerIndexEventArgs e)
        {
            LoadingScreen.Load(ScreenManager, true, e.PlayerIndex,
                new SubGameScreenSlidingPuzzle());
        }

        void SubGameScreenArithmeticMenuEntrySelected(object sender, PlayerIndexEventArgs e)
        {
            LoadingScreen.Load(ScreenManager, true, e.PlayerIndex,
                new SubGameScreenArithmetic());
        }

        void SubGameScreenMemoryGameMenuEntrySelected(object sender, PlayerIndexEventArgs e)
        {
            LoadingScreen.Load(ScreenManager, true, e.PlayerIndex,
                new SubGameScreenMemoryGame());
        }

        void SubGameMatchingPairsMenuEntrySelected(object sender, PlayerIndexEventArgs e)
        {
            LoadingScreen.Load(ScreenManager, true, e.PlayerIndex,
                new SubGameScreenMatchingPairs());
        }

        void SubGameScreenSequencesMenuEntrySelected(object sender, PlayerIndexEventArgs e)
        {
            LoadingScreen.Load(ScreenManager, true, e.PlayerIndex,
                new SubGameScreenSequences());
        }

        void SubGameScreenSpellingMenuEntrySelected(object sender, PlayerIndexEventArgs e)
        {
            LoadingScreen.Load(ScreenManager, true, e.PlayerIndex,
                new SubGameScreenSpelling());
        }

        void SubGameScreenWhatsThePictureMenuEntrySelected(object sender, PlayerIndexEventArgs e)
        {
            LoadingScreen.Load(ScreenManager, true, e.PlayerIndex,
                new SubGameScreenWhatsThePicture());
        }

        void SubGameScreenWordsearchMenuEntrySelected(object sender, PlayerIndexEventArgs e)
        {
            LoadingScreen.Load(ScreenManager, true, e.PlayerIndex,
                new SubGameScreenWordsearch());
        }

        void SubGameScreenHangmanMenuEntrySelected(object sender, PlayerIndexEventArgs e)
        {
            LoadingScreen.Load(ScreenManager, true, e.PlayerIndex,
                new SubGameScreenHangman());
        }

        void SubGameScreenMissingOperatorMenuEntrySelected(object sender, PlayerIndexEventArgs e)
        {
            LoadingScreen.Load(ScreenManager, true, e.PlayerIndex,
                new SubGameScreenMissingOperator());
        }

        void SubGameScreenMathsPictureMenuEntrySelected(object sender, PlayerIndexEventArgs e)
        {
            LoadingScreen.Load(ScreenManager, true, e.PlayerIndex,
                new SubGameScreenMathsPicture());
        }


        /// <summary>
        /// Second-edition handlers, wired up in createMenusBrainJump_2; they use the same
        /// LoadingScreen pattern as the first-edition ones.
        /// </summary>
        void ST_MONEYMenuEntrySelected(object sender, PlayerIndexEventArgs e)
        {
            LoadingScreen.Load(ScreenManager, true, e.PlayerIndex,
                new SubGameScreenMoney());
        }

        /// <summary>
        /// The sudoku entry launches SubGameScreenMathSudoku.
        /// </summary>
        void ST_SUDOKUMenuEntrySelected(object sender, PlayerIndexEventArgs e)
        {
            LoadingScreen.Load(ScreenManager, true, e.PlayerIndex,
                new SubGameScreenMathSudoku());
        }

        void ST_ANAGRAMMenuEntrySelected(object sender, PlayerIndexEventArgs e)
        {
            LoadingScreen.Load(ScreenManager, true, e.PlayerIndex,
                new SubGameScreenAnagram());
        }

        void ST_MEMORY_GAME_2MenuEntrySelected(object sender, PlayerIndexEventArgs e)
        {
            LoadingScreen.Load(ScreenManager, true, e.PlayerIndex,
                new SubGameScreenMemoryGame2());
        }

        void ST_ODD_ONE_OUTMenuEntrySelected(object sender, PlayerIndexEventArgs e)
        {
            LoadingScreen.Load(ScreenManager, true, e.PlayerIndex,
                new SubGameScreenOddOneOut());
        }

        void ST_IDENTIFY_COUNTRY_FLAGEntrySelected(object sender, PlayerIndexEventArgs e)
        {
            LoadingScreen.Load(ScreenManager, true, e.PlayerIndex,
                new SubGameScreenIdentifyCountryFlag());
        }

        void ST_GENERAL_KNOWLEDGE_COUNTRY_CAPITALMenuEntrySelected(object sender, PlayerIndexEventArgs e)
        {
            LoadingScreen.Load(ScreenManager, true, e.PlayerIndex,
                new SubGameScreenGeneralKnowledgeCountryCapital());
        }

        void ST_GENERAL_KNOWLEDGE_BOOKSEntrySelected(object sender, PlayerIndexEventArgs e)
        {
            LoadingScreen.Load(ScreenManager, true, e.PlayerIndex,
                new SubGameScreenGeneralKnowledgeBooks());
        }

        void ST_GENERAL_KNOWLEDGE_FILMSMenuEntrySelected(object sender, PlayerIndexEventArgs e)
        {
            LoadingScreen.Load(ScreenManager, true, e.PlayerIndex,
                new SubGameScreenGeneralKnowledgeFilms());
        }

        void ST_GENERAL_KNOWLEDGE_MUSIC_SEVENTIESMenuEntrySelected(object sender, PlayerIndexEventArgs e)
        {
            LoadingScreen.Load(ScreenManager, true, e.PlayerIndex,
                new SubGameScreenGeneralKnowledgeMusicSeventies());
        }

        void ST_GENERAL_KNOWLEDGE_MUSIC_EIGHTIESMenuEntrySelected(object sender, PlayerIndexEventArgs e)
        {
            LoadingScreen.Load(ScreenManager, true, e.PlayerIndex,
                new SubGameScreenGeneralKnowledgeMusicEighties());
        }

        void ST_GENERAL_KNOWLEDGE_MUSIC_NINETIESMenuEntrySelected(object sender, PlayerIndexEventArgs e)
        {
            LoadingScreen.Load(ScreenManager, true, e.PlayerIndex,
                new SubGameScreenGeneralKnowledgeMusicNineties());
        }

        void ST_GENERAL_KNOWLEDGE_MUSIC_NOUGHTIESMenuEntrySelected(object sender, PlayerIndexEventArgs e)
        {
            LoadingScreen.Load(ScreenManager, true, e.PlayerIndex,
                new SubGameScreenGeneralKnowledgeMusicNoughties());
        }


        /// <summary>
        /// Base Update runs first so that IsActive and the transition state are current before the
        /// hint sprites are adjusted.
        /// </summary>
        public override void Update(GameModelTime gameModelTime, bool otherScreenHasFocus, bool coveredByOtherScreen)
        {
            base.Update(gameModelTime, otherScreenHasFocus, coveredByOtherScreen);
            // While this menu has focus, the start and menu hints fade to invisible and the select
            // and back hints fade in, because this screen responds to select and back.
            if (IsActive)
            {
                ScreenManager.startSpriteXBoxControl.alphaTarget.value = 0.0f;
                ScreenManager.selectSpriteXBoxControl.alphaTarget.value = 1.0f;
                ScreenManager.backSpriteXBoxControl.alphaTarget.value = 1.0f;
                ScreenManager.menuSpriteXBoxControl.alphaTarget.value = 0.0f;
            }
        }       

        /// <summary>
        /// Draws the status area for the highlighted entry: a rotated category label, a rotated
        /// difficulty label, the subgame name, and either its statistics or "Not yet played". It
        /// also picks the panel tint.
        /// </summary>
        private void DrawSubGameStatus(SpriteBatch spriteBatch)
        {
            // When selection equals the entry count there is no entry to describe, and the
            // indexing below would read one slot beyond this edition's range, so nothing is drawn.
            if (MenuEntries.Count != selection)
            {
                // Turns the cursor position into a SUBGAME_TYPE value: unchanged in the first
                // edition, offset by ST_MONEY in the second. Both rely on the add order in the
                // matching createMenus method.
                int subGameStringIndex = (GameSettings.gameVersion == (int) VERSION_BRAIN_JUMP.VBJ_BRAINJUMP_1) ? (selection) : ((int)SUBGAME_TYPE.ST_MONEY + selection);

                Color textColor = Color.White;
                // Save data is indexed by difficulty first and subgame second, the same layout
                // canBePlayed uses.
                saveGameData = ScreenManager.saveGameData[(int)OptionsMenuScreen.currentDifficulty][subGameStringIndex];

                // Red with the label MATH is the fallback category; the branches below override it
                // for word, puzzle and knowledge games.
                Color fillColor = Color.Red;
                string puzzleString = "MATH";
                float miniGameStatusScale = 0.1f;
                SpriteFont miniGameStatusFont = ScreenManager.BigFont;
                float strScale = 1.0f;
                
                // The first edition groups its subgames by enum range: anything after Hangman is a
                // puzzle, anything after the picture game up to Hangman is a word game, and the
                // rest keep the MATH default.
                if (GameSettings.gameVersion == (int) VERSION_BRAIN_JUMP.VBJ_BRAINJUMP_1)
                {
                    if (subGameStringIndex > (int)SUBGAME_TYPE.ST_HANGMAN)
                    {
                        puzzleString = "PUZZLE";
                        fillColor = Color.Green;
                    }
                    else if (subGameStringIndex > (int)SUBGAME_TYPE.ST_WHATS_THE_PICTURE)
                    {
                        puzzleString = "WORDS";
                        fillColor = Color.Blue;
                    }
                }
                else
                {
                    // The second edition names its categories explicitly: Anagram is a word game,
                    // the second memory game and Odd One Out are puzzles, everything after Odd One
                    // Out is general knowledge, and Money and Sudoku keep the MATH default.
                    if (subGameStringIndex == (int)SUBGAME_TYPE.ST_ANAGRAM)
                    {
                        puzzleString = "WORDS";
                        fillColor = Color.Blue;
                    }
                    else if (subGameStringIndex == (int)SUBGAME_TYPE.ST_MEMORY_GAME_2 || subGameStringIndex == (int)SUBGAME_TYPE.ST_ODD_ONE_OUT)
                    {
                        puzzleString = "PUZZLE";
                        fillColor = Color.Green;
                    }
                    else if (subGameStringIndex > (int)SUBGAME_TYPE.ST_ODD_ONE_OUT)
                    {
                        puzzleString = "GENERAL\nKNOWLEDGE";
                        fillColor = Color.Yellow;
                        // The two-line GENERAL KNOWLEDGE label is drawn at 0.8 scale so it fits
                        // the space the shorter labels use.
                        strScale = 0.8f;
                    }
                }

               
                // "(Hard)" is the fallback, so any difficulty other than Easy or Medium is
                // labelled Hard.
                string subGameDifficulty = "(Hard)";
                float diffScale = 1.0f;
                switch (OptionsMenuScreen.currentDifficulty)
                {
                    case DIFFICULTY.D_EASY:
                        subGameDifficulty = "(Easy)";
                        break;
                    case DIFFICULTY.D_MEDIUM:
                        subGameDifficulty = "(Medium)";
                        // The longer "(Medium)" text is drawn at 0.7 scale so it fits in the same
                        // rotated slot.
                        diffScale = 0.7f;
                        break;
                }
                // Multiplying an XNA Color by 0.1 scales all four channels, so red becomes roughly
                // a tenth of full intensity; alpha is then forced back to 128 so the panel is a
                // dark, half-transparent tint rather than nearly invisible.
                fillColor = fillColor * miniGameStatusScale;
                fillColor.A = 128;
                // Writing to colorTarget instead of drawing the panel here lets the sprite system
                // move the panel towards the new tint whenever the highlight changes category.
                spriteSubGameMenuPanel.colorTarget.value = fillColor;
                //LOWER    
                spriteBatch.DrawString(miniGameStatusFont, puzzleString,
                    new Vector2(ScreenHelper.screenWidth * subGameTitleX - ScreenHelper.screenWidth * 0.070f,
                        ScreenHelper.screenHeight * subGameTitleY + ScreenHelper.screenHeight * (0.275f + 0.275f)),
                        textColor, MathHelper.ToRadians(-90.0f), new Vector2(0, 0), strScale, SpriteEffects.None, 0f);

                // Like the category label, the difficulty text is rotated by -90 degrees at x =
                // 0.36 of the width; it starts at 0.45 of the height, above the category label's
                // start at 0.825.
                spriteBatch.DrawString(miniGameStatusFont, subGameDifficulty,
                    new Vector2(ScreenHelper.screenWidth * subGameTitleX - ScreenHelper.screenWidth * 0.070f,
                        ScreenHelper.screenHeight * subGameTitleY + ScreenHelper.screenHeight * (0.175f)),
                        textColor, MathHelper.ToRadians(-90.0f), new Vector2(0, 0), diffScale, SpriteEffects.None, 0f);
                
                // The statistics block starts 0.1 of screen height below the subgame name, at the
                // same x.
                Vector2 nameVec = new Vector2(ScreenHelper.screenWidth * subGameProgressTitleX,
                        ScreenHelper.screenHeight * subGameTitleY + ScreenHelper.screenHeight * 0.100f);

                spriteBatch.DrawString(ScreenManager.BigFont, subGameNameStr[subGameStringIndex],
                                                        new Vector2(ScreenHelper.screenWidth * subGameProgressTitleX, 
                                                                    ScreenHelper.screenHeight * subGameTitleY),
                    textColor);

                // Statistics are shown only when at least one round has been played; a count of
                // zero or less shows the placeholder.
                string nameString = "Not yet played";
                if (saveGameData.roundsPlayed > 0)
                {
                    nameString = "Games played: " + saveGameData.roundsPlayed +
                        "\n" + "Last score: " + saveGameData.lastScore +
                        "\n" + "Average score: " + saveGameData.averageScore +
                        "\n" + "Highest score: " + saveGameData.highScore +
                        "\n" + "Games no incorrect answers: " + saveGameData.gamesNoWrongAnswers +
                        "\n" + "Games score greater than 90%: " + saveGameData.gamesScoredGreater90Percent +
                        "\n" + "Games score greater than 75%: " + saveGameData.gamesScoredGreater75Percent;
                }

                spriteBatch.DrawString(ScreenManager.SmallFont, nameString,
                    nameVec, textColor);
            }
        }

        /// <summary>
        /// Draws the menu.
        /// </summary>
        public override void Draw(GameModelTime gameModelTime)
        {
            // Get the graphics device etc from the screen manager
            SpriteBatch spriteBatch = ScreenManager.SpriteBatch;
            // The title is measured with the menu font so its origin is its centre, which centres
            // it horizontally at half the screen width.
            SpriteFont font = ScreenManager.MenuFont;
            // Entries start at fixed pixel coordinates (90, 110), not screen fractions, and each
            // following entry is placed below the previous one.
            Vector2 position = new Vector2(90.0f, 110.0f);

            Vector2 titlePosition = new Vector2(ScreenHelper.screenWidth * 0.500f, 80);
            Vector2 titleOrigin = font.MeasureString(menuTitle) / 2;
            Color titleColor = Color.White * TransitionAlpha;
            float titleScale = 1.25f;

            // Squaring the transition position makes the title move slowly at first and then
            // faster: a position of 0.5 gives 0.25, lifting the title 25 pixels, and a position of
            // 1 lifts it 100.
            float transitionOffSet = (float)Math.Pow(TransitionPosition, 2);

            titlePosition.Y -= transitionOffSet * 100;
            spriteBatch.Begin();
            // Draw each menu entry in turn
            for (int i = 0; i < menuEntries.Count; i++)
            {
                BrainJumpMenuEntry menuEntry = menuEntries[i];

                // An entry is bigger if it is selected.
                float scale;
                // In Dev builds entries shrink by 0.15 for each step away from the highlight: the
                // highlighted one is 1.25, three steps away is 0.80, and eight steps away would be
                // 0.05, which the clamp below raises to MIN_SCALE. Otherwise every entry is drawn
                // at 1.0.
                if (GameSettings.Dev)
                {
                    scale = 1.25f - 0.15f * Math.Abs(selection - i);
                }
                else
                {
                    scale = 1.00f;
                }
                // The second edition's longer list is drawn a further 10% smaller, giving 0.9
                // outside Dev.
                if (GameSettings.gameVersion == (int)VERSION_BRAIN_JUMP.VBJ_BRAINJUMP_2)
                {
                    scale *= 0.90f;
                }

                if (scale < MIN_SCALE)
                    scale = MIN_SCALE;

                // The highlight is shown only while this screen has focus, so a covering screen
                // never sees a highlighted entry here.
                bool isSelected = IsActive && (i == selection);

                menuEntry.Draw(this, position, isSelected, gameModelTime, scale);

                // Advancing by the scaled height keeps the spacing packed to each entry's actual
                // drawn size, so shrunken entries in Dev mode sit closer together.
                position.Y += scale * menuEntry.GetHeight(this); // Move down for next option
            }

            spriteBatch.DrawString(font, menuTitle, titlePosition, titleColor, 0,
                titleOrigin, titleScale, SpriteEffects.None, 0);

            // Status text and the screen manager's info string are drawn inside the same Begin/End
            // pair as the menu, after the entries.
            DrawSubGameStatus(spriteBatch);

            this.ScreenManager.DrawSubGameMenuScreenInfoString(spriteBatch);

            // The trial notice uses Purchase.IsTrialMode, while entry locking in canBePlayed reads
            // Guide.IsTrialMode.
            if (Purchase.IsTrialMode())
            {
                spriteBatch.DrawString(ScreenManager.SmallFont, "            Trial mode.\nPurchase full game for unlimited play.",
                        new Vector2(ScreenHelper.screenWidth * 0.375f,
                            ScreenHelper.screenHeight * 0.86f),
                            Color.White);
            }

            spriteBatch.End();
        }

        /// <summary>
        /// When the user cancels the menu, return to the main menu.
        /// </summary>
        protected override void OnCancel(PlayerIndex playerIndex)
        {
            // The panel sprite is registered with the shared SpriteManager, so it is removed here
            // before the screen is left.
            ScreenManager.SpriteManager.Remove(spriteSubGameMenuPanel);

            // The foreach casts each screen on the stack to BrainJumpGameScreen to ask whether it
            // is the main menu; if it is, the base cancel behaviour runs and no new main menu is
            // built.
            foreach( BrainJumpGameScreen screen in ScreenManager.screens)
            {
                if(screen.isMainMenu())
                {
                    base.OnCancel(playerIndex);
                    return;
                }
            }                  

            // With no main menu on the stack, a new one is added before this screen exits, so a
            // screen is always present to receive focus.
            ScreenManager.AddScreen(new MainMenuScreen(ScreenManager), playerIndex);
            ExitScreen();
        }
    }
}
