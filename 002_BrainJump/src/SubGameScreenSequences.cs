/*
 * Runs a number-sequence round: a step is drawn, the first two multiples are shown as a question,
 * and three selectable answers hold the third multiple plus two nearby distractors. LoadContent
 * builds the answers and their controller prompts once and starts the first round. Each
 * OnStartRound resets the answers, computes the numbers and registers one success or failure
 * condition package per answer with the shared ConditionManager. After the round leaves in-play,
 * Draw swaps the question for the worked addition.
 */
using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Core;

namespace BrainJump
{
    /// <summary>
    /// what's the next number in the sequence
    /// offer three different answers as to what the next is in sequence
    /// </summary>
    internal class SubGameScreenSequences : SubGameScreen
    {
        /// <summary>
        /// The answer holding the true third term; failure packages read its colorTarget when they
        /// are built.
        /// </summary>
        private SpriteTypeWrapper spriteChoiceCorrect = null;

        private enum SEQUENCE_TYPE
        {
            SET_LETTERS   = 0,
            SET_NUMBERS   = 1,
            SET_MAX       = 2,
        };
        private Vector2 questionStringSize;
        private Vector2 answerStringSize;
        private List<SpriteTypeWrapper> spriteChoices = new List<SpriteTypeWrapper>();
        /// <summary>
        /// First holds the true terms step, 2·step and 3·step. Entries 0 and 1 are then overwritten
        /// with distractors, while entry 2 stays the correct answer.
        /// </summary>
        private List<int> sequenceInt = new List<int>();
        private string questionString = "";
        private string answerString = "";
        private int convertToCharOffset;
        public SubGameScreenSequences() { }
        public override void LoadContent()
        {
            base.LoadContent();

            // The character code of 'a', which is 97.
            convertToCharOffset = Convert.ToInt32('a');

            Microsoft.Xna.Framework.Graphics.Texture2D textureCharSelectable = ScreenManager.TextureManager.Get("choiceShort");

            const int numChoices = 3;
            for (int i = 0; i < numChoices; i++)
            {
                // Answers go at 25%, 50% and 75% of width, with the middle one lowered to 80%
                // height from 70%. They start selectable and visible.
                Vector2 posSpriteCharSelectable = new Vector2(ScreenHelper.screenWidth * 0.25f + ScreenHelper.screenWidth * 0.25f * i, 1 != i ? ScreenHelper.screenHeight * 0.7f : ScreenHelper.screenHeight * 0.8f);
                SpriteCreation spriteCreationCharSelectable = new SpriteCreation(
                    posSpriteCharSelectable,
                    Helper.NewSpriteStateSelectableAndVisible(),
                    ScreenManager.TextureManager,
                    ScreenManager.SmallFont,
                    Color.Black);

                SpriteTypeWrapper spriteCharSelectable =
                    new SpriteTypeWrapper(
                        spriteCreationCharSelectable, 
                        new IntWrapper(-1),// value by later check
                        textureCharSelectable,
                        1f,
                        textureCharSelectable.Width,
                        textureCharSelectable.Height);

                if (null == spriteChoiceCorrect)
                {
                    // This is only a placeholder; OnStartRound replaces it every round.
                    spriteChoiceCorrect = spriteCharSelectable; // first choice is the correct one
                }

                spriteChoices.Add(spriteCharSelectable);
                ScreenManager.ConditionManager.Add(createXboxControllerSpriteCondition(i, spriteCharSelectable));

                // The prompt is placed 10% of screen width to the left of its answer.
                Vector2 xBoxControlPos = new Vector2(posSpriteCharSelectable.X - ScreenHelper.screenWidth * 0.1f, posSpriteCharSelectable.Y);
                SpriteCreation spriteCreationXBoxControllerX = new SpriteCreation(
                    xBoxControlPos,
                    Helper.NewSpriteStateVisible(),
                    ScreenManager.TextureManager,
                    ScreenManager.SmallFont,
                    Color.White);

                SpriteXBoxControl spriteXControllerX = new SpriteXBoxControl(spriteCreationXBoxControllerX, XboxControlFromIterator(i));

                ScreenManager.SpriteManager.Add(spriteXControllerX);
                ScreenManager.SpriteManager.Add(spriteCharSelectable);
            }

            // The first round begins as soon as content is loaded.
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

            // Returns early when acceptDPad is 0; no further input is handled here.
            if (0 == acceptDPad.value)
            {
                return;
            }

        }

