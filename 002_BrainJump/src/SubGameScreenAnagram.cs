/*
 * Runs an anagram round. A word is picked from the shared word table, scrambled into a row of
 * selectable letter sprites, and shown above a row of blank slots. The player steers a selection
 * box left and right and must pick the letters in the order of the word; each correct pick fills
 * the next slot. A wrong pick locks input for one second and costs score. Update counts that
 * lockout down, and CreateLetters rebuilds every sprite at the start of each round.
 */
using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.GamerServices;
using Core;

namespace BrainJump
{
    internal class SubGameScreenAnagram : SubGameScreen
    {
        /// <summary>
        /// Shown in each answer slot until its letter is found, and replaced by the real letter
        /// when the round is lost.
        /// </summary>
        private const char CHAR_NOT_FOUND = '_';
        /// <summary>
        /// Words shorter than MIN_STRING_SIZE or longer than MAX_STRING_SIZE are rejected during
        /// selection, so a round has 4 to 8 letters.
        /// </summary>
        private const int MAX_STRING_SIZE = 8;
        private const int MIN_STRING_SIZE = 4;
        
        /// <summary>
        /// The scrambled letters the player picks from, ordered left to right; selectedEntry
        /// indexes into this list.
        /// </summary>
        private List<SpriteTypeWrapper> spriteChoices = new List<SpriteTypeWrapper>();
        /// <summary>
        /// The answer slots, one per letter of wordCorrect, in word order.
        /// </summary>
        private List<SpriteTypeWrapper> spriteLettersToFind = new List<SpriteTypeWrapper>();
        /// <summary>
        /// Upper-cased answer for the current round.
        /// </summary>
        private string wordCorrect;
        /// <summary>
        /// Counts down the lockout after a wrong pick; a negative value means no lockout is active.
        /// </summary>
        private int incorrectTimeInMs = -1;
        /// <summary>
        /// The wrongly picked sprite, restored when the lockout ends.
        /// </summary>
        private SpriteTypeWrapper spriteIncorrect;
        /// <summary>
        /// Position in wordCorrect of the next letter the player must pick; it equals the number of
        /// slots already filled.
        /// </summary>
        private int letterIndex;
        private string clueString = "";
        private Vector2 clueStringSize;

        public SubGameScreenAnagram()
            : base()
        { }

        public override void LoadContent()
        {
            base.LoadContent();
            OnStartRound();
        }

        public override void UnloadContent()
        {
            base.UnloadContent();
            // Removes this round's letter and slot sprites from the sprite manager, not just from
            // the local lists.
            ClearSprites();
        }

        public override void Update(GameModelTime gameModelTime, bool otherScreenHasFocus, bool coveredByOtherScreen)
        {
            base.Update(gameModelTime, otherScreenHasFocus, coveredByOtherScreen);
            // Only runs while a wrong-pick lockout set by HandleInput is active. When the timer
            // reaches zero or below, directional input is re-enabled, the wrong letter fades to
            // semi-transparent white and becomes selectable again, and the selection box is shown
            // again.
            if (incorrectTimeInMs >= 0)
            {
                incorrectTimeInMs -= gameModelTime.ElapsedGameTimeInMilliseconds;
                if (incorrectTimeInMs <= 0)
                {
                    acceptDPad.value = 1;
                    spriteIncorrect.colorTarget.value = ScreenManager.ColorWhiteSemiTransparent;
                    Helper.SetSpriteStateSelectableAndVisible(spriteIncorrect.spriteState);
                    Helper.SetSpriteStateVisible(spriteSelection.spriteState);
                }
            }
        }

