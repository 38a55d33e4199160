/*
 * Runs a round-based puzzle: the player sees two integers and a result with the operator replaced
 * by '?', and picks one of the operator choice sprites. LoadContent builds the choice sprites and
 * their controller icons once, then starts the first round. OnStartRound picks a problem that
 * exactly one operator solves and adds condition packages to the shared ConditionManager. Those
 * packages watch gameMode and each sprite's selected bit, recolor sprites and write gameModeNew to
 * end the round as a success or a failure. Draw shows the question while in play and the solved
 * equation afterwards.
 */
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Core;

namespace BrainJump
{
    /// <summary>
    /// Missing operator type subgame
    /// </summary>
    class SubGameScreenMissingOperator : SubGameScreen
    {
        /// <summary>
        /// The sprite that is the correct answer to the question
        /// </summary>
        SpriteTypeWrapper spriteChoiceCorrect;

        /// <summary>
        /// A list of all the answer classes
        /// </summary>
        List<SpriteTypeWrapper> spriteChoices = new List<SpriteTypeWrapper>();

        /// <summary>
        /// The question problem's string
        /// </summary>
        string questionString = "";
        
        /// <summary>
        /// The size of the question string
        /// </summary>
        Vector2 questionStringSize;

        /// <summary>
        /// The answer problem's string
        /// </summary>
        string answerString = "";

        /// <summary>
        /// The size of the answer string
        /// </summary>
        Vector2 answerStringSize;
        #region Initialization

        public SubGameScreenMissingOperator()
        {
        }

        public override void LoadContent()
        {
            base.LoadContent();

            // Fetched once and passed to every option along with its width and height.
            Texture2D choiceShortTexture = ScreenManager.TextureManager.Get("choiceShort");

            for (int i = 0; i < (int)ARITHMETIC_OPERATER_TYPE.AO_MAX; ++i)
            {
                // Indices 0 and 2 sit at 0.25 and 0.75 of the width, 70% down. Index 1 sits in the
                // centre at 80% and index 3 in the centre at 60%. On an 800x600 screen they land
                // at (200,420), (400,480), (600,420) and (400,360), a diamond.
                Vector2 position = new Vector2((3 != i) ? (ScreenHelper.screenWidth * 0.25f) + ((ScreenHelper.screenWidth * 0.25f) * i) : (ScreenHelper.screenWidth * 0.25f) + ((ScreenHelper.screenWidth * 0.25f) * 1.0f),
                    (1 == i) ? ScreenHelper.screenHeight * 0.8f
                    : (3 == i) ? ScreenHelper.screenHeight * 0.6f
                    : ScreenHelper.screenHeight * 0.7f);

                SpriteCreation spriteCreation = new SpriteCreation(position,
                    Helper.NewSpriteStateSelectableAndVisible(),
                    ScreenManager.TextureManager, ScreenManager.SmallFont,
                    Color.Black);

                // The character follows the index: 0 is '+', 1 is '-', 2 is 'x', and 3 or more is
                // '/'. The first option created stands as the correct choice until OnStartRound
                // replaces it, so the field is non-null before any failure package reads it.
                SpriteTypeWrapper option = new SpriteTypeWrapper(spriteCreation,
                    new CharWrapper((0 == i) ? '+' : (1 == i) ? '-' : (2 == i) ? 'x' : '/'),
                    choiceShortTexture, 1f, choiceShortTexture.Width, choiceShortTexture.Height);

                // Set the correct answer
                if (null == spriteChoiceCorrect)
                    spriteChoiceCorrect = option;

                // The list keeps loop-index order, which OnStartRound relies on when it indexes
                // spriteChoices by the operator type.
                spriteChoices.Add(option);

                // Add selected conditions for the sprites
                ScreenManager.ConditionManager.Add(createXboxControllerSpriteCondition(i, option));

                // Each controller icon is drawn 10% of the screen width left of its option at the
                // same height, visible but not selectable. XboxControlFromIterator is given the
                // same index.
                SpriteCreation controlCreation = new SpriteCreation(
                    new Vector2(position.X - (ScreenHelper.screenWidth * 0.1f), position.Y),
                    Helper.NewSpriteStateVisible(),
                    ScreenManager.TextureManager, ScreenManager.SmallFont,
                    Color.White);
                SpriteXBoxControl spriteController = new SpriteXBoxControl(
                    controlCreation,
                    XboxControlFromIterator(i));

                ScreenManager.SpriteManager.Add(spriteController);
                ScreenManager.SpriteManager.Add(option);
            }

            // Set the initial round
            OnStartRound();
        }
        #endregion

