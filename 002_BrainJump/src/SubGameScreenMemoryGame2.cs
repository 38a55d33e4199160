/*
 * Runs a memory round: nine pictures built from three distinct picture types are shown for a
 * difficulty-based time, then fade out. The player then picks which of three numbers is how often
 * the first type appeared. LoadContent builds the three answer sprites and their controller
 * prompts once. Each OnStartRound regenerates the pictures, writes counts into the answers and
 * registers success or failure condition packages with the shared ConditionManager. Update counts
 * the display time down and, at zero, fades the pictures out and makes the answers selectable;
 * HandleInput can cut that wait short.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Core;

namespace BrainJump
{
    /// <summary>
    /// pictures are shown for a set time, then they fade out and a
    /// how-many-of-this-picture-were-there? question appears with three answers
    /// </summary>
    internal class SubGameScreenMemoryGame2 : SubGameScreen
    {
        /// <summary>
        /// Controller prompts beside the answers, hidden during the display phase and revealed
        /// together with them.
        /// </summary>
        private List<SpriteXBoxControl> spriteXBoxControls = new List<SpriteXBoxControl>();
        /// <summary>
        /// The answer sprite holding the true count; failure packages read its colorTarget when
        /// they are built, so it must be set before any of them.
        /// </summary>
        private SpriteTypeWrapper spriteChoiceCorrect = null;
        private List<SpriteTypeWrapper> spriteChoices = new List<SpriteTypeWrapper>();
        private List<SpriteStatic> spritesToRemember = new List<SpriteStatic>();
        /// <summary>
        /// Indices into memoryGamePictureNames, all distinct; entry 0 is the type the question asks
        /// about.
        /// </summary>
        private List<int> differentSpriteTypesToRememberIndices = new List<int>();
        /// <summary>
        /// How many of the nine pictures use entry 0 of the index list; -1 until the first round is
        /// generated.
        /// </summary>
        private int numInstancesOfSpriteToRemember = -1;
        private Vector2 questionStringSize;
        private string questionString = "";
        /// <summary>
        /// Milliseconds left in the display phase; HandleInput only accepts the skip while this is
        /// above zero.
        /// </summary>
        private int timeUntilSpritesToRememberFadeOutInMs = 0;
        private bool displayingPictures = false;
        /// <summary>
        /// Number of answers setSpriteChoices fills. It indexes spriteChoices by position, so this
        /// must not exceed the three sprites made in LoadContent.
        /// </summary>
        private const int choicesPerWord = 3;
        /// <summary>
        /// Duration in ms for the alpha, scale and colour transitions of the answers and prompts.
        /// </summary>
        private const int ALPHA_TIME = 100;

        public SubGameScreenMemoryGame2()
        {

        }

        /// <summary>
        /// Fires while the mode is in play and the sprite's state shares a bit with a mask that has
        /// only SS_SELECTED set. It then ends the round as a success and tints the sprite with the
        /// correct colour.
        /// </summary>
        private ConditionPackage createSelectedCorrectSpriteConditionPackage(SpriteTypeWrapper sprite)
        {
            ConditionPackage conditionPackagePlayerHit = new ConditionPackage("sprite selected success");

            conditionPackagePlayerHit.conditionsContainer.conditions.Add(new TypeWrapperEqual("in play?", gameMode, new GameModeWrapper(GAME_MODE.GM_IN_PLAY)));
            conditionPackagePlayerHit.conditionsContainer.conditions.Add(new TypeWrapperOr("selected?", sprite.spriteState, Helper.NewBitArrayWrapper((int)SPRITE_STATE.SS_MAX, (int)SPRITE_STATE.SS_SELECTED)));

            conditionPackagePlayerHit.actionsContainer.actions.Add(new ActionAssignmentEquals(gameModeNew, new GameModeWrapper(GAME_MODE.GM_ROUND_SUCCESS)));
            conditionPackagePlayerHit.actionsContainer.actions.Add(new ActionAssignmentEquals(sprite.colorTarget, new ColorWrapper(ScreenManager.ColorCorrect)));

            return conditionPackagePlayerHit;
        }
        /// <summary>
        /// Same trigger as the success package, but it fails the round, tints the chosen sprite as
        /// incorrect and tints the true answer as correct.
        /// </summary>
        private ConditionPackage createSelectedIncorrectSpriteConditionPackage(SpriteTypeWrapper sprite)
        {
            ConditionPackage conditionPackagePlayerHit = new ConditionPackage("sprite selected failure");

            conditionPackagePlayerHit.conditionsContainer.conditions.Add(new TypeWrapperEqual("in play?", gameMode, new GameModeWrapper(GAME_MODE.GM_IN_PLAY)));
            conditionPackagePlayerHit.conditionsContainer.conditions.Add(new TypeWrapperOr("selected?", sprite.spriteState, Helper.NewBitArrayWrapper((int)SPRITE_STATE.SS_MAX, (int)SPRITE_STATE.SS_SELECTED)));

            conditionPackagePlayerHit.actionsContainer.actions.Add(new ActionAssignmentEquals(gameModeNew, new GameModeWrapper(GAME_MODE.GM_ROUND_FAILED)));
            conditionPackagePlayerHit.actionsContainer.actions.Add(new ActionAssignmentEquals(sprite.colorTarget, new ColorWrapper(ScreenManager.ColorIncorrect)));
            conditionPackagePlayerHit.actionsContainer.actions.Add(new ActionAssignmentEquals(spriteChoiceCorrect.colorTarget, new ColorWrapper(ScreenManager.ColorCorrect)));

            return conditionPackagePlayerHit;
        }

        public override void LoadContent()
        {
            base.LoadContent();

            Microsoft.Xna.Framework.Graphics.Texture2D textureCharSelectable = ScreenManager.TextureManager.Get("choiceLong");

            const int numChoices = 3;
            for (int i = 0; i < numChoices; i++)
            {
                // Answers go at 25%, 50% and 75% of width; the middle one sits lower, at 80% of
                // height rather than 65%.
                Vector2 posSpriteCharSelectable = new Vector2(ScreenHelper.screenWidth * 0.25f + ScreenHelper.screenWidth * 0.25f * i, 1 != i ? ScreenHelper.screenHeight * 0.65f : ScreenHelper.screenHeight * 0.8f);
                SpriteCreation spriteCreationCharSelectable = new SpriteCreation(
                    posSpriteCharSelectable,
                    Helper.NewSpriteStateInvisible(),
                    ScreenManager.TextureManager,
                    ScreenManager.SmallFont,
                    Color.Black,
                    SpriteCreation.DEFAULT_ALPHA_START,
                    SpriteCreation.DEFAULT_ALPHA_TARGET,
                    ALPHA_TIME,
                    SpriteCreation.DEFAULT_SCALE_START,
                    SpriteCreation.DEFAULT_SCALE_TARGET,
                    ALPHA_TIME,
                    ScreenManager.ColorWhiteSemiTransparent,
                    ScreenManager.ColorWhiteSemiTransparent,
                    ALPHA_TIME);

                SpriteTypeWrapper spriteCharSelectable =
                    new SpriteTypeWrapper(
                        spriteCreationCharSelectable,
                        new StringWrapper("<undefined>"),// value by later check
                        textureCharSelectable,
                        1f,
                        textureCharSelectable.Width,
                        textureCharSelectable.Height);


                // This is only a placeholder: setSpriteChoices resets it to null and picks the
                // real correct answer each round.
                if (null == spriteChoiceCorrect)
                {
                    spriteChoiceCorrect = spriteCharSelectable; // first choice is the correct one
                }

                spriteChoices.Add(spriteCharSelectable);
                // Registered once per answer with index i, the same index used for the prompt from
                // XboxControlFromIterator(i).
                ScreenManager.ConditionManager.Add(createXboxControllerSpriteCondition(i, spriteCharSelectable));

                // The prompt is placed 19.5% of screen width to the left of its answer, on the
                // same row.
                Vector2 xBoxControlPos = new Vector2(posSpriteCharSelectable.X - ScreenHelper.screenWidth * 0.195f, posSpriteCharSelectable.Y);
                SpriteCreation spriteCreationXBoxControllerX = new SpriteCreation(
                    xBoxControlPos,
                    Helper.NewSpriteStateInvisible(),
                    ScreenManager.TextureManager,
                    ScreenManager.SmallFont,
                    Color.White,
                    SpriteCreation.DEFAULT_ALPHA_START,
                    SpriteCreation.DEFAULT_ALPHA_TARGET,
                    ALPHA_TIME,
                    SpriteCreation.DEFAULT_SCALE_START,
                    SpriteCreation.DEFAULT_SCALE_TARGET,
                    ALPHA_TIME,
                    Color.White,
                    Color.White,
                    ALPHA_TIME);

                SpriteXBoxControl spriteXControllerX = new SpriteXBoxControl(spriteCreationXBoxControllerX, XboxControlFromIterator(i));

                spriteXBoxControls.Add(spriteXControllerX);

                ScreenManager.SpriteManager.Add(spriteXControllerX);
                ScreenManager.SpriteManager.Add(spriteCharSelectable);
            }

            // The first round starts as soon as content is loaded.
            OnStartRound();
        }

        public override void UnloadContent()
        {
            base.UnloadContent();
            // Only the picture sprites are removed here; the answer sprites and prompts stay
            // registered.
            differentSpriteTypesToRememberIndices.Clear();
            ClearSprites();
            // Restores updateTime, which Update keeps false during the display phase.
            updateTime = true;
        }
        private void ClearSprites()
        {
            foreach (SpriteStatic sprite in spritesToRemember)
            {
                ScreenManager.SpriteManager.Remove(sprite);
            }
            spritesToRemember.Clear();
        }

        private void generateSpritesToRemember()
        {
            // Clears the previous round's types and picture sprites, so each call starts from
            // nothing.
            differentSpriteTypesToRememberIndices.Clear();
            ClearSprites();
            numInstancesOfSpriteToRemember = 0;
            const int distinctPicTypes = 3;
            const int numPicsToRemember = 9;

            // Draws random indices and rejects repeats until three distinct ones exist;
            // memoryGamePictureNames needs at least three entries or this loop never ends.
            while (differentSpriteTypesToRememberIndices.Count < distinctPicTypes)
            {
                int randomStringIndex = ScreenManager.Rand.Next(ScreenManager.memoryGamePictureNames.Length);
                if (false == differentSpriteTypesToRememberIndices.Contains(randomStringIndex))
                {
                    differentSpriteTypesToRememberIndices.Add(randomStringIndex);
                }
            }

            for (int i = 0; i < numPicsToRemember; i++)
            {
                // The pictures lie in one row at 35% height, with x running from 10% of width for
                // i = 0 to 90% for i = 8.
                Vector2 pos = new Vector2(ScreenHelper.screenWidth * 0.1f + ScreenHelper.screenWidth * 0.1f * i, ScreenHelper.screenHeight * 0.35f);
                // Pictures grow from scale 0.5 to 1.2 over 500 ms while fading in over half the
                // default alpha time.
                SpriteCreation spriteCreationPictureToRemember = new SpriteCreation(
                    pos,
                    Helper.NewSpriteStateVisible(),
                    ScreenManager.TextureManager,
                    ScreenManager.SmallFont,
                    Color.White,
                    SpriteCreation.DEFAULT_ALPHA_START,
                    SpriteCreation.DEFAULT_ALPHA_TARGET,
                    SpriteCreation.DEFAULT_ALPHA_TIME / 2,
                    0.5f,
                    1.2f,
                    500,
                    Color.White,
                    Color.White,
                    SpriteCreation.DEFAULT_COLOR_TIME);

                // if the pics to remember below 3 choose the first ones to use, otherwise randomize as to include duplicates
                int random = i < distinctPicTypes ? i : ScreenManager.Rand.Next(differentSpriteTypesToRememberIndices.Count);

                // Only type 0 is counted, because the question asks about it. Since i = 0 always
                // picks it and up to six later pictures may too, the count ranges from 1 to 7.
                if (0 == random)
                {
                    ++numInstancesOfSpriteToRemember;
                }

                // The texture path is memoryGamePicturePath plus the name of the chosen type.
                Microsoft.Xna.Framework.Graphics.Texture2D textureToRemember = ScreenManager.TextureManager.Get(ScreenManager.memoryGamePicturePath + ScreenManager.memoryGamePictureNames[differentSpriteTypesToRememberIndices[random]]);

                SpriteStatic spriteToRemember = new SpriteStatic(
                    spriteCreationPictureToRemember,
                    textureToRemember);

                // Keeps the pictures from being drawn while the game is paused.
                spriteToRemember.drawSpriteWhenGamePaused = false;

                spritesToRemember.Add(spriteToRemember);
                ScreenManager.SpriteManager.Add(spriteToRemember);
            }
        }

        private void setSpriteChoices()
        {
            List<int> pics = new List<int>(); // has to be a list to avoid adding values twice

            List<string> picStrings = new List<string>();

            // The true count goes in first, so pics[0] is always the correct answer and later
            // entries are distractors.
            pics.Add(numInstancesOfSpriteToRemember);
            picStrings.Add(numInstancesOfSpriteToRemember.ToString());

            int tempNumTimesAppeared = -1;
            do
            {
                // Candidates span count - 4 to count + 3 and are kept only if positive and new.
                // With a count of 2 the range is -2..5, so only 1, 3, 4 or 5 can be added. Since
                // the count is at least 1, enough positive candidates always exist for the loop to
                // end.
                tempNumTimesAppeared = numInstancesOfSpriteToRemember - 4 + ScreenManager.Rand.Next(8);

                if (false == pics.Contains(tempNumTimesAppeared) && tempNumTimesAppeared > 0)
                {
                    pics.Add(tempNumTimesAppeared);
                    picStrings.Add(tempNumTimesAppeared.ToString());
                }

            } while (pics.Count < choicesPerWord);

            // Random starting slot: answer i goes to spriteChoices[(start + i) mod 3]. For
            // example, start 2 puts the correct count in slot 2 and the distractors in slots 0 and
            // 1.
            int random = ScreenManager.Rand.Next(pics.Count);
            // Cleared so the first pass of the loop, which always carries the correct count, takes
            // the correct role.
            spriteChoiceCorrect = null;

            for (int i = 0; i < pics.Count; i++)
            {
                SpriteTypeWrapper choice = spriteChoices[random];
                choice.value().assignment_equals(new StringWrapper(picStrings[i]));

                // Each answer is reset to hidden, semi-transparent white and fully faded, so
                // nothing shows until Update reveals it after the display phase.
                Helper.SetSpriteStateInvisible(choice.spriteState);
                choice.colorTarget.value = ScreenManager.ColorWhiteSemiTransparent;
                choice.color.value = ScreenManager.ColorWhiteSemiTransparent;
                choice.alpha.value = 0;
                choice.alphaTarget.value = 0;

                // Because i = 0 is handled first, spriteChoiceCorrect is set before any failure
                // package reads its colorTarget.
                if (null == spriteChoiceCorrect)
                {
                    spriteChoiceCorrect = choice;
                    // The round-score-zero package is registered against the correct answer only.
                    ScreenManager.ConditionManager.Add(createRoundScoreZeroConditionPackage(choice));
                    ScreenManager.ConditionManager.Add(createSelectedCorrectSpriteConditionPackage(choice));
                }
                else
                {
                    ScreenManager.ConditionManager.Add(createSelectedIncorrectSpriteConditionPackage(choice));
                }

                ++random;

                if (pics.Count == random)
                {
                    random = 0;
                }
            }

            // Asks about index entry 0, the type whose instances were counted; the plural is
            // formed by appending "s".
            questionString = "How many " + ScreenManager.memoryGamePictureNames[differentSpriteTypesToRememberIndices[0]] + "s are there?";
            // Measured once here for the text origin used in Draw.
            questionStringSize = ScreenManager.MenuFont.MeasureString(questionString);
        }

        public override void Update(GameModelTime gameModelTime, bool otherScreenHasFocus, bool coveredByOtherScreen)
        {
            base.Update(gameModelTime, otherScreenHasFocus, coveredByOtherScreen);

            if (displayingPictures)
            {
                // Counts the display time down by the frame's elapsed milliseconds.
                timeUntilSpritesToRememberFadeOutInMs -= gameModelTime.ElapsedGameTimeInMilliseconds;

                // Runs once per round: displayingPictures is cleared here, so later frames take
                // the other branch.
                if (timeUntilSpritesToRememberFadeOutInMs <= 0)
                {
                    displayingPictures = false;
                    helpString.assignment_equals(new StringWrapper(""));

                    // The pictures fade out, while the answers and prompts become selectable and
                    // fade in.
                    foreach (SpriteStatic sprite in spritesToRemember)
                    {
                        sprite.alphaTarget.value = 0;
                    }
                    foreach (SpriteTypeWrapper choice in spriteChoices)
                    {
                        Helper.SetSpriteStateSelectableAndVisible(choice.spriteState);
                        choice.alphaTarget.value = 1f;
                    }
                    foreach (SpriteXBoxControl xBoxController in spriteXBoxControls)
                    {
                        Helper.SetSpriteStateSelectableAndVisible(xBoxController.spriteState);
                        xBoxController.alphaTarget.value = 1f;
                    }
                }
            }
            else if (GAME_MODE.GM_IN_PLAY != gameMode.value_as_game_mode())
            {
                // After the display phase, once the mode leaves in-play, the pictures fade back to
                // full alpha.
                foreach (SpriteStatic sprite in spritesToRemember)
                {
                    sprite.alphaTarget.value = 1f;
                }
            }

            // Recomputed every frame from displayingPictures: false during the display phase, true
            // after it.
            updateTime = !displayingPictures;
        }
        public override void HandleInput(InputState input)
        {
            base.HandleInput(input);

            PlayerIndex pIndex;

            // With acceptDPad at 0, input is ignored. Otherwise select A during the display phase
            // sets the remaining time to 10 ms, which ends the phase on the next Update covering
            // at least 10 ms.
            if (0 == acceptDPad.value)
            {
            }
            else if (timeUntilSpritesToRememberFadeOutInMs > 0)
            {
                if (ScreenManager.InputState.IsSelectA(null, out pIndex))
                {
                    timeUntilSpritesToRememberFadeOutInMs = 10;
                }
            }
        }

        public override void Draw(GameModelTime gameModelTime)
        {
            base.Draw(gameModelTime);

            SpriteBatch spriteBatch = ScreenManager.SpriteBatch;

            spriteBatch.Begin();

            // The question only appears once the pictures are gone. An origin of 45% of its
            // measured size puts it close to screen centre.
            if (questionString != "" && false == displayingPictures)
            {
                spriteBatch.DrawString(ScreenManager.MenuFont, questionString, new Vector2(ScreenHelper.screenWidth * 0.5f, ScreenHelper.screenHeight * 0.5f), Color.White, 0, new Vector2(questionStringSize.X * 0.45f, questionStringSize.Y * 0.45f), ScreenManager.textScale, SpriteEffects.None, 0);
            }

            spriteBatch.End();
        }

        protected override void OnStartRound()
        {
			if (0 == roundsLeftToPlay.value) // In case this game has never been played before, will display the error
			{
				return;
			}
            // Answers and prompts are hidden first; Update reveals them when the display time runs
            // out.
            base.OnStartRound();

            foreach (SpriteTypeWrapper sprite in spriteChoices)
            {
                Helper.SetSpriteStateInvisible(sprite.spriteState);
            }
            foreach (SpriteXBoxControl sprite in spriteXBoxControls)
            {
                Helper.SetSpriteStateInvisible(sprite.spriteState);
            }

            // Order matters: setSpriteChoices reads the count and type indices that
            // generateSpritesToRemember produces.
            generateSpritesToRemember();
            setSpriteChoices();

            // Starts the display phase with a duration based on difficulty.
            displayingPictures = true;
            timeUntilSpritesToRememberFadeOutInMs = timeToDisplayPictures();
        }

        /// <summary>
        /// Easy shows the pictures for 12 s and medium for 8 s; hard and any other value give 4 s.
        /// </summary>
        private int timeToDisplayPictures()
        {
            switch (OptionsMenuScreen.currentDifficulty)
            {
                case DIFFICULTY.D_EASY:
                    return 12000;
                case DIFFICULTY.D_MEDIUM:
                    return 8000;
                case DIFFICULTY.D_HARD:
                default:
                    return 4000;
            }
        }

        public override string HelpMessage()
        {
            return "Memorise how many of each\n    picture you see. Then\n    answer the question";
        }

        public override Vector2 helpStringPosition()
        {
            return new Vector2(ScreenHelper.screenWidth * 0.5f, ScreenHelper.screenHeight * 0.6f);
        }

        public override string ToString()
        {
            return "Memory Game";
        }
        public override SUBGAME_TYPE SubGameType()
        {
            return SUBGAME_TYPE.ST_MEMORY_GAME_2;
        }
        /// <summary>
        /// Easy and medium both start at 8000; hard and any other value start at 7000.
        /// </summary>
        public override int StartingScore()
        {
            switch (OptionsMenuScreen.currentDifficulty)
            {
                case DIFFICULTY.D_EASY:
                    return 8000;
                case DIFFICULTY.D_MEDIUM:
                    return 8000;
                case DIFFICULTY.D_HARD:
                default:
                    return 7000;
            }
        }
    }
}
