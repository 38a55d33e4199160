/*
 * Runs a hangman round. LoadContent builds a grid of 26 letter sprites once. Each OnStartRound
 * picks an unused word shorter than eight characters, shows one blank box per character plus a
 * clue, and attaches a one-shot condition package to every letter that fires when that letter is
 * in the selected state during play. A letter that occurs in the word sets gameModeNew to round
 * success, and the OnEndRoundSuccess override reveals the matching boxes but passes on to the base
 * only once every box is filled. Any other letter costs 2500 points and sets round failure, and
 * the OnEndRoundFailed override advances the hangman picture. HandleInput only moves a highlight
 * over the grid and does nothing while acceptDPad is 0.
 */
using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Input;

using Core; // SpriteCreation, SpriteStatic, Helper

namespace BrainJump
{
    class SubGameScreenHangman : SubGameScreen
    {
        // sprite choices consists of 13 picture per row
        const int spriteChoicesPerRow = 13;
        /// <summary>
        /// Placeholder shown in a word box whose character has not been found;
        /// UpdateSpriteWordToFind counts every box not holding it as found.
        /// </summary>
        const char CHAR_NOT_FOUND = '_';
        /// <summary>
        /// Words of this length or longer are rejected when a word is picked, so an answer holds at
        /// most 7 characters.
        /// </summary>
        const int MAX_WORD_TO_FIND_LENGTH = 8;

        /// <summary>
        /// Chosen again on every pick attempt; together with the word index it addresses
        /// wordChoices, where column 0 holds the answer and column 3 the clue.
        /// </summary>
        int wordChoiceSet;

        /// <summary>
        /// Answer for the current round in its stored case; letter matching always lowercases it
        /// first.
        /// </summary>
        StringWrapper wordCorrect = new StringWrapper();

        /// <summary>
        /// The letters 'a' to 'z' in grid order; HandleInput indexes this list with selectedEntry,
        /// so entries 0-12 form the top row and 13-25 the bottom row.
        /// </summary>
        List<SpriteTypeWrapper> spriteChoices = new List<SpriteTypeWrapper>();

        /// <summary>
        /// One box per character of the current answer, removed and rebuilt at every round start.
        /// </summary>
        List<SpriteTypeWrapper> spriteWordToFind = new List<SpriteTypeWrapper>();

        /// <summary>
        /// Recounted from zero by UpdateSpriteWordToFind; the word is complete when this equals
        /// wordToFindLength.
        /// </summary>
        IntWrapper numCorrect = new IntWrapper();// number of characters found
        IntWrapper wordToFindLength = new IntWrapper();
        SpriteSequence spriteHangman;
        float spriteHangmanStartX = ScreenHelper.screenWidth * 0.75f;
        float spriteHangmanStartY = ScreenHelper.screenHeight * 0.425f;
        float spriteWordToFindStartX = ScreenHelper.screenWidth * 0.155f;
        float spriteWordToFindStartY = ScreenHelper.screenHeight * 0.35f;
        /// <summary>
        /// Index of the hangman picture shown: 0 at round start, and reaching the last picture
        /// loses the round.
        /// </summary>
        IntWrapper spriteHangmanAnimationSet = new IntWrapper(); 
        /// <summary>
        /// While empty, Draw shows no clue.
        /// </summary>
        string clueString = "";
               
        public SubGameScreenHangman() : base()
        {
            // One round per play, so the guard in OnStartRound stops any later round.
            roundsLeftToPlay.value = maxRounds.value = 1;
        }

