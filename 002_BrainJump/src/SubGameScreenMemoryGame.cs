/*
 * Runs a memory game: a picture is shown, and in each later round the player must pick that
 * earlier picture out of four choices, while a new picture to remember is shown for the next
 * round. LoadContent picks and displays the first picture and registers a one-shot delay package
 * that sets gameModeNew to GM_FIRST_TIME_INIT. OnFirstTimeInit builds the four choice sprites with
 * their controller icons and starts a round. Each OnStartRound calls RandomiseChoices, which fills
 * the values list, places the remembered picture on a random slot, registers the success and
 * failure packages and draws the next picture. numberToRemember carries the answer from one round
 * to the next.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace BrainJump
{
    class SubGameScreenMemoryGame : SubGameScreen
    {
        const int delayUntilStartRound = 3000;
        /// <summary>
        /// Used both as the scale of every picture sprite and as the fraction of screen height at
        /// which the choices and the help text sit.
        /// </summary>
        const float spriteChoiceScale = 0.75f;

        /// <summary>
        /// Choice sprite holding this round's answer; failure packages read its colorTarget when
        /// they are built.
        /// </summary>
        Core.SpriteTypeWrapperNoToString spriteChoiceCorrect = null;
        /// <summary>
        /// Large sprite showing the picture the player must recall in the next round.
        /// </summary>
        Core.SpriteTypeWrapperNoToString spritePictureToRemember = null;
        List<Core.SpriteTypeWrapperNoToString> spriteChoices = new List<Core.SpriteTypeWrapperNoToString>();
        /// <summary>
        /// Controller icons beside each choice, kept so their fade can be reset each round and so
        /// they can be removed at the end.
        /// </summary>
        List<Core.SpriteXBoxControl> rememberPictureSpriteXBoxControls = new List<Core.SpriteXBoxControl>();

        /// <summary>
        /// Picture index shown in spritePictureToRemember; RandomiseChoices uses it as the answer
        /// and then overwrites it with the next picture.
        /// </summary>
        Core.IntWrapper numberToRemember = new Core.IntWrapper();

        /// <summary>
        /// Picture index per choice slot, parallel to spriteChoices; OnFirstTimeInit fills it with
        /// -1, which no Rand.Next result can equal.
        /// </summary>
        List<int> values = new List<int>();

        public SubGameScreenMemoryGame() : base()
        {
            acceptDPad.value = 0;
        }

        public override void LoadContent()
        {
            base.LoadContent();

            // When previousRoundAnswerIndex holds a valid picture index, this loop needs at least
            // two puzzle pictures in order to finish.
            do
            {
                numberToRemember.value = ScreenManager.Rand.Next(ScreenManager.numPuzzlePictures);
            } while (previousRoundAnswerIndex == numberToRemember.value);
            previousRoundAnswerIndex = numberToRemember.value;

            Core.SpriteCreation spriteToRememberCreationPackage = new Core.SpriteCreation(
                new Vector2(Core.ScreenHelper.screenWidth * 0.5f, Core.ScreenHelper.screenHeight * 0.4f),
                Core.Helper.NewSpriteStateVisible(),
                ScreenManager.TextureManager, ScreenManager.SmallFont, Color.Black, 0, Core.SpriteCreation.DEFAULT_ALPHA_TARGET,
                Core.SpriteCreation.DEFAULT_ALPHA_TIME, spriteChoiceScale, spriteChoiceScale,
                Core.SpriteCreation.DEFAULT_SCALE_TIME, Core.SpriteCreation.DEFAULT_COLOR_START,
                Core.SpriteCreation.DEFAULT_COLOR_TARGET, Core.SpriteCreation.DEFAULT_COLOR_TIME);

            // The sprite gets its own IntWrapper built from the current value, so later changes to
            // numberToRemember reach it only through the assignment in RandomiseChoices.
            spritePictureToRemember = new Core.SpriteTypeWrapperNoToString(spriteToRememberCreationPackage, new Core.IntWrapper(numberToRemember.value),
                ScreenManager.numPuzzlePictures, ScreenManager.puzzlePicturePath);
            ScreenManager.SpriteManager.Add(spritePictureToRemember);
            spritePictureToRemember.animationManager.SetAnimationSet(numberToRemember.value);

            //delay condition package
            Core.ConditionPackage delayStartRoundConditionPackage = new Core.ConditionPackage("delay until start round");
            // The first picture stays alone on screen for 6000 before the choices are built; the
            // package then sets GM_FIRST_TIME_INIT and deletes itself, so it fires only once.
            delayStartRoundConditionPackage.conditionsContainer.conditions.Add(
                new Core.ConditionTimeDelay("delay finished?", 6000));
            delayStartRoundConditionPackage.actionsContainer.actions.Add(
                new Core.ActionAssignmentEquals(gameModeNew, new Core.GameModeWrapper(Core.GAME_MODE.GM_FIRST_TIME_INIT)));
            delayStartRoundConditionPackage.actionsContainer.actions.Add(
                new Core.ActionDeleteOnExecute());
            ScreenManager.ConditionManager.Add(delayStartRoundConditionPackage);

            acceptDPad.value = 0;
        }

        /// <summary>
        /// Returns the centres of four equal columns: x is 0.125, 0.375, 0.625 and 0.875 of the
        /// width for i = 0 to 3, e.g. 160, 480, 800 and 1120 on a 1280-wide screen. y is 75% of the
        /// height.
        /// </summary>
        Vector2 spritePositionFromIndex(int i)
        {
            float x_incr = Core.ScreenHelper.screenWidth * 0.25f;
            Vector2 spritePosition = new Vector2(
                x_incr * 0.5f + i * x_incr,
                Core.ScreenHelper.screenHeight * spriteChoiceScale);

            return spritePosition;
        }

        /// <summary>
        /// Builds the four choices with their highlight and controller packages and icons, sizes
        /// values to match, then starts the first round.
        /// </summary>
        protected override void OnFirstTimeInit()
        {
 	        base.OnFirstTimeInit();

            for (int i = 0; i < 4; ++i)
            {
                Vector2 spritePosition = spritePositionFromIndex(i);

                Core.SpriteCreation scp = new Core.SpriteCreation(spritePosition, Core.Helper.NewSpriteStateSelectableAndVisible(),
                    ScreenManager.TextureManager, ScreenManager.SmallFont, Color.Black, 0, Core.SpriteCreation.DEFAULT_ALPHA_TARGET,
                    Core.SpriteCreation.DEFAULT_ALPHA_TIME, spriteChoiceScale, spriteChoiceScale,
                    Core.SpriteCreation.DEFAULT_SCALE_TIME, Core.SpriteCreation.DEFAULT_COLOR_START,
                    Core.SpriteCreation.DEFAULT_COLOR_TARGET, Core.SpriteCreation.DEFAULT_COLOR_TIME);
                // These starting picture indices are replaced by RandomiseChoices within this same
                // call, before play begins.
                Core.SpriteTypeWrapperNoToString spriteChoice = new Core.SpriteTypeWrapperNoToString(scp,
                    new Core.IntWrapper(i == 0 ? 43 : i == 1 ? 45 : i == 2 ? 120 : 47),
                    ScreenManager.numPuzzlePictures, ScreenManager.puzzlePicturePath);

                // Placeholder only; RandomiseChoices sets the real correct sprite.
                if (null == spriteChoiceCorrect)
                {
                    spriteChoiceCorrect = spriteChoice;
                }
                spriteChoices.Add(spriteChoice);
                ScreenManager.SpriteManager.Add(spriteChoice);

                ScreenManager.ConditionManager.Add(Core.Helper.NewSpriteHighlightedInPlayConditionPackage(
                    "SpriteTypeWrapperNoToString highlight", ScreenManager.SpriteManager, spriteChoice, gameMode));
                ScreenManager.ConditionManager.Add(createXboxControllerSpriteCondition(i, spriteChoice));

                // Icon offset 8% of the width to the left of its choice and 8% of the height below
                // it.
                Core.SpriteCreation Xboxscp = new Core.SpriteCreation(
                    new Vector2(spritePosition.X - Core.ScreenHelper.screenWidth * 0.08f, spritePosition.Y + Core.ScreenHelper.screenHeight * 0.08f),
                    Core.Helper.NewSpriteStateSelectableAndVisible(), ScreenManager.TextureManager,
                    ScreenManager.SmallFont, Color.Black, 0, Core.SpriteCreation.DEFAULT_ALPHA_TARGET,
                    Core.SpriteCreation.DEFAULT_ALPHA_TIME, Core.SpriteCreation.DEFAULT_SCALE_START,
                    Core.SpriteCreation.DEFAULT_SCALE_TARGET, Core.SpriteCreation.DEFAULT_SCALE_TIME,
                    Core.SpriteCreation.DEFAULT_COLOR_START, Core.SpriteCreation.DEFAULT_COLOR_TARGET,
                    Core.SpriteCreation.DEFAULT_COLOR_TIME);
                Core.SpriteXBoxControl xboxSprite = new Core.SpriteXBoxControl(Xboxscp, XboxControlFromIterator(i));
                rememberPictureSpriteXBoxControls.Add(xboxSprite);
                ScreenManager.SpriteManager.Add(xboxSprite);
            }

            // One slot per choice, where -1 marks a slot that has no picture yet.
            for (int i = 0; i < spriteChoices.Count; ++i)
            {
                values.Add(-1);
            }

            // Must follow the loop above, because RandomiseChoices indexes both spriteChoices and
            // values by slot.
            OnStartRound();

            helpString.assignment_equals(new Core.StringWrapper(""));
        }

        public override void UnloadContent()
        {
            base.UnloadContent();
        }

        public override void Update(Core.GameModelTime gameModelTime, bool otherScreenHasFocus, bool coveredByOtherScreen)
        {
            base.Update(gameModelTime, otherScreenHasFocus, coveredByOtherScreen);
        }

        public override void HandleInput(Core.InputState input)
        {
            base.HandleInput(input);
        }

        public override void Draw(Core.GameModelTime gameModelTime)
        {
            base.Draw(gameModelTime);

            SpriteBatch spriteBatch = ScreenManager.SpriteBatch;
            spriteBatch.Begin();

            spriteBatch.End();
        }

        /// <summary>
        /// Success package: while the game is in play and the sprite matches the SS_SELECTED mask,
        /// it tints the sprite ColorCorrect, requests GM_ROUND_SUCCESS and deletes itself after
        /// firing.
        /// </summary>
        Core.ConditionPackage createSelectedCorrectSpriteConditionPackage(Core.Sprite sprite)
        {
            Core.ConditionPackage selectedCorrectPackage = new Core.ConditionPackage("sprite selected success");
            selectedCorrectPackage.conditionsContainer.conditions.Add(
                new Core.TypeWrapperEqual("in play?", gameMode, new Core.GameModeWrapper(Core.GAME_MODE.GM_IN_PLAY)));
            selectedCorrectPackage.conditionsContainer.conditions.Add(
                new Core.TypeWrapperOr("selected?", sprite.spriteState, Core.Helper.NewBitArrayWrapper((int)Core.SPRITE_STATE.SS_MAX, (int)Core.SPRITE_STATE.SS_SELECTED)));
            selectedCorrectPackage.actionsContainer.actions.Add(
                new Core.ActionAssignmentEquals(sprite.colorTarget, new Core.ColorWrapper(ScreenManager.ColorCorrect)));
            selectedCorrectPackage.actionsContainer.actions.Add(
                new Core.ActionAssignmentEquals(gameModeNew, new Core.GameModeWrapper(Core.GAME_MODE.GM_ROUND_SUCCESS)));
            selectedCorrectPackage.actionsContainer.actions.Add(new Core.ActionDeleteOnExecute());
            return selectedCorrectPackage;
        }

        /// <summary>
        /// Failure package: under the same conditions it requests GM_ROUND_FAILED, tints the chosen
        /// sprite ColorIncorrect and reveals the answer by tinting spriteChoiceCorrect, which is
        /// read now, when the package is built. It deletes itself after firing.
        /// </summary>
        Core.ConditionPackage createSelectedIncorrectSpriteConditionPackage(Core.Sprite sprite)
        {
            Core.ConditionPackage selectedIncorrectPackage = new Core.ConditionPackage("sprite selected failure");
            selectedIncorrectPackage.conditionsContainer.conditions.Add(
                new Core.TypeWrapperEqual("in play?", gameMode, new Core.GameModeWrapper(Core.GAME_MODE.GM_IN_PLAY)));
            selectedIncorrectPackage.conditionsContainer.conditions.Add(
                new Core.TypeWrapperOr("selected?", sprite.spriteState, Core.Helper.NewBitArrayWrapper((int)Core.SPRITE_STATE.SS_MAX, (int)Core.SPRITE_STATE.SS_SELECTED)));
            selectedIncorrectPackage.actionsContainer.actions.Add(
                new Core.ActionAssignmentEquals(
                    gameModeNew, new Core.GameModeWrapper(Core.GAME_MODE.GM_ROUND_FAILED)));
            selectedIncorrectPackage.actionsContainer.actions.Add(
                new Core.ActionAssignmentEquals(sprite.colorTarget, new Core.ColorWrapper(ScreenManager.ColorIncorrect)));
            selectedIncorrectPackage.actionsContainer.actions.Add(
                new Core.ActionAssignmentEquals(spriteChoiceCorrect.colorTarget, new Core.ColorWrapper(ScreenManager.ColorCorrect)));
            selectedIncorrectPackage.actionsContainer.actions.Add(
                new Core.ActionDeleteOnExecute());

            return selectedIncorrectPackage;
        }

        /// <summary>
        /// Sets up one round with the remembered picture in slot pictureIndex and random distinct
        /// pictures in the other slots, then picks the next picture to remember.
        /// </summary>
        void RandomiseChoices(int pictureIndex)
        {
            values[pictureIndex] = numberToRemember.value;

            int tmp;
            for (int i = 0; i < values.Count; ++i)
            {
                if (pictureIndex == i) continue;

                // Rejects any index already in values, including stale entries from the previous
                // round in slots not yet refilled, so a wrong choice never repeats the answer or
                // another slot's picture. The loop can only end if there are more puzzle pictures
                // than slots.
                do
                {
                    tmp = ScreenManager.Rand.Next(ScreenManager.numPuzzlePictures);
                } while (values.Contains(tmp));

                values[i] = tmp;
            }

            // Set before the packages below so that each failure package captures this sprite.
            spriteChoiceCorrect = spriteChoices[pictureIndex];
            ScreenManager.ConditionManager.Add(createRoundScoreZeroConditionPackage(spriteChoiceCorrect));

            for (int i = 0; i < spriteChoices.Count; ++i)
            {
                Core.SpriteAnimated sprite = spriteChoices[i];
                sprite.colorTarget.value = Color.White;
                sprite.color.value = Color.White;
                // Alpha drops to 0 while the target stays at the default, so each choice fades in
                // again; the value and the animation set both follow values[i].
                sprite.alphaTarget.value = Core.SpriteCreation.DEFAULT_ALPHA_TARGET;
                sprite.alpha.value = 0;
                sprite.value().assignment_equals(new Core.IntWrapper(values[i]));
                sprite.animationManager.SetAnimationSet(values[i]);
                Core.Helper.SetSpriteStateSelectableAndVisible(sprite.spriteState);

                if (pictureIndex == i)
                {
                    ScreenManager.ConditionManager.Add(createSelectedCorrectSpriteConditionPackage(sprite));
                }
                else
                {
                    ScreenManager.ConditionManager.Add(createSelectedIncorrectSpriteConditionPackage(sprite));
                }
            }

            foreach (Core.SpriteXBoxControl sprite in rememberPictureSpriteXBoxControls)
            {
                sprite.alphaTarget.value = Core.SpriteCreation.DEFAULT_ALPHA_TARGET;
            }

            //setup the picture to remember
            numberToRemember.value = ScreenManager.Rand.Next(ScreenManager.numPuzzlePictures);
            spritePictureToRemember.value().assignment_equals(numberToRemember);
            spritePictureToRemember.animationManager.SetAnimationSet(numberToRemember.value);

            // Set directly on gameMode, so the in-play conditions of the packages registered above
            // can match from this point.
            gameMode.value = Core.GAME_MODE.GM_IN_PLAY;
        }

        protected override void OnStartRound()
        {
            // Stops once no rounds remain; otherwise the answer slot is chosen at random among the
            // four choices.
            if (0 == roundsLeftToPlay.value) return;
            base.OnStartRound();

            RandomiseChoices(ScreenManager.Rand.Next(spriteChoices.Count));
        }

        protected override void OnEndRound()
        {
            // After the final round, every sprite this screen added is removed before the base
            // handling runs.
            if (roundsLeftToPlay.value == 0)
            {
                foreach (Core.SpriteXBoxControl sprite in rememberPictureSpriteXBoxControls)
                {
                    ScreenManager.SpriteManager.Remove(sprite);
                }
                foreach (Core.SpriteTypeWrapperNoToString sprite in spriteChoices)
                {
                    ScreenManager.SpriteManager.Remove(sprite);
                }
                ScreenManager.SpriteManager.Remove(spritePictureToRemember);
            }
            base.OnEndRound();
        }

        public override string HelpMessage()
        {
            return "Remember the picture from\n   the previous round";
        }

        public override string ToString()
        {
            return "Memory Game";
        }

        public override SUBGAME_TYPE SubGameType()
        {
            return SUBGAME_TYPE.ST_MEMORY_GAME;
        }

        /// <summary>
        /// Difficulty sets the starting score; any value other than easy or medium gets the hard
        /// amount.
        /// </summary>
        public override int StartingScore()
        {
            switch (OptionsMenuScreen.currentDifficulty)
            {
                case DIFFICULTY.D_EASY:
                    return 7000;
                case DIFFICULTY.D_MEDIUM:
                    return 3500;
                default://D_HARD
                    return 2000;
            }
        }

        /// <summary>
        /// Places the help text on the choices' row, at the same 75% height used in
        /// spritePositionFromIndex.
        /// </summary>
        public override Vector2 helpStringPosition()
        {
            return new Vector2(Core.ScreenHelper.screenWidth * 0.5f, Core.ScreenHelper.screenHeight * spriteChoiceScale);
        }
    }
}