        #region Methods

        public override void UnloadContent()
        {
            base.UnloadContent();
        }

        public override void Update(GameModelTime gameModelTime,
                               bool otherScreenHasFocus, bool coveredByOtherScreen)
        {
            base.Update(gameModelTime, otherScreenHasFocus, coveredByOtherScreen);
        }

        public override void HandleInput(InputState input)
        {
            base.HandleInput(input);

            if (acceptDPad.value == 0)
            {
            }
        }

        public override void Draw(GameModelTime gameModelTime)
        {
            base.Draw(gameModelTime);

            SpriteBatch spriteBatch = ScreenManager.SpriteBatch;
            // This separate batch begins after the base draw has run, so the text goes over what
            // the base screen drew.
            spriteBatch.Begin();

            // The question shows only while gameMode is in play. In any other mode, the answer
            // string built in the same OnStartRound call reveals the full equation instead.
            if ("" != questionString && gameMode.value == GAME_MODE.GM_IN_PLAY)
            {
                // Half the measured size is the origin, so the text is centred on (width/2, 40% of
                // height). At a textScale of 1 on an 800x600 screen, a 200x40 string spans x 300
                // to 500 around y 240.
                this.ScreenManager.SpriteBatch.DrawString(this.ScreenManager.MenuFont, questionString, new Vector2(ScreenHelper.screenWidth / 2.0f, ScreenHelper.screenHeight * 0.4f),
                    Color.White, 0, new Vector2(questionStringSize.X / 2.0f, questionStringSize.Y / 2.0f), this.ScreenManager.textScale, SpriteEffects.None, 0);
            }
            else if ("" != answerString)
            {
                this.ScreenManager.SpriteBatch.DrawString(this.ScreenManager.MenuFont, answerString, new Vector2(ScreenHelper.screenWidth / 2.0f, ScreenHelper.screenHeight * 0.4f),
                    Color.White, 0, new Vector2(answerStringSize.X / 2.0f, answerStringSize.Y / 2.0f), this.ScreenManager.textScale, SpriteEffects.None, 0);
            }

            spriteBatch.End();
        }

        /// <summary>
        /// A method that creates a condition package for the correct selected sprite
        /// </summary>
        private ConditionPackage createSelectedCorrectSpriteConditionPackage(Sprite sprite)
        {
            // Triggers when the game is in play and the sprite's state is checked against a mask
            // of SS_MAX bits with only SS_SELECTED set. It paints the sprite with ColorCorrect,
            // then requests GM_ROUND_SUCCESS through gameModeNew, and ends with
            // ActionDeleteOnExecute.
            ConditionPackage conditionPackage = new ConditionPackage("sprite selected success");
            conditionPackage.conditionsContainer.conditions.Add(new TypeWrapperEqual("in play?",
                gameMode,
                new GameModeWrapper(GAME_MODE.GM_IN_PLAY)));
            conditionPackage.conditionsContainer.conditions.Add(new TypeWrapperOr("selected?",
                sprite.spriteState,
                Helper.NewBitArrayWrapper((int)SPRITE_STATE.SS_MAX, (int)SPRITE_STATE.SS_SELECTED)));
            conditionPackage.actionsContainer.actions.Add(new ActionAssignmentEquals(
                sprite.colorTarget,
                new ColorWrapper(ScreenManager.ColorCorrect)));
            conditionPackage.actionsContainer.actions.Add(new ActionAssignmentEquals(
                gameModeNew,
                new GameModeWrapper(GAME_MODE.GM_ROUND_SUCCESS)));
            conditionPackage.actionsContainer.actions.Add(new ActionDeleteOnExecute());

            return conditionPackage;
        }