        public override void LoadContent()
        {
            base.LoadContent();
            helpString.assignment_equals(new StringWrapper(""));
            
            // The same step is used horizontally and vertically, so rows sit one cell width apart.
            float width     = ScreenHelper.screenWidth * 0.065f;
            char character  = 'a';
            for(int i=0;i<spriteChoicesPerRow;i++)
            {
                // The character <= 'z' guard stops filling after 26 letters: row 0 gets 'a' to
                // 'm', row 1 gets 'n' to 'z', and rows 2 to 12 add nothing.
                for (int j = 0; j < spriteChoicesPerRow && character <= 'z'; j++)
                {
                    // Example: 'p' is at i = 1, j = 2, giving (0.1 * screenWidth + 2 * width, 0.75
                    // * screenHeight + width).
                    Vector2 position = new Vector2(ScreenHelper.screenWidth * 0.1f + j * width, ScreenHelper.screenHeight * 0.75f + i * width);
                    Core.SpriteCreation sc = new Core.SpriteCreation(position, Core.Helper.NewSpriteStateSelectableAndVisible(), ScreenManager.TextureManager, ScreenManager.SmallFont, Color.Black, Core.SpriteCreation.DEFAULT_ALPHA_START, Core.SpriteCreation.DEFAULT_ALPHA_TARGET, Core.SpriteCreation.DEFAULT_ALPHA_TIME, 0, Core.SpriteCreation.DEFAULT_SCALE_TARGET, 1000, Core.SpriteCreation.DEFAULT_COLOR_START, Core.SpriteCreation.DEFAULT_COLOR_TARGET, Core.SpriteCreation.DEFAULT_COLOR_TIME);

                    SpriteTypeWrapper sprite = new SpriteTypeWrapper(sc, new CharWrapper(character), ScreenManager.TextureManager.Get("selectionSizeBox"),1.0f,80,80);
                    
                    spriteChoices.Add(sprite);
                    ScreenManager.SpriteManager.Add(sprite);
                    character++;

                    // Each letter gets its own package, built by Core.Helper from this sprite and
                    // the input state.
                    ScreenManager.ConditionManager.Add(Core.Helper.NewSpriteSelectedConditionPackage("SpriteTypeWrapper selected", ScreenManager.SpriteManager, sprite, ScreenManager.InputState));
                }
            }

            // hangman
            Vector2 positionHangman = new Vector2(spriteHangmanStartX, spriteHangmanStartY);
            Core.SpriteCreation scHangman = new Core.SpriteCreation(positionHangman, Core.Helper.NewSpriteStateVisible(), ScreenManager.TextureManager, ScreenManager.SmallFont, Color.Black);
            spriteHangman = new SpriteSequence(scHangman, BrainJump.ScreenManager.numHangmanPictures, ScreenManager.hangmanPicturePath);
            ScreenManager.SpriteManager.Add(spriteHangman);

            // round
            OnStartRound();
            ScreenManager.ConditionManager.Add(createRoundScoreZeroConditionPackage(null));
        }

        public override void UnloadContent()
        {
            base.UnloadContent();
        }

        public override void Update(GameModelTime gameModelTime, bool otherScreenHasFocus, bool coveredByOtherScreen)
        {
            base.Update(gameModelTime, otherScreenHasFocus, coveredByOtherScreen);

        }

        /// <summary>
        /// Lets the game respond to player input. Unlike the Update method,
        /// this will only be called when the gameplay screen is active.
        /// </summary>
        public override void HandleInput(InputState input)
        {
            base.HandleInput(input);
            
            // Set to 0 by OnEndRound, which freezes the cursor once the round is over.
            if (0 == acceptDPad.value) return;

            // Kept so that the click sound and the highlight swap happen only when the entry
            // actually changes.
            int previousSelectedEntry = selectedEntry.value;

            if (input.IsRepeatableLeft(ControllingPlayer))
            {
                // Wraps from the first letter to the last, e.g. 0 ('a') goes to 25 ('z').
                selectedEntry.value -= 1;
                if (selectedEntry.value < 0)
                    selectedEntry.value = spriteChoices.Count - 1;
            }
            if (input.IsRepeatableRight(ControllingPlayer))
            {
                selectedEntry.value += 1;
                if (!(selectedEntry.value < spriteChoices.Count))
                    selectedEntry.value = 0;
            }
            if (input.IsRepeatableUp(ControllingPlayer))
            {
                // Because the list holds exactly two rows of 13, moving up switches rows and keeps
                // the column: entry 3 ('d') gives -10, then 26 - 10 = 16 ('q').
                selectedEntry.value -= spriteChoicesPerRow;
                if (selectedEntry.value < 0)
                    selectedEntry.value = spriteChoices.Count + selectedEntry.value;
            }
            if (input.IsRepeatableDown(ControllingPlayer))
            {
                // Wraps back to the other row: 16 ('q') + 13 = 29, then 29 - 26 = 3 ('d').
                selectedEntry.value += spriteChoicesPerRow;
                if (!(selectedEntry.value < spriteChoices.Count))
                    selectedEntry.value = selectedEntry.value - spriteChoices.Count;
            }

            // make the sprite in focus as on top
            ScreenManager.SpriteManager.AddSpriteInFocus(spriteChoices[selectedEntry.value].unique_id.value);

            if (previousSelectedEntry != selectedEntry.value)
            {
                ScreenManager.AudioManager.PlayCue("button_click_version_25");

                // -1 means there was no earlier entry. Letters already selected are left alone, so
                // the cursor leaving them does not clear their selected state.
                if (-1 != previousSelectedEntry && !spriteChoices[previousSelectedEntry].spriteState.value.Get((int)SPRITE_STATE.SS_SELECTED))
                {
                    Core.Helper.SetSpriteStateSelectableAndVisible(spriteChoices[previousSelectedEntry].spriteState);
                }

                if (!spriteChoices[selectedEntry.value].spriteState.value.Get((int)SPRITE_STATE.SS_SELECTED))
                {
                    Core.Helper.SetSpriteStateSelectableAndVisibleAndHighlighted(spriteChoices[selectedEntry.value].spriteState);
                }
            }

            // The selection frame follows the current letter on every call, even when nothing
            // moved.
            spriteSelection.position = spriteChoices[selectedEntry.value].position;
        }

