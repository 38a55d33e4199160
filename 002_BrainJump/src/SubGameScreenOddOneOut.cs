/*
 * Runs an odd-one-out round. Four copies of one picture from a randomly chosen set are placed in a
 * diamond, one slot is swapped for a different picture from the same set, and each sprite gets a
 * distinct random rotation of 0, 90, 180 or 270 degrees. Every picture gets a one-shot condition
 * package that fires when it is selected during play. The odd picture requests round success. Any
 * other costs 2500 points, colours the odd picture correct and requests round failure. LoadContent
 * and every OnStartRound rebuild the round through CreateSprites, which first removes the previous
 * pictures and button icons.
 */
using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Input;

using Core;

namespace BrainJump
{
    class SubGameScreenOddOneOut : SubGameScreen
    {
        /// <summary>
        /// Four pictures, matching the four diamond positions and the four rotations.
        /// </summary>
        const int num_sprites = 4;

        /// <summary>
        /// Set in CreateSprites before any failure package is built, because those packages read it
        /// at build time.
        /// </summary>
        SpriteStatic spriteChoiceCorrect = null; // correct answer
 
        /// <summary>
        /// Index i in this list and in spriteXBoxControls refers to the same slot.
        /// </summary>
        List<SpriteStatic> spriteChoices = new List<SpriteStatic>();
        List<SpriteXBoxControl> spriteXBoxControls = new List<SpriteXBoxControl>();
        
        public SubGameScreenOddOneOut() : base()
        {
        }

        public override void LoadContent()
        {
            base.LoadContent();
            
            // The first round is built as soon as content loads.
            OnStartRound();
        }

        public override void UnloadContent()
        {
            base.UnloadContent();
        }

        public override void Update(GameModelTime gameModelTime, bool otherScreenHasFocus, bool coveredByOtherScreen)
        {
            // Update the world.
            base.Update(gameModelTime, otherScreenHasFocus, coveredByOtherScreen);
        }

        /// <summary>
        /// Lets the game respond to player input. Unlike the Update method,
        /// this will only be called when the gameplay screen is active.
        /// </summary>
        public override void HandleInput(InputState input)
        {
            base.HandleInput(input);
        }

        /// <summary>
        /// This is called when the game should draw itself.
        /// </summary>
        public override void Draw(GameModelTime gameModelTime)
        {
            base.Draw(gameModelTime);
        }

        // SpriteStatic selected
        ConditionPackage createSelectedCorrectSpriteConditionPackage(Core.Sprite sprite)
        {
            // Built only for the odd picture; it removes itself after firing.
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
            ConditionPackage conditionPackage = new ConditionPackage("sprite selected failure");

            conditionPackage.conditionsContainer.conditions.Add(new TypeWrapperEqual("in play?", gameMode, new GameModeWrapper(GAME_MODE.GM_IN_PLAY)));
            conditionPackage.conditionsContainer.conditions.Add(new TypeWrapperOr("selected?", sprite.spriteState, Core.Helper.NewBitArrayWrapper((int)SPRITE_STATE.SS_MAX, (int)SPRITE_STATE.SS_SELECTED)));

            conditionPackage.actionsContainer.actions.Add(new ActionAssignmentEquals(sprite.colorTarget, new ColorWrapper(ScreenManager.ColorIncorrect)));
            // spriteChoiceCorrect is read here, when the package is built, so it must already
            // point at this round's odd picture.
            conditionPackage.actionsContainer.actions.Add(new ActionAssignmentEquals(spriteChoiceCorrect.colorTarget, new ColorWrapper(ScreenManager.ColorCorrect)));
            conditionPackage.actionsContainer.actions.Add(new ActionAssignmentEquals(anyWrongAnswers, new IntWrapper(1)));
            conditionPackage.actionsContainer.actions.Add(new ActionAssignmentSubtract(roundScore, new IntWrapper(2500)));
            
            conditionPackage.actionsContainer.actions.Add(new ActionAssignmentEquals(gameModeNew, new GameModeWrapper(GAME_MODE.GM_ROUND_FAILED)));
            conditionPackage.actionsContainer.actions.Add(new ActionAudioManagerPlayCue(ScreenManager.AudioManager, "incorrect_sound"));

            conditionPackage.actionsContainer.actions.Add(new ActionDeleteOnExecute());

            return conditionPackage;
        }

