/*
 * Runs the spelling sub-game: three choice sprites show spellings of one word, one of which
 * matches the stored correct spelling, and the player picks one. LoadContent builds the three
 * sprites with their controller button icons and input conditions, then starts the first round.
 * Each OnStartRound draws a fresh word through generateWordChoices, which fills the sprites and
 * records which sprite holds the correct spelling. It then gives each sprite a package that ends
 * the round as a success or a failure when that sprite is selected during play.
 */
using System.Collections.Generic;
using Core;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace BrainJump
{
    internal class SubGameScreenSpelling : SubGameScreen
    {
        /// <summary>
        /// Number of spellings per word and of choice sprites. generateWordChoices reads spellings
        /// 0 to 2 of the chosen word.
        /// </summary>
        private const int choicesPerWord = 3;
        /// <summary>
        /// First index into wordChoices, chosen by selectWordChoiceSet each round.
        /// </summary>
        private int wordChoiceSet;
        /// <summary>
        /// The sprite whose text equals wordCorrect. It is set to the first sprite in LoadContent
        /// and replaced by each generateWordChoices.
        /// </summary>
        private SpriteTypeWrapper spriteChoiceCorrect;
        /// <summary>
        /// Spelling 0 of the chosen word, treated as the correct one.
        /// </summary>
        private StringWrapper wordCorrect = new StringWrapper();
        private List<SpriteTypeWrapper> spriteChoices = new List<SpriteTypeWrapper>();

        public SubGameScreenSpelling()
        {
        }

        /// <summary>
        /// Fires when the game is in play and this sprite's state tests positive against a mask
        /// built for SS_SELECTED. It ends the round as a success and tints the sprite with the
        /// correct colour.
        /// </summary>
        private ConditionPackage createSelectedCorrectSpriteConditionPackage(SpriteTypeWrapper sprite)
        {
            var cp = new ConditionPackage("sprite selected success");
            cp.conditionsContainer.conditions.Add(new TypeWrapperEqual("in play?", gameMode,
                new GameModeWrapper(GAME_MODE.GM_IN_PLAY)));
            cp.conditionsContainer.conditions.Add(new TypeWrapperOr("selected?", sprite.spriteState, Helper.NewBitArrayWrapper((int)SPRITE_STATE.SS_MAX, (int)SPRITE_STATE.SS_SELECTED)));

            cp.actionsContainer.actions.Add(new ActionAssignmentEquals(gameModeNew,
                new GameModeWrapper(GAME_MODE.GM_ROUND_SUCCESS)));
            cp.actionsContainer.actions.Add(new ActionAssignmentEquals(sprite.colorTarget,
                new ColorWrapper(ScreenManager.ColorCorrect)));
            return cp;
        }

        /// <summary>
        /// Has the same trigger as the success package, but fails the round and tints this sprite
        /// with the incorrect colour. spriteChoiceCorrect is read when the package is built, so it
        /// must already point at this round's correct sprite.
        /// </summary>
        private ConditionPackage createSelectedIncorrectSpriteConditionPackage(SpriteTypeWrapper sprite)
        {
            var cp = new ConditionPackage("sprite selected failure");
            cp.conditionsContainer.conditions.Add(new TypeWrapperEqual("in play?", gameMode,
                new GameModeWrapper(GAME_MODE.GM_IN_PLAY)));
            cp.conditionsContainer.conditions.Add(new TypeWrapperOr("selected?", sprite.spriteState, Helper.NewBitArrayWrapper((int)SPRITE_STATE.SS_MAX, (int)SPRITE_STATE.SS_SELECTED)));

            cp.actionsContainer.actions.Add(new ActionAssignmentEquals(gameModeNew,
                new GameModeWrapper(GAME_MODE.GM_ROUND_FAILED)));
            cp.actionsContainer.actions.Add(new ActionAssignmentEquals(sprite.colorTarget,
                new ColorWrapper(ScreenManager.ColorIncorrect)));

            // light up the correct word as well, with correct highlighting
            cp.actionsContainer.actions.Add(new ActionAssignmentEquals(spriteChoiceCorrect.colorTarget,
                new ColorWrapper(ScreenManager.ColorCorrect)));
            return cp;
        }

        public override void LoadContent()
        {
            base.LoadContent();

            // "choice"
            Texture2D choiceTexture = ScreenManager.TextureManager.Get("choiceLong");

            // spell me this
            for (int j = 0; j < choicesPerWord; ++j)
            {
                // Choices sit at 25%, 50% and 75% of the width. The middle one is lower, at 80% of
                // the height, and the others at 65%.
                Vector2 position = new Vector2(ScreenHelper.screenWidth * 0.25f + ScreenHelper.screenWidth * 0.25f * j,
                    (1 == j) ? ScreenHelper.screenHeight * 0.8f : ScreenHelper.screenHeight * 0.65f);
                var spriteCreation = new SpriteCreation(position, Helper.NewSpriteStateSelectableAndVisible(),
                    ScreenManager.TextureManager,
                    ScreenManager.SmallFont, Color.Black, SpriteCreation.DEFAULT_ALPHA_START, SpriteCreation.DEFAULT_ALPHA_TARGET,
                    SpriteCreation.DEFAULT_ALPHA_TIME, SpriteCreation.DEFAULT_SCALE_START, SpriteCreation.DEFAULT_SCALE_TARGET,
                    1000, ScreenManager.ColorWhiteSemiTransparent, ScreenManager.ColorWhiteSemiTransparent, SpriteCreation.DEFAULT_COLOR_TIME
                    );
                var sprite = new SpriteTypeWrapper(spriteCreation,
                    new StringWrapper("<undefined>"), choiceTexture, 1f, choiceTexture.Width, choiceTexture.Height);

                // Gives spriteChoiceCorrect a first value before generateWordChoices replaces it.
                if (null == spriteChoiceCorrect)
                {
                    spriteChoiceCorrect = sprite;
                }

                spriteChoices.Add(sprite);

                // Links controller button j to choice j. The icon for that button is drawn 19.5%
                // of the width to the left.
                ScreenManager.ConditionManager.Add(createXboxControllerSpriteCondition(j, sprite));

                float xPos = position.X - ScreenHelper.screenWidth * 0.195f;
                SpriteCreation creationXButton = new SpriteCreation(new Vector2(xPos, position.Y), Helper.NewSpriteStateVisible(), ScreenManager.TextureManager,
                    ScreenManager.SmallFont, Color.White            
                    );
                var spriteXControl = new SpriteXBoxControl(creationXButton, XboxControlFromIterator(j));
                ScreenManager.SpriteManager.Add(spriteXControl);
                ScreenManager.SpriteManager.Add(sprite);
            }
            // The first round starts only after all three sprites exist, since generateWordChoices
            // indexes spriteChoices 0 to 2.
            OnStartRound();
        }

        public override void UnloadContent()
        {
            base.UnloadContent();
        }

        private void generateWordChoices()
        {
            // Number of words per set, the second dimension of wordChoices.
            int numChoices = wordChoices.GetLength(1);

            // Once every word has been used, the used list is cleared so words can come up again.
            if (numChoices == wordIndicesSelected.Count)
            {
                // generated all possible words, reset
                wordIndicesSelected.Clear();
            }
            int answerIndex = previousRoundAnswerIndex;
            // Redraws until the word is neither last round's answer nor already used. After a
            // reset the previous answer is still excluded, so no word comes twice in a row.
            do
            {
                answerIndex = ScreenManager.Rand.Next(numChoices);
            }
            while (answerIndex == previousRoundAnswerIndex || wordIndicesSelected.Contains(answerIndex));
            previousRoundAnswerIndex = answerIndex;
            wordIndicesSelected.Add(answerIndex);

            wordChoiceSet = selectWordChoiceSet();
            wordCorrect.assignment_equals(new StringWrapper(wordChoices[wordChoiceSet, answerIndex, 0]));

            // assign a correct word
            int options = choicesPerWord;
            // Spellings are rotated from a random start. With start 2, sprites 0, 1 and 2 get
            // spellings 2, 0 and 1, so the correct spelling lands on sprite (3 - start) % 3.
            int correctlySpeltChoice = ScreenManager.Rand.Next(options);
            for ( int i = 0; i < options; ++i)
            {
                spriteChoices[i].value().assignment_equals(new StringWrapper(wordChoices[wordChoiceSet, answerIndex, correctlySpeltChoice]));
                ++correctlySpeltChoice;
                if (correctlySpeltChoice == options)
                {
                    correctlySpeltChoice = 0;
                }
            }

            // The correct sprite is found again by comparing text. If two spellings were equal,
            // the first matching sprite would win.
            spriteChoiceCorrect = null;
            // loop through options to see which is correct
            foreach ( SpriteTypeWrapper spriteSpellMe in spriteChoices)
            {
                string spriteString = spriteSpellMe.value().value_as_string();
                if (wordCorrect.value_as_string() == spriteString)
                {
                    spriteChoiceCorrect = spriteSpellMe;

                    // The round-score-zero package is tied to this round's correct sprite.
                    ScreenManager.ConditionManager.Add(createRoundScoreZeroConditionPackage(spriteChoiceCorrect));
                    break;
                }
            }
        }

        public override void Update(GameModelTime gameModelTime, bool otherScreenHasFocus, bool coveredByOtherScreen)
        {
            base.Update(gameModelTime, otherScreenHasFocus, coveredByOtherScreen);
        }

        public override void HandleInput(InputState input)
        {
            base.HandleInput(input);

            if (0 == acceptDPad.value)
            {
                return;
            }
        }

        public override void Draw(GameModelTime gameModelTime)
        {
            base.Draw(gameModelTime);
        }

        protected override void OnStartRound()
        {
            if (0 == roundsLeftToPlay.value)
            {
                return;
            }

            base.OnStartRound();

            generateWordChoices();

            foreach (SpriteTypeWrapper sprite in spriteChoices)
            {
                // Sets both the current and the target colour, so last round's tint is cleared at
                // once rather than faded.
                Helper.SetSpriteStateSelectableAndVisible(sprite.spriteState);
                sprite.colorTarget.value = ScreenManager.ColorWhiteSemiTransparent;
                sprite.color.value = ScreenManager.ColorWhiteSemiTransparent;

                // Compares against the sprite found by generateWordChoices, which ran just above.
                if (sprite.Equals(spriteChoiceCorrect))
                {
                    // card being clicked creates a delay
                    ScreenManager.ConditionManager.Add(createSelectedCorrectSpriteConditionPackage(sprite));
                }
                else
                {
                    ScreenManager.ConditionManager.Add(createSelectedIncorrectSpriteConditionPackage(sprite));
                }
            }
        }

        public override string HelpMessage()
        {
            return "Select the word which is\n   spelt correctly";
        }

        public override string ToString()
        {
            return "Spelling";
        }

        public override SUBGAME_TYPE SubGameType()
        {
            return SUBGAME_TYPE.ST_SPELLING;
        }

        public override int StartingScore()
        {
            int val = 0;

            switch (OptionsMenuScreen.currentDifficulty)
            {
                case DIFFICULTY.D_EASY:
                    val = 12000;
                    break;
                case DIFFICULTY.D_MEDIUM:
                    val = 5000;
                    break;
                // Easy starts at 12000 and medium at 5000. Hard and any unlisted difficulty get
                // 2500.
                case DIFFICULTY.D_HARD:
                default:
                    val = 2500;
                    break;

            }
            return val;
        }
    }
}
