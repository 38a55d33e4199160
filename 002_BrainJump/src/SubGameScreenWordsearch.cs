/*
 * Builds an 8 by 8 word search from grid sprites, hides up to three words in it and lists them on
 * the right. spriteChoices holds the cells in row-major order, gridWords records each placed
 * word's start cell and step, and renderableGridWords holds each word's label at the same index.
 * OnStartRound calls generateWordChoices, which pairs selectRandomWordChoice with
 * placeWordChoiceInGrid through the fields wordChoiceSet, wordIndex and wordChoiceLength and then
 * fills the empty cells with random letters. Update treats a newly selected cell at a word's start
 * as a find and any other cell as a miss, and it ends the round once every placed word is found.
 */
using System;
using System.Collections.Generic;

using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Graphics;

using Core;

namespace BrainJump
{
    class SubGameScreenWordsearch : SubGameScreen
    {
        /// <summary>
        /// Cells per row and per column, so the grid has 64 cells; a word must be shorter than this
        /// to be placed.
        /// </summary>
        const int spriteChoicesPerRow = 8;
        /// <summary>
        /// Marks a cell no word has written to yet; placement may write only on such a cell or on a
        /// matching letter, and generateWordChoices replaces the rest with random letters.
        /// </summary>
        const char NULL_GRID_CHAR = '_';

        /// <summary>
        /// One placed word: its text, its first cell, and a step of -1, 0 or 1 on each axis, so
        /// letter k sits at the start plus k times the step.
        /// </summary>
        class GridWord
        {
            public string str;
            public int startX;
            public int startY;
            public int dirX;
            public int dirY;
            /// <summary>
            /// Set when the player clicks the start cell or when RevealWords shows the word.
            /// </summary>
            public bool found;
            public GridWord(string _str, int _startX, int _startY, int _dirX, int _dirY)
            {
                str = _str;
                startX = _startX;
                startY = _startY;
                dirX = _dirX;
                dirY = _dirY;

                found = false;
            }
        }
        List<GridWord> gridWords = new List<GridWord>();
        /// <summary>
        /// Labels for the word list, in the same order as gridWords so one index serves both.
        /// </summary>
        List<SpriteNoTextureStringWrapper> renderableGridWords = new List<SpriteNoTextureStringWrapper>();
        List<bool> wordFound = new List<bool>();
        
        /// <summary>
        /// Words still to place; generateWordChoices counts it down from 3.
        /// </summary>
        int numWordsInGrid = 3;
        /// <summary>
        /// Words the player has found; the round succeeds when this reaches gridWords.Count.
        /// </summary>
        int numWordsRevealed = 0;
  
        List<SpriteTypeWrapper> spriteChoices = new List<SpriteTypeWrapper>();

        /// <summary>
        /// Cell spacing is 5% of the screen width on both axes; the grid starts at 27.5% across and
        /// 25% down, and the word list at 80% across and 30% down.
        /// </summary>
        float spriteOffset = ScreenHelper.screenWidth * 0.05f;
        float spriteGridStartX = ScreenHelper.screenWidth * 0.275f;
        float spriteGridStartY = ScreenHelper.screenHeight * 0.25f;
        float wordToFindStartX = ScreenHelper.screenWidth * 0.8f;
        float wordToFindStartY = ScreenHelper.screenHeight * 0.3f;
        const float spriteScale = 0.8f;
        /// <summary>
        /// Scratch state for the word being placed: generateWordChoices sets wordChoiceSet,
        /// selectRandomWordChoice then sets wordIndex and wordChoiceLength, and
        /// placeWordChoiceInGrid reads all three, so the calls must run in that order.
        /// </summary>
        int wordChoiceSet;
        /// <summary>
        /// Number of entries per set, read from the second dimension of wordChoices in
        /// generateWordChoices.
        /// </summary>
        int wordsPerDifficulty;
        int wordIndex;
        int wordChoiceLength;

        public SubGameScreenWordsearch()
            : base()
        {
            roundsLeftToPlay.value = maxRounds.value = 1;
        }

        void RandomiseGrid()
        {
            
        }

