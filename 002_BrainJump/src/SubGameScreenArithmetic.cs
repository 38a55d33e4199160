/*
 * Runs a multiple-choice arithmetic round. Three answer sprites are created once in LoadContent,
 * and each round OnStartRound generates a problem whose result differs from the previous round.
 * The correct result is placed on a random sprite, and the other two get distinct nearby wrong
 * values. A pair of condition packages per sprite detects a selection: picking the sprite whose
 * value matches the correct one ends the round as a success, and any other pick ends it as a
 * failure. Either way, the question text is replaced by the full equation with its answer.
 */
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.GamerServices;
using Core;

// arithmetic subgames

namespace BrainJump
{
    internal class SubGameScreenArithmetic : SubGameScreen
    {
        /// <summary>
        /// The three answer sprites, left to right.
        /// </summary>
        private List<SpriteTypeWrapper> spriteChoices = new List<SpriteTypeWrapper>();
        /// <summary>
        /// Points at the sprite holding the correct result for the current round. The condition
        /// packages compare each selected sprite's value against this sprite's value.
        /// </summary>
        private SpriteTypeWrapper spriteChoiceCorrect = null;
        private SpriteNoTextureStringWrapper renderableQuestion = null;
        /// <summary>
        /// Holds the question shown while playing, such as "3 + 4 = ?".
        /// </summary>
        private StringWrapper questionString = new StringWrapper();
        /// <summary>
        /// Holds the same equation with its result, shown once the round ends.
        /// </summary>
        private StringWrapper answerString = new StringWrapper();

        public SubGameScreenArithmetic()
            : base()
        { }

        public override void LoadContent()
        {
            base.LoadContent();

            // Creates three choices at 25%, 50% and 75% of the screen width. The middle one sits
            // lower, at 80% of the height instead of 70%. Each has a controller-button icon 10% of
            // the width to its left and a controller condition for its index.
            Microsoft.Xna.Framework.Graphics.Texture2D texChoice = ScreenManager.TextureManager.Get("choiceShort");
            for (int i = 0; i < 3; ++i)
            {
                Vector2 position = new Vector2(ScreenHelper.screenWidth * 0.25f + ScreenHelper.screenWidth * 0.25f * i, 1 != i ? ScreenHelper.screenHeight * 0.7f : ScreenHelper.screenHeight * 0.8f);
                SpriteCreation choiceSprt = new SpriteCreation(position, Helper.NewSpriteStateSelectableAndVisible(),
                    ScreenManager.TextureManager, ScreenManager.SmallFont, Color.Black);
                SpriteTypeWrapper sprt = new SpriteTypeWrapper(choiceSprt, new IntWrapper(-1), texChoice, 1f, texChoice.Width, texChoice.Height);
                // Gives spriteChoiceCorrect a value before the first round; OnStartRound reassigns
                // it every round.
                if (null == spriteChoiceCorrect)
                {
                    spriteChoiceCorrect = sprt;
                }
                spriteChoices.Add(sprt);
                ScreenManager.ConditionManager.Add(createXboxControllerSpriteCondition(i, sprt));

                SpriteCreation xboxControlSprt = new SpriteCreation(new Vector2(position.X - ScreenHelper.screenWidth * 0.1f, position.Y), Helper.NewSpriteStateVisible(),
                    ScreenManager.TextureManager, ScreenManager.SmallFont, Color.White);
                SpriteXBoxControl xboxControl = new SpriteXBoxControl(xboxControlSprt, this.XboxControlFromIterator(i));
                ScreenManager.SpriteManager.Add(xboxControl);
                ScreenManager.SpriteManager.Add(sprt);
            }

            SpriteCreation spriteSettings = new SpriteCreation(new Vector2(ScreenHelper.screenWidth / 2f, ScreenHelper.screenHeight / 2f),
                Helper.NewSpriteStateVisible(), ScreenManager.TextureManager, ScreenManager.MenuFont, Color.White, SpriteCreation.DEFAULT_ALPHA_START,
                SpriteCreation.DEFAULT_ALPHA_TARGET, SpriteCreation.DEFAULT_ALPHA_TIME, ScreenManager.textScale, ScreenManager.textScale, 
                1000, Color.Black, Color.Black, 500
                );
            // The question sprite is added once and reused. Its text is swapped between
            // questionString and answerString as rounds start and end.
            renderableQuestion = new SpriteNoTextureStringWrapper(spriteSettings, questionString.value);
            ScreenManager.SpriteManager.Add(renderableQuestion);

            OnStartRound();
        }