        /// <summary>
        /// A method that creates a condition package for the incorrect selected sprites
        /// </summary>
        private ConditionPackage createSelectedIncorrectSpriteConditionPackage(Sprite sprite)
        {
            // Uses the same trigger as the success package, but requests GM_ROUND_FAILED, paints
            // the chosen sprite with ColorIncorrect and paints the correct sprite with
            // ColorCorrect. It reads spriteChoiceCorrect when built, so it has to be created after
            // OnStartRound assigns this round's correct sprite.
            ConditionPackage conditionPackage = new ConditionPackage("sprite selected failure");
            conditionPackage.conditionsContainer.conditions.Add(new TypeWrapperEqual("in play?",
                gameMode,
                new GameModeWrapper(GAME_MODE.GM_IN_PLAY)));
            conditionPackage.conditionsContainer.conditions.Add(new TypeWrapperOr("selected?",
                 sprite.spriteState,
                Helper.NewBitArrayWrapper((int)SPRITE_STATE.SS_MAX, (int)SPRITE_STATE.SS_SELECTED)));
            conditionPackage.actionsContainer.actions.Add(new ActionAssignmentEquals(
                gameModeNew,
                new GameModeWrapper(GAME_MODE.GM_ROUND_FAILED)));
            conditionPackage.actionsContainer.actions.Add(new ActionAssignmentEquals(
                sprite.colorTarget,
                new ColorWrapper(ScreenManager.ColorIncorrect)));
            conditionPackage.actionsContainer.actions.Add(new ActionAssignmentEquals(
                spriteChoiceCorrect.colorTarget,
                new ColorWrapper(ScreenManager.ColorCorrect)));
            conditionPackage.actionsContainer.actions.Add(new ActionDeleteOnExecute());

            return conditionPackage;
        }