        public override void LoadContent()
        {
            base.LoadContent();

            Texture2D selectionTex = ScreenManager.TextureManager.Get("selectionSizeBox");

            // Row j is the outer loop and column i the inner one, so cell (i, j) lands at list
            // index i + j * 8, the order getGridSprite relies on.
            for (int j = 0; j < spriteChoicesPerRow; ++j)
            {
                for (int i = 0; i < spriteChoicesPerRow; ++i)
                {
                    Vector2 pos = new Vector2(spriteGridStartX + i * spriteOffset, spriteGridStartY + j * spriteOffset);

                    SpriteCreation sc = new SpriteCreation(
                        pos,
                        Helper.NewSpriteStateSelectableAndVisible(),
                        ScreenManager.TextureManager,
                        ScreenManager.SmallFont,
                        Color.Black, SpriteCreation.DEFAULT_ALPHA_START, SpriteCreation.DEFAULT_ALPHA_TARGET, SpriteCreation.DEFAULT_ALPHA_TIME,
                        0.0f, spriteScale,
                        1000, SpriteCreation.DEFAULT_COLOR_START, SpriteCreation.DEFAULT_COLOR_TARGET, SpriteCreation.DEFAULT_COLOR_TIME);

                    // Every cell starts as NULL_GRID_CHAR and uses the selection box texture.
                    SpriteTypeWrapper sprite = new SpriteTypeWrapper(sc,
                        new CharWrapper(NULL_GRID_CHAR),
                        selectionTex, 1.0f, 80, 80);

                    spriteChoices.Add(sprite);

                    ScreenManager.SpriteManager.Add(sprite);
                    // Each cell gets its own selected-condition package from Helper.
                    ScreenManager.ConditionManager.Add(Helper.NewSpriteSelectedConditionPackage("SpriteTypeWrapper selected", ScreenManager.SpriteManager, sprite, ScreenManager.InputState));
                }
            }

            // Highlights the cell under the cursor before any input arrives.
            Helper.SetSpriteStateSelectableAndVisibleAndHighlighted(spriteChoices[selectedEntry.value].spriteState);

            // Words are placed here, after all 64 cells exist, because placement reads and writes
            // those cells.
            OnStartRound();

            ConditionPackage cp = createRoundScoreZeroConditionPackage(null);// null because there isn't a scorecount
            ScreenManager.ConditionManager.Add(cp);
        }

        public override void UnloadContent()
        {
            base.UnloadContent();
        }