        /// <summary>
        /// Diamond layout: 0 is left, 1 bottom, 2 right, and 3 or any other index top.
        /// </summary>
        Vector2 spritePositionFromIndex(int i)
        {
            switch(i) {
                case 0: return new Vector2((int)ScreenHelper.screenWidth * 0.3f, (int)ScreenHelper.screenHeight * 0.5f);
                case 1: return new Vector2((int)ScreenHelper.screenWidth * 0.5f, (int)ScreenHelper.screenHeight * 0.75f);
                case 2: return new Vector2((int)ScreenHelper.screenWidth * 0.7f, (int)ScreenHelper.screenHeight * 0.5f);
                default: return new Vector2((int)ScreenHelper.screenWidth * 0.5f, (int)ScreenHelper.screenHeight * 0.4f);
            }
        }

        void ClearSprites()
        {
            foreach (SpriteStatic sprite in spriteChoices)
            {
                ScreenManager.SpriteManager.Remove(sprite);
            }
            spriteChoices.Clear();

            foreach (SpriteXBoxControl sprite in spriteXBoxControls)
            {
                ScreenManager.SpriteManager.Remove(sprite);
            }
            spriteXBoxControls.Clear();
        }

        void CreateSprites()
        {
            ClearSprites();
            
            // The set is chosen per round, and all four pictures come from it.
            int picSetNum           = ScreenManager.Rand.Next(ScreenManager.numOddOneOutPictureSets);
            List<int> pictureNums   = new List<int>();
            int randomPic           = ScreenManager.Rand.Next(ScreenManager.numOddOneOutPicturesPerPictureSets);// assigned to common picture
            for (int i = 0; i < num_sprites; i++) pictureNums.Add(randomPic);
            
            int differentPicture     = -1;
            do {
                // Redraws until the pick differs from the common picture, so this loop needs at
                // least two pictures per set in order to end.
                differentPicture = ScreenManager.Rand.Next(ScreenManager.numOddOneOutPicturesPerPictureSets);
            } while (differentPicture == pictureNums[0]);

            // The odd picture lands in any of the four slots with equal chance.
            int differentPos = ScreenManager.Rand.Next(pictureNums.Count);
            pictureNums[differentPos] = differentPicture;

            // angles
            List<float> spriteAngles = new List<float>();
            // Builds 0, 90, 180 and 270 degrees in radians.
            for (int i = 0; i < num_sprites; i++)
                spriteAngles.Add(MathHelper.ToRadians(i * 90));

            spriteChoiceCorrect = null;
            for (int i = 0; i < num_sprites; i++) // 4 sprites  
            { 
                // SpriteStatic
                Vector2             pos = spritePositionFromIndex(i);
                Core.SpriteCreation sc  = new Core.SpriteCreation(pos, Core.Helper.NewSpriteStateSelectableAndVisible(), ScreenManager.TextureManager, ScreenManager.SmallFont, Color.Black, 0, Core.SpriteCreation.DEFAULT_ALPHA_TARGET, Core.SpriteCreation.DEFAULT_ALPHA_TIME, Core.SpriteCreation.DEFAULT_SCALE_START, Core.SpriteCreation.DEFAULT_SCALE_TARGET, Core.SpriteCreation.DEFAULT_SCALE_TIME, Core.SpriteCreation.DEFAULT_COLOR_START, Core.SpriteCreation.DEFAULT_COLOR_TARGET, Core.SpriteCreation.DEFAULT_COLOR_TIME);

                // The texture name joins the path, set and picture, e.g. set 2, picture 5 gives
                // path + "2_5".
                Texture2D tex        = ScreenManager.TextureManager.Get(ScreenManager.oddOneOutPicturePath + picSetNum.ToString() + "_" + pictureNums[i].ToString());
                SpriteStatic spritePicture = new SpriteStatic(sc, tex);
                // These pictures are not drawn while the game is paused.
                spritePicture.drawSpriteWhenGamePaused = false;
                
                // angle
                int angleIndex          = ScreenManager.Rand.Next(spriteAngles.Count);
                spritePicture.rotation  = spriteAngles[angleIndex];
                spriteAngles.RemoveAt(angleIndex);
                
                // distinguish
                if (i == differentPos)
                {
                    spriteChoiceCorrect = spritePicture;
                    // Only the odd picture gets the success package and the score-zero package.
                    ScreenManager.ConditionManager.Add(createRoundScoreZeroConditionPackage(spritePicture));
                    ScreenManager.ConditionManager.Add(createSelectedCorrectSpriteConditionPackage(spritePicture));
                }

                spriteChoices.Add(spritePicture);
                ScreenManager.SpriteManager.Add(spritePicture);
                // Both this condition and the button icon below are keyed by slot index i.
                ScreenManager.ConditionManager.Add(createXboxControllerSpriteCondition(i, spritePicture));

                // xbox control
                Core.SpriteCreation sc_xbox         = new Core.SpriteCreation(new Vector2(pos.X - ScreenHelper.screenWidth * 0.08f, pos.Y + ScreenHelper.screenHeight * 0.08f),  Core.Helper.NewSpriteStateVisible(), ScreenManager.TextureManager, ScreenManager.SmallFont, Color.Black, 0, Core.SpriteCreation.DEFAULT_ALPHA_TARGET, Core.SpriteCreation.DEFAULT_ALPHA_TIME, Core.SpriteCreation.DEFAULT_SCALE_START, Core.SpriteCreation.DEFAULT_SCALE_TARGET, Core.SpriteCreation.DEFAULT_SCALE_TIME, Core.SpriteCreation.DEFAULT_COLOR_START, Core.SpriteCreation.DEFAULT_COLOR_TARGET, Core.SpriteCreation.DEFAULT_COLOR_TIME);
                // The icon sits 0.08 of the screen width to the left of the picture and 0.08 of
                // the screen height below it.
                SpriteXBoxControl spriteXBoxControl = new SpriteXBoxControl(sc_xbox, XboxControlFromIterator(i));
                spriteXBoxControls.Add(spriteXBoxControl);
                ScreenManager.SpriteManager.Add(spriteXBoxControl);
            }

            // A second pass is needed because the failure packages capture spriteChoiceCorrect,
            // which is only known once the first loop has finished.
            for (int i = 0; i < spriteChoices.Count; i++)
            {
                if (i == differentPos) continue;
                ScreenManager.ConditionManager.Add(createSelectedIncorrectSpriteConditionPackage(spriteChoices[i]));
            }
        }

        protected override void OnStartRound()
        {
            // No round starts once roundsLeftToPlay reaches 0.
            if (0 == roundsLeftToPlay.value) return;
            base.OnStartRound();

            CreateSprites();
        }

        /// <summary>
        /// HelpMessage
        /// </summary>
        /// <returns></returns>
        public override string HelpMessage()
        {
            return "Select the odd one out";
        }

        public override string ToString()
        {
            return "Odd one out";
        }

        public override SUBGAME_TYPE SubGameType()
        {
            return SUBGAME_TYPE.ST_ODD_ONE_OUT;
        }

        public override int StartingScore()
        {
            // Each wrong pick subtracts 2500, so on the hardest setting 5000 covers two wrong
            // picks.
            switch (OptionsMenuScreen.currentDifficulty)
            {
                case DIFFICULTY.D_EASY: return 15000;
                case DIFFICULTY.D_MEDIUM: return 10000;
                default: return 5000;
            }
        }

        public override bool ShowScoreChange()
        {
            return false;
        }
    }
}