        public override void Draw(GameModelTime gameModelTime)
        {
            base.Draw(gameModelTime);

            SpriteBatch spriteBatch = ScreenManager.SpriteBatch;

            spriteBatch.Begin();
			// Once the mode leaves in-play, the worked answer replaces the question. Both are
			// centred at screen middle by using half their measured size as the origin.
			if (GAME_MODE.GM_IN_PLAY != gameMode.value && answerString != "")
            {
				ScreenManager.SpriteBatch.DrawString(ScreenManager.MenuFont, answerString, new Vector2(ScreenHelper.screenWidth * 0.5f, ScreenHelper.screenHeight * 0.5f), Color.White, 0, new Vector2(answerStringSize.X * 0.5f, answerStringSize.Y * 0.5f), ScreenManager.textScale, SpriteEffects.None, 0);
			}
            else
            {
                if (questionString != "")
                {
					ScreenManager.SpriteBatch.DrawString(ScreenManager.MenuFont, questionString, new Vector2(ScreenHelper.screenWidth * 0.5f, ScreenHelper.screenHeight * 0.5f), Color.White, 0, new Vector2(questionStringSize.X * 0.5f, questionStringSize.Y * 0.5f), ScreenManager.textScale, SpriteEffects.None, 0);
				}
            }

            spriteBatch.End();
        }
        /// <summary>
        /// Fires while in play when the sprite's state shares a bit with the SS_SELECTED mask. It
        /// then tints the sprite as correct and marks the round a success.
        /// </summary>
        private ConditionPackage createSelectedCorrectSpriteConditionPackage(SpriteTypeWrapper sprite)
        {
            ConditionPackage conditionPackagePlayerHit = new ConditionPackage("sprite selected success");

            conditionPackagePlayerHit.conditionsContainer.conditions.Add(new TypeWrapperEqual("in play?", gameMode, new GameModeWrapper(GAME_MODE.GM_IN_PLAY)));
            conditionPackagePlayerHit.conditionsContainer.conditions.Add(new TypeWrapperOr("selected?", sprite.spriteState, Helper.NewBitArrayWrapper((int)SPRITE_STATE.SS_MAX, (int)SPRITE_STATE.SS_SELECTED)));

            conditionPackagePlayerHit.actionsContainer.actions.Add(new ActionAssignmentEquals(sprite.colorTarget, new ColorWrapper(ScreenManager.ColorCorrect)));
            conditionPackagePlayerHit.actionsContainer.actions.Add(new ActionAssignmentEquals(gameModeNew, new GameModeWrapper(GAME_MODE.GM_ROUND_SUCCESS)));
            conditionPackagePlayerHit.actionsContainer.actions.Add(new ActionDeleteOnExecute());

            return conditionPackagePlayerHit;
        }
        /// <summary>
        /// Like the success package, but it fails the round, tints the chosen answer as incorrect
        /// and tints the true answer as correct.
        /// </summary>
        private ConditionPackage createSelectedIncorrectSpriteConditionPackage(SpriteTypeWrapper sprite)
        {
            ConditionPackage conditionPackagePlayerHit = new ConditionPackage("sprite selected failure");

            conditionPackagePlayerHit.conditionsContainer.conditions.Add(new TypeWrapperEqual("in play?", gameMode, new GameModeWrapper(GAME_MODE.GM_IN_PLAY)));
            conditionPackagePlayerHit.conditionsContainer.conditions.Add(new TypeWrapperOr("selected?", sprite.spriteState, Helper.NewBitArrayWrapper((int)SPRITE_STATE.SS_MAX, (int)SPRITE_STATE.SS_SELECTED)));

            conditionPackagePlayerHit.actionsContainer.actions.Add(new ActionAssignmentEquals(gameModeNew, new GameModeWrapper(GAME_MODE.GM_ROUND_FAILED)));
            conditionPackagePlayerHit.actionsContainer.actions.Add(new ActionAssignmentEquals(sprite.colorTarget, new ColorWrapper(ScreenManager.ColorIncorrect)));
            conditionPackagePlayerHit.actionsContainer.actions.Add(new ActionAssignmentEquals(spriteChoiceCorrect.colorTarget, new ColorWrapper(ScreenManager.ColorCorrect)));
            conditionPackagePlayerHit.actionsContainer.actions.Add(new ActionDeleteOnExecute());

            return conditionPackagePlayerHit;
        }