        public override void Update(GameModelTime gameModelTime, bool otherScreenHasFocus, bool coveredByOtherScreen)
        {
            base.Update(gameModelTime, otherScreenHasFocus, coveredByOtherScreen);

            // for each grid sprite
            for (int j = 0; j < spriteChoicesPerRow; ++j)
            {
                for (int i = 0; i < spriteChoicesPerRow; ++i)
                {
                    // Every frame checks all 64 cells for one that is visible, selected and still
                    // selectable.
                    SpriteTypeWrapper gridSprite = getGridSprite(i, j);
                    // if that sprite has been clicked
                    if (gridSprite.spriteState.value[(int)SPRITE_STATE.SS_VISIBLE] &&
                        gridSprite.spriteState.value[(int)SPRITE_STATE.SS_SELECTED] &&
                        gridSprite.spriteState.value[(int)SPRITE_STATE.SS_SELECTABLE]) // newly clicked: handled once
                    {
                        // check if sprite corresponds to an element in the grid words
                        int wordIndex = getGridWordIndex(i, j);
                        // if the sprite clicked on is a starting point to a word
                        if(wordIndex != -1)
                        {
                            GridWord gridWord = gridWords[wordIndex];
                            // A word already found is skipped, so clicking its start again neither
                            // scores nor plays a sound.
                            if(gridWord.found == false)
                            {
                                gridWord.found = true;
                                ++numWordsRevealed;
                                // Colours the word's cells one after another: a five-letter word's
                                // letters start changing at 0, 150, 300, 450 and 600 ms.
                                for(int k = 0; k < gridWord.str.Length; ++k)
                                {
                                    SpriteTypeWrapper gridSpriteInWord = getGridSprite(gridWord.startX + k * gridWord.dirX, gridWord.startY + k * gridWord.dirY);
                                    // a letter where another word still to find starts stays selectable
                                    int startOfWord = getGridWordIndex(gridWord.startX + k * gridWord.dirX, gridWord.startY + k * gridWord.dirY);
                                    // The clicked word's own start cell had found set just above,
                                    // so it is switched to selected-and-visible like the other
                                    // letters.
                                    if (-1 == startOfWord || gridWords[startOfWord].found)
                                        Helper.SetSpriteStateSelectedAndVisible(gridSpriteInWord.spriteState);
                                    gridSpriteInWord.color.value = Color.White;
                                    gridSpriteInWord.colorTarget.value = ScreenManager.ColorCorrect;
                                    gridSpriteInWord.colorTimeInMS.value = k * 150;
                                }
                                // mark the word to find as found
                                renderableGridWords[wordIndex].color.value = Color.White;
                                renderableGridWords[wordIndex].colorTarget.value = ScreenManager.ColorCorrect;
                                ScreenManager.AudioManager.PlayCue("correct_sound");
                            }
                        }
                        else
                        {
                            // sprite clicked that doesn't correspond to a word
                            gridSprite.color.value = Color.White;
                            // Only start cells are matched, so clicking a letter inside a word
                            // that is not its first letter is also a miss.
                            gridSprite.colorTarget.value = ScreenManager.ColorIncorrect;
                            gridSprite.colorTimeInMS.value = 500;
                            Helper.SetSpriteStateSelectedAndVisible(gridSprite.spriteState);
                            // Each miss takes 2500 from roundScore.
                            roundScore.value -= 2500;
                            anyWrongAnswers.value = 1;
                            ScreenManager.AudioManager.PlayCue("incorrect_sound");
                        }
                    }
                }
            }
            // if all the words have been discovered
            if (gridWords.Count == numWordsRevealed)
            {
                // The mode check limits success to a round in play; an empty grid also matches the
                // count, but OnStartRound has already set GM_ROUND_FAILED in that case.
                if (GAME_MODE.GM_IN_PLAY == gameMode.value)
                {
                    OnEndRoundSuccess();
                }
            }
        }

        public override void HandleInput(InputState input)
        {
            base.HandleInput(input);

            if (0 == acceptDPad.value)
                return;

            // Cursor moves wrap around the 64 cells: left from 0 goes to 63, right from a row end
            // continues on the next row, up from 3 gives -5 and wraps to 59 in the same column,
            // and down from 60 gives 68 and wraps to 4. The checks are separate ifs, so directions
            // pressed together all apply in one frame.
            int prevSelEntry = selectedEntry.value;
            if (input.IsRepeatableLeft(ControllingPlayer))
            {
                selectedEntry.value -= 1;
                if (selectedEntry.value < 0)
                    selectedEntry.value = spriteChoices.Count - 1;
            }
            if (input.IsRepeatableRight(ControllingPlayer))
            {
                selectedEntry.value += 1;
                if (selectedEntry.value >= spriteChoices.Count)
                    selectedEntry.value = 0;
            }
            if (input.IsRepeatableUp(ControllingPlayer))
            {
                selectedEntry.value -= spriteChoicesPerRow;
                if (selectedEntry.value < 0)
                    selectedEntry.value = spriteChoices.Count + selectedEntry.value;
            }
            if (input.IsRepeatableDown(ControllingPlayer))
            {
                selectedEntry.value += spriteChoicesPerRow;
                if (selectedEntry.value >= spriteChoices.Count)
                    selectedEntry.value = selectedEntry.value - spriteChoices.Count;
            }

            ScreenManager.SpriteManager.AddSpriteInFocus(spriteChoices[selectedEntry.value].unique_id.value);

            // On a move, the old cell loses its highlight and the new cell gains it, but cells
            // already selected, whether found or wrong letters, keep their state and colour.
            if (prevSelEntry != selectedEntry.value)
            {
                ScreenManager.AudioManager.PlayCue("button_click_version_25");
                if (-1 != prevSelEntry && false == spriteChoices[prevSelEntry].spriteState.value.Get((int)SPRITE_STATE.SS_SELECTED))
                {
                    Helper.SetSpriteStateSelectableAndVisible(spriteChoices[prevSelEntry].spriteState);
                }
                if (false == spriteChoices[selectedEntry.value].spriteState.value.Get((int)SPRITE_STATE.SS_SELECTED))
                {
                    Helper.SetSpriteStateSelectableAndVisibleAndHighlighted(spriteChoices[selectedEntry.value].spriteState);
                }
            }
            // The selection sprite made in OnStartRound follows the cursor.
            spriteSelection.position = spriteChoices[selectedEntry.value].position;
        }