        public override void HandleInput(InputState input)
        {
            base.HandleInput(input);

            // acceptDPad is 0 during a wrong-pick lockout and after a failed round, and all input
            // is ignored then.
            if (0 == acceptDPad.value)
                return;

            // Guards the indexing below before CreateLetters has filled the list.
            if (spriteChoices.Count == 0)
                return;

            int current_value = selectedEntry.value;
            // Left and right wrap around the row; with 5 letters, pressing left at index 0 moves
            // to index 4, and pressing right at 4 moves to 0.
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

            // Keeps the chosen letter in focus and moves the selection box onto it every frame.
            // The click sound plays only when the index actually changed.
            ScreenManager.SpriteManager.AddSpriteInFocus(spriteChoices[selectedEntry.value].unique_id.value);
            if (current_value != selectedEntry.value)
                ScreenManager.AudioManager.PlayCue("button_click_version_25");
            spriteSelection.position = spriteChoices[selectedEntry.value].position;

            PlayerIndex playerIndex;
            if (ScreenManager.InputState.IsSelectA(null, out playerIndex))
            {
                SpriteTypeWrapper sprite = spriteChoices[selectedEntry.value];
                // Letters that are no longer marked selectable do not react to the select button.
                if (sprite.spriteState.value.Get((int)SPRITE_STATE.SS_SELECTABLE))
                {
                    // Letters are compared by character rather than by sprite, so repeated letters
                    // in a word can be picked in any order.
                    if (sprite.value().value_as_char() == wordCorrect[letterIndex])
                    {
                        Helper.SetSpriteStateSelectedAndVisible(sprite.spriteState);
                        sprite.colorTarget.value = ScreenManager.ColorCorrect;
                        ScreenManager.AudioManager.PlayCue(Game1.CUE_NAME_SUCCESS);

                        // Fills the answer slot for this position, then advances to the next
                        // letter; filling the last slot ends the round as a success.
                        spriteLettersToFind[letterIndex].value().assignment_equals(new CharWrapper(wordCorrect[letterIndex]));
                        letterIndex++;
                        if (letterIndex == wordCorrect.Length)
                        {
                            gameModeNew.assignment_equals(new GameModeWrapper(GAME_MODE.GM_ROUND_SUCCESS));
                        }
                    }
                    else
                    {
                        // A wrong pick freezes input, turns the letter red and hides the selection
                        // box. It starts the 1000 ms lockout handled in Update and subtracts
                        // roundOverDelayInMs from the round score.
                        acceptDPad.value = 0;
                        sprite.colorTarget.value = ScreenManager.ColorIncorrect;
                        spriteIncorrect = sprite;
                        Helper.SetSpriteStateInvisible(spriteSelection.spriteState);
                        ScreenManager.AudioManager.PlayCue(Game1.CUE_NAME_FAILURE);
                        incorrectTimeInMs = 1000;
                        roundScore.value -= roundOverDelayInMs; //decrease more time
                    }
                }
            }
        }

        public override void Draw(GameModelTime gameModelTime)
        {
            base.Draw(gameModelTime);
            SpriteBatch spriteBatch = ScreenManager.SpriteBatch;
            spriteBatch.Begin();
            // The clue is only drawn while no help text is showing. The origin at half the
            // measured string size centres the text on the point at 40% of the width and 55% of
            // the height.
            if (helpString.value_as_string().Length == 0 && clueString != "")
            {
                spriteBatch.DrawString(ScreenManager.MenuFont, clueString, new Vector2(ScreenHelper.screenWidth * 0.4f, ScreenHelper.screenHeight * 0.55f),
                    Color.White, 0, new Vector2(clueStringSize.X * 0.5f, clueStringSize.Y * 0.5f), 1.0f, SpriteEffects.None, 0);
            }
            spriteBatch.End();
        }

        /// <summary>
        /// Removes both rows of sprites from the sprite manager and empties both lists.
        /// </summary>
        private void ClearSprites()
        {
            foreach (SpriteTypeWrapper sprite in spriteChoices)
            {
                ScreenManager.SpriteManager.Remove(sprite);
            }
            spriteChoices.Clear();

            foreach (SpriteTypeWrapper sprite in spriteLettersToFind)
            {
                ScreenManager.SpriteManager.Remove(sprite);
            }
            spriteLettersToFind.Clear();
        }