        /// <summary>
        /// This is called when the game should draw itself.
        /// </summary>
        public override void Draw(GameModelTime gameModelTime)
        {
            base.Draw(gameModelTime);

            SpriteBatch spriteBatch;
            spriteBatch         = ScreenManager.SpriteBatch;

            // The clue is drawn in its own Begin/End pair after the base screen has drawn.
            spriteBatch.Begin();

            if (clueString != "")
            {
                this.ScreenManager.SpriteBatch.DrawString(this.ScreenManager.MenuFont, clueString, new Vector2(ScreenHelper.screenWidth * 0.1f, ScreenHelper.screenHeight * 0.5f), Color.White, 0, new Vector2(0, 0), 1.0f, SpriteEffects.None, 0.0f);
            }
            spriteBatch.End();
        }

        // SpriteStatic selected
        ConditionPackage createSelectedCorrectSpriteConditionPackage(Core.Sprite sprite)
        {
            // One-shot package for a letter that occurs in the answer: it applies only in play and
            // only once the sprite's state matches the SS_SELECTED bit array, then colours the
            // letter correct, requests round success and removes itself.
            ConditionPackage conditionPackage = new ConditionPackage("sprite selected success");

            conditionPackage.conditionsContainer.conditions.Add(new TypeWrapperEqual("in play?", gameMode, new GameModeWrapper(GAME_MODE.GM_IN_PLAY)));
            conditionPackage.conditionsContainer.conditions.Add(new TypeWrapperOr("selected?", sprite.spriteState, Core.Helper.NewBitArrayWrapper((int)SPRITE_STATE.SS_MAX, (int)SPRITE_STATE.SS_SELECTED)));

            conditionPackage.actionsContainer.actions.Add(new ActionAssignmentEquals(sprite.colorTarget, new ColorWrapper(ScreenManager.ColorCorrect)));

            conditionPackage.actionsContainer.actions.Add(new ActionAssignmentEquals(gameModeNew, new GameModeWrapper(GAME_MODE.GM_ROUND_SUCCESS)));
            conditionPackage.actionsContainer.actions.Add(new ActionAudioManagerPlayCue(ScreenManager.AudioManager, "correct_sound"));

            conditionPackage.actionsContainer.actions.Add(new ActionDeleteOnExecute());

            return conditionPackage;
        }

        // SpriteStatic selected
        ConditionPackage createSelectedIncorrectSpriteConditionPackage(Core.Sprite sprite)
        {
            // One-shot package for a letter not in the answer: it colours the letter incorrect,
            // flags a wrong answer, takes 2500 from the round score and requests round failure.
            ConditionPackage conditionPackage = new ConditionPackage("sprite selected failure");

            conditionPackage.conditionsContainer.conditions.Add(new TypeWrapperEqual("in play?", gameMode, new GameModeWrapper(GAME_MODE.GM_IN_PLAY)));
            conditionPackage.conditionsContainer.conditions.Add(new TypeWrapperOr("selected?", sprite.spriteState, Core.Helper.NewBitArrayWrapper((int)SPRITE_STATE.SS_MAX, (int)SPRITE_STATE.SS_SELECTED)));

            conditionPackage.actionsContainer.actions.Add(new ActionAssignmentEquals(sprite.colorTarget, new ColorWrapper(ScreenManager.ColorIncorrect)));
            conditionPackage.actionsContainer.actions.Add(new ActionAssignmentEquals(anyWrongAnswers, new IntWrapper(1)));
            conditionPackage.actionsContainer.actions.Add(new ActionAssignmentSubtract(roundScore, new IntWrapper(2500)));

            conditionPackage.actionsContainer.actions.Add(new ActionAssignmentEquals(gameModeNew, new GameModeWrapper(GAME_MODE.GM_ROUND_FAILED)));
            conditionPackage.actionsContainer.actions.Add(new ActionAudioManagerPlayCue(ScreenManager.AudioManager, "incorrect_sound"));

            conditionPackage.actionsContainer.actions.Add(new ActionDeleteOnExecute());

            return conditionPackage;
        }