        public override void Draw(GameModelTime gameModelTime)
        {
            base.Draw(gameModelTime);
        }

        /// <summary>
        /// Picks a word index not in wordIndicesSelected whose word has fewer than 8 letters, and
        /// clears that record once every index has been used. It draws at most 10 times: if the
        /// tenth draw still fails, triesLeft reaches 0 and it returns false, while a success on
        /// that draw skips the decrement and returns true.
        /// </summary>
        bool selectRandomWordChoice()
        {
            // if all indices have already been selected
            if (wordIndicesSelected.Count == wordsPerDifficulty)
            {// reset the indices, so we choose a word totally at random
                wordIndicesSelected.Clear();
            }

            int triesLeft = 10;

            do
            {
                wordIndex = ScreenManager.Rand.Next(wordsPerDifficulty);
                // must be shorter than 8 characters, because that's the height of the grid
                wordChoiceLength = wordChoices[wordChoiceSet, wordIndex, 0].Length;
            } while ((wordIndicesSelected.Contains(wordIndex) == true || wordChoiceLength >= spriteChoicesPerRow) && --triesLeft != 0);

            if (triesLeft != 0)
            {
                wordIndicesSelected.Add(wordIndex);
                return true;
            }
            return false;
        }

        /// <summary>
        /// Row-major lookup with x as column and y as row, so (3, 2) gives index 19; callers keep
        /// both values in 0 to 7.
        /// </summary>
        SpriteTypeWrapper getGridSprite(int x, int y)
        {
            return spriteChoices[x + y * spriteChoicesPerRow];
        }

        /// <summary>
        /// Matches start cells only, so a word's other letters give -1.
        /// </summary>
        int getGridWordIndex(int x, int y)
        {
            for (int i = 0; i < gridWords.Count; ++i)
            {
                if (gridWords[i].startX == x && gridWords[i].startY == y)
                {
                    return i;
                }
            }
            return -1;
        }

        /// <summary>
        /// Keeping start cells unique lets getGridWordIndex map a clicked cell to at most one word.
        /// </summary>
        bool canStartWordHere(int x, int y)
        {
            // the given x,y can be used as a starting point of a word
            return (-1 == getGridWordIndex(x, y));
        }