        /// <summary>
        /// Builds a new round. It clears the old sprites, picks an unused word, scrambles it, and
        /// creates the choice row and the answer-slot row, then resets the selection and letter
        /// position.
        /// </summary>
        private void CreateLetters()
        {
            // clear letters
            ClearSprites();

            acceptDPad.value = 1;
            // The selection sprite is created only on the first round and reused afterwards.
            if (null != spriteSelection)
            {
                Helper.SetSpriteStateVisible(spriteSelection.spriteState);
            }
            else
            {
                CreateSelectionSprite(1.0f);
            }
            selectedEntry.value = 0;

            // wordChoices is indexed as [set, word, field]. Field 0 holds the word and field 3 its
            // clue. Once every word index has been used, the used list is emptied so picking can
            // start over.
            int numChoices = wordChoices.GetLength(1);
            if (numChoices == wordIndicesSelected.Count)
                wordIndicesSelected.Clear();

            // select the set of choices based on the current difficulty
            int set = selectWordChoiceSet();

            // select word and extract the letters
            int wordIndex;
            // Draws random indices until one differs from the previous round, has not been used
            // yet, and has 4 to 8 letters.
            do
            {
                wordIndex = ScreenManager.Rand.Next(numChoices);
                wordCorrect = wordChoices[set, wordIndex, 0];
            } while (wordIndex == previousRoundAnswerIndex || wordIndicesSelected.Contains(wordIndex) ||
                wordCorrect.Length < MIN_STRING_SIZE || wordCorrect.Length > MAX_STRING_SIZE);
            wordIndicesSelected.Add(wordIndex);
            wordCorrect = wordCorrect.ToUpper();
            previousRoundAnswerIndex = wordIndex;

            // On hard difficulty no new clue is built.
            if (DIFFICULTY.D_HARD != OptionsMenuScreen.currentDifficulty)
            {
                clueString = "clue: " + wordChoices[set, wordIndex, 3];
                this.clueStringSize = ScreenManager.MenuFont.MeasureString(clueString);
            }

            string strCorrect = wordCorrect;
            strCorrect.ToLower();
            int numLetters = strCorrect.Length;

            // scramble the word
            string strWrong;
            // Builds a permutation by repeatedly removing a random character from a working copy.
            // The whole shuffle is retried whenever the result equals the answer, so the scrambled
            // row never spells the word directly.
            do
            {
                strWrong = "";
                string strWorking = strCorrect;
                do
                {
                    int index = ScreenManager.Rand.Next(strWorking.Length);
                    strWrong += strWorking[index];
                    strWorking = strWorking.Remove(index, 1);
                } while (strWrong.Length != strCorrect.Length);
            } while (strCorrect == strWrong);

            // add letters
            float textScale = 0.04f;
            // Letters sit 10% of the screen width apart, starting 4% of the width per letter left
            // of centre. For example, with 5 letters on a 1280-wide screen, xPos = 640 - 5*51.2 =
            // 384, so the letters sit at 384, 512, 640, 768 and 896.
            float xPos = ScreenHelper.screenWidth * 0.5f - numLetters * (ScreenHelper.screenWidth * textScale);
            for (int i = 0; i < numLetters; ++i)
            {
                Vector2 position = new Vector2(xPos + ScreenHelper.screenWidth * 0.1f * i, ScreenHelper.screenHeight * 0.7f);
                SpriteCreation spriteSettings = new SpriteCreation(position, Helper.NewSpriteStateSelectableAndVisible(), ScreenManager.TextureManager, ScreenManager.SmallFont, Color.Black,
                    SpriteCreation.DEFAULT_ALPHA_START, SpriteCreation.DEFAULT_ALPHA_TARGET, SpriteCreation.DEFAULT_ALPHA_TIME, 0f, SpriteCreation.DEFAULT_SCALE_TARGET,
                    1000, SpriteCreation.DEFAULT_COLOR_START, SpriteCreation.DEFAULT_COLOR_TARGET, SpriteCreation.DEFAULT_COLOR_TIME);
                SpriteTypeWrapper sprt = new SpriteTypeWrapper(spriteSettings, new CharWrapper(strWrong[i]), ScreenManager.TextureManager.Get("selectionSizeBox"), 1f, 80, 80);
                spriteChoices.Add(sprt);
                ScreenManager.SpriteManager.Add(sprt);
                // Each choice letter also gets a condition package that reacts when the sprite is
                // selected.
                ScreenManager.ConditionManager.Add(Helper.NewSpriteSelectedConditionPackage("SpriteTypeWrapper selected", ScreenManager.SpriteManager, sprt, ScreenManager.InputState));
            }

            // The answer slots use the same x positions as the choices but sit higher, at 40% of
            // the screen height. They are visible but not selectable and start as CHAR_NOT_FOUND.
            for (int i = 0; i < numLetters; ++i)
            {
                Vector2 position = new Vector2(xPos + ScreenHelper.screenWidth * 0.1f * i, ScreenHelper.screenHeight * 0.4f);
                SpriteCreation spriteSettings = new SpriteCreation(position, Helper.NewSpriteStateVisible(), ScreenManager.TextureManager, ScreenManager.SmallFont, Color.Black,
                    SpriteCreation.DEFAULT_ALPHA_START, SpriteCreation.DEFAULT_ALPHA_TARGET, SpriteCreation.DEFAULT_ALPHA_TIME, 0f, SpriteCreation.DEFAULT_SCALE_TARGET,
                    1000, SpriteCreation.DEFAULT_COLOR_START, SpriteCreation.DEFAULT_COLOR_TARGET, SpriteCreation.DEFAULT_COLOR_TIME);
                SpriteTypeWrapper sprt = new SpriteTypeWrapper(spriteSettings, new CharWrapper(CHAR_NOT_FOUND), ScreenManager.TextureManager.Get("selectionSizeBox"), 1f, 80, 80);
                spriteLettersToFind.Add(sprt);
                ScreenManager.SpriteManager.Add(sprt);
            }
            selectedEntry.value = 0;
            letterIndex = 0;
        }