        public override void UnloadContent()
        {
            base.UnloadContent();
        }

        public override void Update(GameModelTime gameModelTime, bool otherScreenHasFocus, bool coveredByOtherScreen)
        {
            base.Update(gameModelTime, otherScreenHasFocus, coveredByOtherScreen);
        }

        public override void HandleInput(InputState input)
        {
            base.HandleInput(input);
        }

        public override void Draw(GameModelTime gameModelTime)
        {
            base.Draw(gameModelTime);
        }

        /// <summary>
        /// Fires only while in play, when this sprite has its selected bit set and its value equals
        /// the correct sprite's value. It then colours the sprite as correct, shows the answer
        /// equation and requests round success. ActionDeleteOnExecute makes the package a one-shot.
        /// </summary>
        private ConditionPackage createSelectedCorrectSpriteConditionPackage(SpriteTypeWrapper sprite)
        {
            ConditionPackage conditionPackage = new ConditionPackage("sprite selected success");
            conditionPackage.conditionsContainer.conditions.Add(new TypeWrapperEqual("in play?", gameMode, new GameModeWrapper(GAME_MODE.GM_IN_PLAY)));
            conditionPackage.conditionsContainer.conditions.Add(new TypeWrapperOr("selected?", sprite.spriteState, Helper.NewBitArrayWrapper((int)SPRITE_STATE.SS_MAX, (int)SPRITE_STATE.SS_SELECTED)));
            conditionPackage.conditionsContainer.conditions.Add(new TypeWrapperEqual("correct?", sprite.value(), spriteChoiceCorrect.value()));
            conditionPackage.actionsContainer.actions.Add(new ActionAssignmentEquals(sprite.colorTarget, new ColorWrapper(ScreenManager.ColorCorrect)));
            conditionPackage.actionsContainer.actions.Add(new ActionAssignmentEquals(renderableQuestion.val, answerString));
            conditionPackage.actionsContainer.actions.Add(new ActionAssignmentEquals(gameModeNew, new GameModeWrapper(GAME_MODE.GM_ROUND_SUCCESS)));
            conditionPackage.actionsContainer.actions.Add(new ActionDeleteOnExecute());
            return conditionPackage;
        }
        
        /// <summary>
        /// The counterpart to the success package: it fires when the selected sprite's value
        /// differs from the correct one. It requests round failure, marks the pick as incorrect,
        /// highlights the correct sprite and shows the answer equation, and it also removes itself
        /// after running.
        /// </summary>
        private ConditionPackage createSelectedIncorrectSpriteConditionPackage(SpriteTypeWrapper sprite)
        {
            ConditionPackage conditionPackage = new ConditionPackage("sprite selected failure");
            conditionPackage.conditionsContainer.conditions.Add(new TypeWrapperEqual("in play?", gameMode, new GameModeWrapper(GAME_MODE.GM_IN_PLAY)));
            conditionPackage.conditionsContainer.conditions.Add(new TypeWrapperOr("selected?", sprite.spriteState, Helper.NewBitArrayWrapper((int)SPRITE_STATE.SS_MAX, (int)SPRITE_STATE.SS_SELECTED)));
            conditionPackage.conditionsContainer.conditions.Add(new TypeWrapperNotEqual("correct?", sprite.value(), spriteChoiceCorrect.value()));
            conditionPackage.actionsContainer.actions.Add(new ActionAssignmentEquals(gameModeNew, new GameModeWrapper(GAME_MODE.GM_ROUND_FAILED)));
            conditionPackage.actionsContainer.actions.Add(new ActionAssignmentEquals(sprite.colorTarget, new ColorWrapper(ScreenManager.ColorIncorrect)));
            conditionPackage.actionsContainer.actions.Add(new ActionAssignmentEquals(spriteChoiceCorrect.colorTarget, new ColorWrapper(ScreenManager.ColorCorrect)));
            conditionPackage.actionsContainer.actions.Add(new ActionAssignmentEquals(renderableQuestion.val, answerString));
            conditionPackage.actionsContainer.actions.Add(new ActionDeleteOnExecute());
            return conditionPackage;
        }

        protected override void OnEndRound()
        {
            base.OnEndRound();
            // Reveals the full equation whenever a round ends, whatever the outcome.
            renderableQuestion.val = answerString;
        }