        protected override void OnStartRound()
        {
			if (0 == roundsLeftToPlay.value) // In case this game has never been played before, will display the error
			{
				return;
			}
            base.OnStartRound();

            int numTypes = spriteChoices.Count;

            // reset any previous sprite selection mods
            for (int i = 0; i < numTypes; i++)
            {
                // Clears the last round's tint and restores selectability on every answer.
                Helper.SetSpriteStateSelectableAndVisible(spriteChoices[i].spriteState);
                spriteChoices[i].colorTarget.value = Color.White;
                spriteChoices[i].color.value = Color.White;
            }

            // only the sprite with the string below will be the one that is to be clicked

			int random = previousRoundAnswerIndex;
			// The step starts equal to the previous one, so the loop runs at least once and
			// repeats until a different step is drawn: easy 2..21, medium 2..31, any other 2..41.
			while (previousRoundAnswerIndex == random)
			{
				switch (OptionsMenuScreen.currentDifficulty)
				{
					case DIFFICULTY.D_EASY:
						random = 2 + ScreenManager.Rand.Next(20);
						break;
					case DIFFICULTY.D_MEDIUM:
						random = 2 + ScreenManager.Rand.Next(30);
						break;
					default:
						random = 2 + ScreenManager.Rand.Next(40);
						break;
				}
			}
			previousRoundAnswerIndex = random;

            sequenceInt.Clear();
            for (int i = 0; i < numTypes; i++)
            {
                // Terms are multiples of the step; for example, step 7 gives 7, 14 and 21.
                sequenceInt.Add((i + 1) * random);
            }

            // With step 7 the question reads "7, 14 = ?" and the answer reads "7 + 7 = 14, 14 + 7
            // = 21".
            questionString = sequenceInt[0].ToString() + ", " + sequenceInt[1].ToString() + " = ?";
            questionStringSize = ScreenManager.MenuFont.MeasureString(questionString);

            answerString = sequenceInt[0].ToString() + " + " + random.ToString() + " = "
                + sequenceInt[1].ToString() + ", " + sequenceInt[1].ToString() + " + " + random.ToString() + " = "
                + sequenceInt[2].ToString();
            answerStringSize = ScreenManager.MenuFont.MeasureString(answerString);

            // Distractors come from 3·step - step up to 3·step + step - 1, which is 14 to 27 for
            // step 7. They are redrawn until they differ from the true term and from each other; a
            // step of at least 2 leaves enough values.
            sequenceInt[0] = sequenceInt[2] - random + ScreenManager.Rand.Next(random * 2); // difference should be random
            while(sequenceInt[0] == sequenceInt[2])
            {
                sequenceInt[0] = sequenceInt[2] - random + ScreenManager.Rand.Next(random * 2); // difference should be random
            }
            sequenceInt[1] = sequenceInt[2] - random + ScreenManager.Rand.Next(random * 2); // difference should be random
            while(sequenceInt[1] == sequenceInt[2] || sequenceInt[1] == sequenceInt[0])
            {
                sequenceInt[1] = sequenceInt[2] - random + ScreenManager.Rand.Next(random * 2); // difference should be random
            }

            // randomSpot sets which term the first answer gets; answer i receives term (randomSpot
            // + i) mod 3.
            int randomSpot = ScreenManager.Rand.Next(numTypes);
            // Precomputes the slot that will receive term 2. With randomSpot 1, answer 0 gets term
            // 1 and answer 1 gets term 2, and (3 + 2 - 1) % 3 = 1. Setting it before the loop lets
            // failure packages built earlier reference the right sprite.
            spriteChoiceCorrect = spriteChoices[(numTypes + 2 - randomSpot) % numTypes];
            // Registered against the correct answer only, once per round.
            ScreenManager.ConditionManager.Add(createRoundScoreZeroConditionPackage(spriteChoiceCorrect));

            for (int i = 0; i < numTypes; i++)
            {
                spriteChoices[i].value().assignment_equals(new IntWrapper(sequenceInt[randomSpot]));
                // Term 2 is the true answer; every other answer gets a failure package.
                if (2 == randomSpot)
                {
                    spriteChoiceCorrect = spriteChoices[i];
                    ScreenManager.ConditionManager.Add(createSelectedCorrectSpriteConditionPackage(spriteChoices[i]));
                }
                else
                {
                    ScreenManager.ConditionManager.Add(createSelectedIncorrectSpriteConditionPackage(spriteChoices[i]));
                }

                ++randomSpot;
                // Wraps at 3, the fixed answer count, which matches numTypes.
                if (3 == randomSpot)
                {
                    randomSpot = 0;
                }
            }
        }
        public override string HelpMessage()
        {
            return "What's the next number\n  in this sequence?";
        }
        public override string ToString()
        {
            return "Sequences";
        }
        public override SUBGAME_TYPE SubGameType()
        {
            return SUBGAME_TYPE.ST_SEQUENCES;
        }
        public override int StartingScore()
        {
            // Easy starts at 12000 and medium at 5000; hard and any other value use
            // roundOverDelayInMs.
            switch (OptionsMenuScreen.currentDifficulty)
            {
                case DIFFICULTY.D_EASY:
                    return 12000;
                case DIFFICULTY.D_MEDIUM:
                    return 5000;
                case DIFFICULTY.D_HARD:
                default:
                    return roundOverDelayInMs;
            }
        }
        /// <summary>
        /// The help text sits at 40% height, above the question drawn at the centre.
        /// </summary>
        public override Vector2 helpStringPosition()
        {
            return new Vector2(ScreenHelper.screenWidth * 0.5f, ScreenHelper.screenHeight * 0.4f);
        }
    }
}