        /// <summary>
        /// Compares the lowercased character with each letter sprite and returns that sprite's
        /// selected bit; characters with no letter sprite, such as a space or a digit, give false.
        /// </summary>
        bool isSelected(char c)
        {
            for (int i = 0; i < spriteChoices.Count; i++)
            {
                if (char.ToLower(c) == spriteChoices[i].value().value_as_char())
                {
                    return spriteChoices[i].spriteState.value[(int)SPRITE_STATE.SS_SELECTED];
                }
            }

            return false;
        }

        // update the word to show with the found words
        void UpdateSpriteWordToFind()
        {
            // The count restarts at zero, so repeated calls do not add up. Example: for "Cat" with
            // 'c' and 't' selected, the boxes show "C_t" and numCorrect is 2.
            numCorrect.value = 0;
            for (int i = 0; i < wordCorrect.value.Length; i++)
            {

                spriteWordToFind[i].value().assignment_equals(new CharWrapper(isSelected(wordCorrect.value[i]) ? wordCorrect.value[i] : CHAR_NOT_FOUND));

                if (spriteWordToFind[i].value().value_as_char() != CHAR_NOT_FOUND)
                {
                    numCorrect.value++;
                }

            }
        }

        protected override void  OnEndRoundSuccess()
        {
            UpdateSpriteWordToFind();

            // A partial word leaves the round running, and only a fully revealed word reaches the
            // base success handling.
            if (numCorrect.value == wordToFindLength.value)
            {
                base.OnEndRoundSuccess();
            }
        }

        protected override void OnEndRound()
        {
            base.OnEndRound();
            // Every box shows its real character when the round ends, whatever the outcome.
            for (int i = 0; i < wordCorrect.value.Length; i++)
            {
                spriteWordToFind[i].value().assignment_equals(new CharWrapper(wordCorrect.value[i]));
                             
            }

            // get rid of D Pad
            acceptDPad.value = 0;
        }

        protected override void OnEndRoundFailed()
        {
            // Each wrong letter moves the drawing forward by one picture.
            spriteHangmanAnimationSet.value = spriteHangmanAnimationSet.value + 1;
            spriteHangman.animationManager.SetAnimationSet(spriteHangmanAnimationSet.value);

            // Example: with 7 pictures, the sixth wrong letter reaches set 6 and ends the round. A
            // round score of exactly 0 also ends it early, with the picture jumped to the last
            // one.
            if (spriteHangmanAnimationSet.value == BrainJump.ScreenManager.numHangmanPictures - 1 ||
                roundScore.value == 0)
            {
                spriteHangmanAnimationSet.value = BrainJump.ScreenManager.numHangmanPictures - 1;
                spriteHangman.animationManager.SetAnimationSet(spriteHangmanAnimationSet.value);
                roundScore.value = 0;
                base.OnEndRoundFailed();
                
            }
        }