        protected override void OnStartRound()
        {
            if (0 == roundsLeftToPlay.value)
                return;
            base.OnStartRound();

            List<int> values = new List<int>();
            // Starting result at the previous round's value forces at least one call to
            // CreateArithmeticProblem. It keeps generating until the result differs from the
            // previous round.
            int result = previousRoundAnswerIndex; // must be different than last round
            ARITHMETIC_OPERATER_TYPE arithmeticOperator = ARITHMETIC_OPERATER_TYPE.AO_MAX;
            while (result == previousRoundAnswerIndex)
                CreateArithmeticProblem(ref values, ref arithmeticOperator, ref result);
            previousRoundAnswerIndex = result;

            // answer string
            answerString.value = values[0].ToString() + " " + stringFromArithmeticOperator(arithmeticOperator) + " " + values[1].ToString() + " = " + result.ToString();

            // question string
            questionString.value = values[0].ToString() + " " + stringFromArithmeticOperator(arithmeticOperator) + " " + values[1].ToString() + " = ?";

            // select the spot the correct sprite should appear
            int numSprites = spriteChoices.Count;
            // The correct answer goes on a random sprite. That sprite becomes the reference for
            // this round's conditions and for the round-score-zero package.
            int random = ScreenManager.Rand.Next(numSprites);
            spriteChoices[random].value().assignment_equals(new IntWrapper(result));
            spriteChoiceCorrect = spriteChoices[random];
            ScreenManager.ConditionManager.Add(createRoundScoreZeroConditionPackage(spriteChoiceCorrect));

            // fill in other sprites with incorrect values
            for (int i = 0; i < numSprites; ++i)
            {
                if (i != random)
                {
                    bool valueNotFound = false;
                    while (valueNotFound == false)
                    {
                        // Wrong values are drawn from result-5 to result+4. A draw is rejected if
                        // any other sprite already holds it, including the correct one, so all
                        // three values stay distinct and no wrong choice equals the result. For
                        // example, with result 7, candidates range over 2 to 11 except 7.
                        int badResult = (result - 5) + ScreenManager.Rand.Next(10);
                        spriteChoices[i].value().assignment_equals(new IntWrapper(badResult));
                        // determine if the value has already been selected
                        valueNotFound = true;
                        for (int j = 0; j < numSprites; ++j)
                            if (i != j && spriteChoices[i].value().value_as_int() == spriteChoices[j].value().value_as_int())
                            {
                                valueNotFound = false;
                                break;
                            }
                    }
                }

                // set the sprite text and the state
                Helper.SetSpriteStateSelectableAndVisible(spriteChoices[i].spriteState);
                spriteChoices[i].colorTarget.value = Color.White;
                spriteChoices[i].color.value = Color.White;

                // if player selected, end the sub game and set the correct answer, if not assign the incorrect state
                ScreenManager.ConditionManager.Add(createSelectedCorrectSpriteConditionPackage(spriteChoices[i]));
                ScreenManager.ConditionManager.Add(createSelectedIncorrectSpriteConditionPackage(spriteChoices[i]));
            }

            // Switches back to the question text and restarts it at half scale and fully
            // transparent.
            renderableQuestion.val = questionString;
            renderableQuestion.scale.value = 0.5f;
            renderableQuestion.alpha.value = 0;
        }

        public override string HelpMessage()
        {
            return "Choose the correct answer";
        }

        public override string ToString()
        {
            return "Arithmetic";
        }

        public override SUBGAME_TYPE SubGameType()
        {
            return SUBGAME_TYPE.ST_ARITHMETIC;
        }

        /// <summary>
        /// The starting score acts as the round's time budget: 12000 on easy, 5000 on medium, and
        /// roundOverDelayInMs on any other difficulty.
        /// </summary>
        public override int StartingScore()
        {
            switch (OptionsMenuScreen.currentDifficulty)
            {
                case DIFFICULTY.D_EASY:
                    // give a longer time for easy difficulty
                    return 12000;
                case DIFFICULTY.D_MEDIUM:
                    return 5000;
                default:
                    return roundOverDelayInMs;
            }
        }

        public override Vector2 helpStringPosition()
        {
            return new Vector2(ScreenHelper.screenWidth * 0.5f, ScreenHelper.screenHeight * 0.4f);
        }
    }
}