        protected override void OnEndRoundFailed()
        {
            base.OnEndRoundFailed();
            // A failed round locks input, hides the selection box and reveals the whole word in
            // the answer slots.
            acceptDPad.value = 0;
            Helper.SetSpriteStateInvisible(spriteSelection.spriteState);
            ScreenManager.AudioManager.PlayCue("incorrect_sound");
            for (int i = 0; i < wordCorrect.Length; ++i)
                spriteLettersToFind[i].value().assignment_equals(new CharWrapper(wordCorrect[i]));
        }

        protected override void OnStartRound()
        {
            // Does nothing once no rounds are left. Otherwise it resets the round in the base
            // class, builds the letters, and registers the condition package that reacts to the
            // round score reaching zero.
            if (0 == roundsLeftToPlay.value)
                return;
            base.OnStartRound();
            CreateLetters();
            ScreenManager.ConditionManager.Add(createRoundScoreZeroConditionPackage(null));
        }

        public override string HelpMessage()
        {
            return "Click on each letter in\n   sequence to solve\n     the anagram";
        }

        public override Vector2 helpStringPosition()
        {
            return new Vector2(ScreenHelper.screenWidth * 0.5f, ScreenHelper.screenHeight * 0.55f);
        }

        public override string ToString()
        {
            return "Anagram";
        }

        public override SUBGAME_TYPE SubGameType()
        {
            return SUBGAME_TYPE.ST_ANAGRAM;
        }

        /// <summary>
        /// The starting score acts as the round's time budget. Easy gives 50000 and every other
        /// difficulty gives 25000.
        /// </summary>
        public override int StartingScore()
        {
            switch (OptionsMenuScreen.currentDifficulty)
            {
                case DIFFICULTY.D_EASY:
                    // give a longer time for easy difficulty
                    return 50000;
                case DIFFICULTY.D_MEDIUM:
                    return 25000;
                default:
                    return 25000;
            }
        }
    }
}