        protected override void OnStartRound()
        {
            // No round starts once roundsLeftToPlay reaches 0.
            if (0 == roundsLeftToPlay.value) return;
            base.OnStartRound();

            // allow the D Pad
            acceptDPad.value = 1;

            // game grid
            if (this.spriteSelection != null)
            {
                // The selection sprite is created once and only made visible again on later
                // rounds.
                Core.Helper.SetSpriteStateVisible(spriteSelection.spriteState);
            }
            else
            {
                CreateSelectionSprite(1.0f);
            }

            selectedEntry.value = 0;
            
            // words are set in constants
            int wordsLeft = wordChoices.GetLength(1);
            // Once every word index has been used, the history is cleared so that picking can go
            // on.
            if (wordsLeft == wordIndicesSelected.Count)
            {
                wordIndicesSelected.Clear();
            }
            int wordIndex;

            bool reject;
            do
            {
                // The index ranges over the second dimension of wordChoices, while the set is
                // drawn again on each try.
                wordIndex = ScreenManager.Rand.Next(wordsLeft);
                wordChoiceSet = selectWordChoiceSet();
                wordCorrect.value = wordChoices[wordChoiceSet, wordIndex, 0];
                wordToFindLength.value = wordCorrect.value.Length;
                // A pick is rejected if it repeats the last answer index, repeats any used index,
                // or has 8 or more characters; the loop ends only once some word passes all three
                // checks.
                reject = ((wordIndex == previousRoundAnswerIndex) || (wordIndicesSelected.Contains(wordIndex) || wordToFindLength.value >= MAX_WORD_TO_FIND_LENGTH));
            } while (reject);

            // update previous
            previousRoundAnswerIndex = wordIndex;
            // The index is recorded whatever set it came from.
            wordIndicesSelected.Add(wordIndex);

            clueString = "clue: " + wordChoices[wordChoiceSet, wordIndex, 3];

            // set up sprites for the word

            // clean up
            foreach (SpriteTypeWrapper spriteTypeWrapper in spriteWordToFind)
            {
                // The old boxes are taken out of the sprite manager before the list is cleared, so
                // last round's boxes are no longer managed.
                ScreenManager.SpriteManager.Remove(spriteTypeWrapper);
            }
            spriteWordToFind.Clear();

            float width = ScreenHelper.screenWidth * 0.065f;
            for (int i = 0; i < wordCorrect.value.Length; i++)
            {
                Vector2 position = new Vector2(spriteWordToFindStartX + i * width, spriteWordToFindStartY);
                Core.SpriteCreation sc = new Core.SpriteCreation(position, Core.Helper.NewSpriteStateVisible(), ScreenManager.TextureManager, ScreenManager.SmallFont, Color.Black);

                SpriteTypeWrapper sprite = new SpriteTypeWrapper(sc, new CharWrapper(CHAR_NOT_FOUND), ScreenManager.TextureManager.Get("selectionSizeBox"), 1.0f, 80, 80);
                
                spriteWordToFind.Add(sprite);
                ScreenManager.SpriteManager.Add(sprite);
            }

            // Every letter is reset to selectable and visible, which clears last round's
            // selection, and gets a new package.
            for (int i = 0; i < spriteChoices.Count; i++)
            {
                // new game add a SpriteStatic select and its correct or incorrect actions
                Core.Helper.SetSpriteStateSelectableAndVisible(spriteChoices[i].spriteState);

                // determine if it a character in the word and update the correct flag
                bool spriteIsCorrect = -1 == wordCorrect.value.ToLower().IndexOf(spriteChoices[i].value().value_as_char()) ? false : true;

                // Membership is tested against the lowercased answer, so for "Cat" the letter 'c'
                // gets the correct package.
                spriteChoices[i].colorTarget.value = Color.White;
                if (spriteIsCorrect)
                {
                    ScreenManager.ConditionManager.Add(createSelectedCorrectSpriteConditionPackage(spriteChoices[i]));
                }
                else
                {
                    ScreenManager.ConditionManager.Add(createSelectedIncorrectSpriteConditionPackage(spriteChoices[i]));
                }
            }

            acceptDPad.value = 1;
            // The drawing restarts from the first picture.
            spriteHangmanAnimationSet.value = 0;
            spriteHangman.animationManager.SetAnimationSet(spriteHangmanAnimationSet.value);

            ScreenManager.ConditionManager.Add(createRoundScoreZeroConditionPackage(null));
        }

        /// <summary>
        /// HelpMessage
        /// </summary>
        /// <returns></returns>
        public override string HelpMessage()
        {
            return " Guess the word in\nless than 6 attempts!";
        }
        public override string ToString()
        {
            return "Hangman";
        }

        public override SUBGAME_TYPE SubGameType()
        {
            return SUBGAME_TYPE.ST_HANGMAN;
        }

        public override int StartingScore()
        {
            // Each wrong letter subtracts 2500, so on the hardest setting 30000 covers 12 misses
            // before the score reaches zero.
            switch (OptionsMenuScreen.currentDifficulty)
            {
                case DIFFICULTY.D_EASY: return 120000;
                case DIFFICULTY.D_MEDIUM: return 50000;
                default: return 30000;
            }
        }

        public override bool ShowScoreChange()
        {
            return false;
        }

    }
}