        /// <summary>
        /// Overridden show round.
        /// </summary>
        protected override void OnStartRound()
        {
            // If there are no more rounds left don update
            if (0 == roundsLeftToPlay.value)
                return;

            // Update the round counter
            base.OnStartRound();

            // Create an arithmetic problem
            List<int> arithmeticProblemOperands = new List<int>();
            int arithmeticProblemAnswer = 0;
            // AO_MAX is only a starting value; CreateArithmeticProblem fills the operands, the
            // operator type and the answer through the ref parameters.
            ARITHMETIC_OPERATER_TYPE arithmeticOperatorType = ARITHMETIC_OPERATER_TYPE.AO_MAX;

            int operationCounter = 0;
            // Draws again until exactly one operator fits and the answer differs from
            // previousRoundAnswerIndex. That gives the round a single correct choice and keeps it
            // from repeating the last answer.
            do
            {
                CreateArithmeticProblem(ref arithmeticProblemOperands, ref arithmeticOperatorType,
                    ref arithmeticProblemAnswer);

                // Counts how many of the four operators, in integer arithmetic, turn the two
                // operands into the answer. For 2 ? 2 = 4, both + and x match, giving 2, so the
                // problem is drawn again. For 6 ? 3 = 2, only / matches, giving 1, and the problem
                // is kept. Division truncates, so 7 ? 2 = 3 counts a / match.
                operationCounter = 0;
                operationCounter += ((arithmeticProblemOperands[0] + arithmeticProblemOperands[1]))
                    == arithmeticProblemAnswer ? 1 : 0;
                operationCounter += ((arithmeticProblemOperands[0] - arithmeticProblemOperands[1]))
                    == arithmeticProblemAnswer ? 1 : 0;
                operationCounter += ((arithmeticProblemOperands[0] * arithmeticProblemOperands[1]))
                    == arithmeticProblemAnswer ? 1 : 0;
                operationCounter += ((arithmeticProblemOperands[0] / arithmeticProblemOperands[1]))
                    == arithmeticProblemAnswer ? 1 : 0;
            } while (previousRoundAnswerIndex == arithmeticProblemAnswer ||
                1 != operationCounter);
            // Kept for the next round's comparison in the loop condition above.
            previousRoundAnswerIndex = arithmeticProblemAnswer;

            // Operands 6 and 3 with answer 2 give "6 ? 3 = 2".
            questionString = arithmeticProblemOperands[0] + " ? " +
                arithmeticProblemOperands[1] + " = " + arithmeticProblemAnswer;
            // The measured size becomes the draw origin. Next, the correct sprite is found by
            // indexing spriteChoices with the operator type. That lines up only because
            // LoadContent added the sprites in operator-index order.
            questionStringSize = ScreenManager.BigFont.MeasureString(questionString);

            // Create the answer for the arithmetic operation
            spriteChoiceCorrect = spriteChoices[(int)arithmeticOperatorType];

            // Create the string for the problem
            answerString = arithmeticProblemOperands[0] + " " + spriteChoiceCorrect + " " +
                arithmeticProblemOperands[1] + " = " + arithmeticProblemAnswer;
            answerStringSize = ScreenManager.BigFont.MeasureString(answerString);

            // Select the correct operand sprite and a choice of wrong operand sprites
            for (int i = 0; i < spriteChoices.Count; i++)
            {
                // Every round resets each choice to selectable and visible and sets both colors to
                // white. This undoes the recoloring done by the previous round's packages.
                Helper.SetSpriteStateSelectableAndVisible(spriteChoices[i].spriteState);

                // Set the sprite's color
                spriteChoices[i].colorTarget.value = Color.White;
                spriteChoices[i].color.value = Color.White;

                // Set the selected sprite condition
                if (spriteChoiceCorrect == spriteChoices[i])
                {
                    // The correct sprite gets the success package plus the inherited
                    // round-score-zero package; every other sprite gets a failure package. A round
                    // therefore adds one package per choice plus one more.
                    ScreenManager.ConditionManager.Add(
                        createSelectedCorrectSpriteConditionPackage(spriteChoices[i]));
                    ScreenManager.ConditionManager.Add(
                        createRoundScoreZeroConditionPackage(spriteChoiceCorrect));
                    
                }
                else
                {
                    ScreenManager.ConditionManager.Add(
                        createSelectedIncorrectSpriteConditionPackage(spriteChoices[i]));
                }
            }
        }

        #endregion

        #region HelperMethods

        /// <summary>
        /// overridden help strings.
        /// </summary>
        public override string HelpMessage()
        {
            // The leading spaces and the newline lay the prompt out on two lines.
            return "  Which mathematical symbol is\nrequired to complete the problem?";
        }

        public override string ToString()
        {
            return "Missing operator";
        }

        public override SUBGAME_TYPE SubGameType()
        {
            return SUBGAME_TYPE.ST_MISSING_OPERATOR;
        }

        public override int StartingScore()
        {
            // Easy and medium return fixed starting scores; every other difficulty returns the
            // inherited roundOverDelayInMs value.
            switch (OptionsMenuScreen.currentDifficulty)
            {
                case DIFFICULTY.D_EASY:
                    return 12000;
                case DIFFICULTY.D_MEDIUM:
                    return 5000;
                default:
                    return roundOverDelayInMs;
            }
        }

        public override Vector2 helpStringPosition()
        {
            // Centred horizontally at 28% of the height, above the question text drawn at 40%.
            return new Vector2(ScreenHelper.screenWidth * 0.5f, ScreenHelper.screenHeight * 0.28f);
        }
        #endregion
    }
}