        /// <summary>
        /// The direction count depends on difficulty: easy picks right or down, medium adds left
        /// and up, and any other setting adds the four diagonals. Up to nine random direction and
        /// start pairs are tried for a free start cell, and the tenth pass returns false. A letter
        /// clash on the chosen path returns false without a retry, which leaves the next attempt to
        /// generateWordChoices.
        /// </summary>
        bool placeWordChoiceInGrid()
        {
            int dx = 0, dy = 0;
            int maxDirections = 0;
            switch (OptionsMenuScreen.currentDifficulty)
            {
                case DIFFICULTY.D_EASY:
                    maxDirections = 2;
                    break;
                case DIFFICULTY.D_MEDIUM:
                    maxDirections = 4;
                    break;
                default:
                    maxDirections = 8;
                    break;
            }

            // find a random position in the grid that either:
            // - is empty
            // - contains a char that crosses with the word
            int startX = -1, startY = -1;
            int timeout = 0;
            do
            {
                if (++timeout == 10)
                {
                    return false;
                }

                // randomise the direction that the word will be printed
                dx = dy = 0;
                switch (ScreenManager.Rand.Next(maxDirections))
                {
                    case 0: dx = 1; break;
                    case 1: dy = 1; break;
                    case 2: dx = -1; break;
                    case 3: dy = -1; break;
                    case 4: dx = 1; dy = 1; break;
                    case 5: dx = 1; dy = -1; break;
                    case 6: dx = -1; dy = 1; break;
                    default: dx = -1; dy = -1; break;
                }

                // The start range keeps the word inside the grid. Moving forward on an axis, the
                // start is 0 to 7 minus the length, so a 5-letter word starts at 0 to 2 and ends
                // at most on 6. Moving backwards, the length is added, giving 5 to 7, and the last
                // letter lands on 1 to 3. With no step on an axis, any of the 8 values works. max
                // is 0 only for an 8-letter word, which selectRandomWordChoice rejects.
                if (dx == 0)
                {
                    startX = ScreenManager.Rand.Next(spriteChoicesPerRow);
                }
                else
                {
                    int max = spriteChoicesPerRow - wordChoiceLength;
                    if (max == 0)
                    {
                        startX = ScreenManager.Rand.Next(spriteChoicesPerRow);
                    }
                    else
                    {
                        startX = ScreenManager.Rand.Next(max);
                        if (dx == -1) // if we are printing the word backwards, we need to push the startX forward
                        {
                            startX += (wordChoiceLength);
                        }
                    }
                }

                if (dy == 0)
                {
                    startY = ScreenManager.Rand.Next(spriteChoicesPerRow);
                }
                else
                {
                    int max = spriteChoicesPerRow - wordChoiceLength;
                    if (max == 0)
                    {
                        startY = ScreenManager.Rand.Next(spriteChoicesPerRow);
                    }
                    else
                    {
                        startY = ScreenManager.Rand.Next(max);
                        if (dy == -1) // if we are printing the word backwards, we need to push the startY forward
                        {
                            startY += (wordChoiceLength);
                        }
                    }
                }
            }while(canStartWordHere(startX, startY) == false);// check whether there are any grid words that have the same start x,y

            // at this point we have a word that has a start grid location, IF AND ONLY IF, all the characters along the chosen direction does not intersect with any other chars
            // we need to null check the other chars first
            int tempCheckX = startX;
            int tempCheckY = startY;
            // The whole path is checked before the writing loop below, so a rejected word leaves
            // no partial letters in the grid.
            for (int j = 0; j < wordChoiceLength; ++j)
            {
                SpriteTypeWrapper sprite = getGridSprite(tempCheckX, tempCheckY);
                // we're not bothered about the letter being the same as the character we want to insert, that's fine because we're only going to overwrite the letter with the same letter
                // but we don't want it to have been changed to a different letter other than NULL_GRID_CHAR
                char c = sprite.value().value_as_char();
                if (c != NULL_GRID_CHAR &&
                   c != wordChoices[wordChoiceSet, wordIndex,0][j])
                {
                    return false;// if there's a char already at that location, we've not found a place yet
                }

                tempCheckX += dx;
                tempCheckY += dy;
            }

            tempCheckX = startX;
            tempCheckY = startY;
            for (int j = 0; j < wordChoiceLength; ++j)
            {
                SpriteTypeWrapper sprite = getGridSprite(tempCheckX, tempCheckY);
                sprite.value().assignment_equals(new CharWrapper(wordChoices[wordChoiceSet, wordIndex, 0][j]));
                tempCheckX += dx;
                tempCheckY += dy;
            }

            string word = wordChoices[wordChoiceSet, wordIndex, 0];
            // The word is recorded in the same call that adds its label, which keeps gridWords and
            // renderableGridWords index-aligned.
            gridWords.Add(new GridWord(word, startX, startY, dx, dy));

            // Each new label sits 10% of the screen height below the one before it.
            Vector2 pos = new Vector2(wordToFindStartX, wordToFindStartY + renderableGridWords.Count * (ScreenHelper.screenHeight * 0.1f));
            SpriteCreation sc = new SpriteCreation(
                pos,
                Helper.NewSpriteStateSelectableAndVisible(),
                ScreenManager.TextureManager,
                ScreenManager.MenuFont,
                Color.White, SpriteCreation.DEFAULT_ALPHA_START, SpriteCreation.DEFAULT_ALPHA_TARGET, SpriteCreation.DEFAULT_ALPHA_TIME,
                0.0f, 1.5f,
                1000, Color.White, Color.White, SpriteCreation.DEFAULT_COLOR_TIME);
            SpriteNoTextureStringWrapper renderable = new SpriteNoTextureStringWrapper(sc, word);
            renderable.drawTextWhenGamePaused = false;
            renderableGridWords.Add(renderable);
            ScreenManager.SpriteManager.Add(renderable);
            
            return true;
        }

        /// <summary>
        /// Makes up to 19 attempts, each choosing a set and a word and then trying to place it,
        /// until three words are placed. Fewer words may fit, so the win check uses gridWords.Count
        /// rather than 3. Returns false when no word fits, and the cells then keep NULL_GRID_CHAR.
        /// </summary>
        protected bool generateWordChoices()
        {
            wordsPerDifficulty = wordChoices.GetLength(1);
            int triesLeft = 20;

            // try to place each word in the word choices in the grid
            while (numWordsInGrid != 0 && --triesLeft != 0)
            {
                wordChoiceSet = selectWordChoiceSet();
                if (selectRandomWordChoice())
                {
                    // try to place the chosen word
                    if (placeWordChoiceInGrid())
                    {
                        --numWordsInGrid;
                    }
                }
            }

            // if any words were successfully placed
            if (gridWords.Count > 0)
            {
                // for each element in the grid
                // if the square is empty, let's fill it with a random character
                foreach(SpriteTypeWrapper element in spriteChoices)
                {
                    if (NULL_GRID_CHAR == element.value().value_as_char())
                    {
                        // A random lowercase letter, 'a' plus 0 to 25.
                        element.value().assignment_equals(new CharWrapper((char)('a' + ScreenManager.Rand.Next(26))));
                    }
                }
                return true;
            }
            return false;
        }

        /// <summary>
        /// Marks every unfound word as found and colours its cells with the same 150 ms stagger as
        /// a find, without changing numWordsRevealed.
        /// </summary>
        void RevealWords()
        {
            foreach (GridWord w in gridWords)
            {
                if (w.found == false)
                {
                    w.found = true;
                    // find all sprites affected by this word and highlight them
                    for (int i = 0; i < w.str.Length; ++i)
                    {
                        SpriteTypeWrapper gridSpriteInWord = getGridSprite(w.startX + i * w.dirX, w.startY + i * w.dirY);
                        Helper.SetSpriteStateSelectedAndVisible(gridSpriteInWord.spriteState);
                        gridSpriteInWord.color.value = Color.White;
                        gridSpriteInWord.colorTarget.value = ScreenManager.ColorCorrect;
                        gridSpriteInWord.colorTimeInMS.value = 150 * i;
                    }
                }
            }
        }

        protected override void OnEndRoundFailed()
        {
            base.OnEndRoundFailed();
            // Shows the words the player missed once the base failure handling has run.
            RevealWords();
        }

        protected override void OnStartRound()
        {
            if (roundsLeftToPlay.value == 0)
                return;

            base.OnStartRound();

            // Creates the cursor sprite at the cell scale; HandleInput moves it.
            CreateSelectionSprite(spriteScale);

            // If no word could be placed, the round fails at once.
            gameMode.value = generateWordChoices() ? GAME_MODE.GM_IN_PLAY : GAME_MODE.GM_ROUND_FAILED;
        }

        public override int RoundOverDelayInMs()
        {
            return 6000;
        }

        public override string HelpMessage()
        {
            return "The words listed on the right\n  are hidden in this grid.\n Select the first letter of\n   a word to highlight it";
        }
        public override string ToString()
        {
            return "Wordsearch";
        }
        public override SUBGAME_TYPE SubGameType()
        { return SUBGAME_TYPE.ST_WORDSEARCH; }

        public override int StartingScore()
        {
            switch (OptionsMenuScreen.currentDifficulty)
            {
                case DIFFICULTY.D_EASY:
                    return 80000;
                case DIFFICULTY.D_MEDIUM:
                    return 50000;
                default:
                    return 25000;
            }
        }

        public override bool ShowScoreChange()
        {
            return false;
        }
    }
}
