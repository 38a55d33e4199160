/*
 * Runs the matching-pairs sub-game, a grid of 12 (easy) or 18 face-down tiles where each value
 * appears on exactly two tiles and a hidden picture sits under each tile. OnStartRound, called
 * from LoadContent, builds the tiles and their pictures. It also adds the condition packages that
 * drop the tiles into place, react to focus and selection, and end the round. HandleInput moves
 * the focus over the grid. While in play, Update recounts tiles and matched tiles into IntWrapper
 * fields that the end-of-round packages watch, and it judges each pair of picked tiles as a match
 * or a mismatch. A mismatch blocks input, costs 5000 points and queues a delayed package that
 * turns the tiles back.
 */
using System.Collections.Generic;
using Core;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
namespace BrainJump
{
    internal class SubGameScreenMatchingPairs : SubGameScreen
    {
        /// <summary>
        /// Grid width: OnStartRound lays tiles out row by row with it, and HandleInput moves up and
        /// down by this many entries.
        /// </summary>
        private const int spriteChoicesPerRow = 6;
        /// <summary>
        /// 2 on easy and 3 otherwise, so the grid holds 12 or 18 tiles.
        /// </summary>
        private int spriteChoiceRows;
        /// <summary>
        /// Target tile count (12 or 18). It is an IntWrapper because OnStartRound hands the wrapper
        /// itself to TypeWrapperEqual checks, which later compare it with the two counters below.
        /// </summary>
        private IntWrapper maxSpriteTypeWrapperNoToStrings = new IntWrapper();
        /// <summary>
        /// Tiles of this grid currently held by the sprite manager, recounted from zero on every
        /// in-play Update. Reaching the target lets the play-mode package fire.
        /// </summary>
        private IntWrapper numSpriteTypeWrapperNoToStrings = new IntWrapper();
        /// <summary>
        /// Tiles that are selected but no longer selectable, meaning already matched. When this
        /// reaches the target, the round-success package fires.
        /// </summary>
        private IntWrapper numSpriteTypeWrapperNoToStringsSelected = new IntWrapper();

        /// <summary>
        /// Tiles in row-major order, so entry k sits at row k / 6, column k % 6. HandleInput
        /// indexes this list with selectedEntry.
        /// </summary>
        private List<Sprite> spriteChoices = new List<Sprite>();
        /// <summary>
        /// Pictures in the same order as the tiles. Each value occurs twice here, which
        /// getPictureToReveal relies on.
        /// </summary>
        private List<Sprite> spritePictures = new List<Sprite>();

        // User input should be delayed by this amount, so that users cannot smash the
        // activation controls and win the game by simple luck
        private const int userInputDelay = 2000;
        /// <summary>
        /// Stops the click for the first picked tile from repeating on every Update while it waits
        /// for its partner. It is cleared once a pair is judged.
        /// </summary>
        private bool havePlayedCue = false;

        /// <summary>
        /// PT_MAX only serves as the count and as the exclusive bound when a type is drawn.
        /// </summary>
        enum PICTURE_TYPE
        {
            PT_NUMBER = 0,
            PT_MAX,
        }
        private PICTURE_TYPE pictureType = PICTURE_TYPE.PT_MAX;

        public SubGameScreenMatchingPairs()
        {
            if (DIFFICULTY.D_EASY == OptionsMenuScreen.currentDifficulty)
            {
                // remove one row of choices on easy mode
                spriteChoiceRows = 2;
            }
            else
            {
                spriteChoiceRows = 3;
            }

            // For example, 6 * 3 = 18 on medium or hard.
            maxSpriteTypeWrapperNoToStrings.value = spriteChoicesPerRow * spriteChoiceRows;
            numSpriteTypeWrapperNoToStrings.value = 0;
            numSpriteTypeWrapperNoToStringsSelected.value = 0;

            // A single round. Update stops doing anything once roundsLeftToPlay reads -1.
            roundsLeftToPlay.value = maxRounds.value = 1;
        }

        public override void LoadContent()
        {
            base.LoadContent();  

            // Builds the board after the base content is loaded, since it fetches textures and
            // fills the sprite and condition managers.
            OnStartRound();     
        }

        public override void UnloadContent()
        {
            base.UnloadContent();
        }

        public override void Update(GameModelTime gameModelTime, bool otherScreenHasFocus, bool coveredByOtherScreen)
        {
            base.Update(gameModelTime, otherScreenHasFocus, coveredByOtherScreen);

            if (-1 == roundsLeftToPlay.value)
            {
                return;
            }

            if (GAME_MODE.GM_IN_PLAY == gameMode.value)
            {
                // Pairs are judged only while input is accepted. After a mismatch acceptDPad stays
                // 0 until the delay package restores it, so the same wrong pair is not judged
                // again on later frames.
                if (1 == acceptDPad.value)
                {
                    // update number of items selected?
                    List<Sprite> sprites = new List<Sprite>();

                    // Both counters are rebuilt from scratch each frame, so they follow the sprite
                    // manager's current contents.
                    numSpriteTypeWrapperNoToStringsSelected.value = 0;
                    numSpriteTypeWrapperNoToStrings.value = 0;
                    foreach (Sprite sprite in ScreenManager.SpriteManager.Sprites())
                    {
                        if (spriteChoices.Contains(sprite)) // the tiles, not the pictures under them
                        {
                            ++numSpriteTypeWrapperNoToStrings.value;

                            if (sprite.spriteState.value[(int)SPRITE_STATE.SS_SELECTED])
                            {
                                // A matched tile was made unselectable but stays selected, so it
                                // counts towards the success total.
                                if (!sprite.spriteState.value[(int)SPRITE_STATE.SS_SELECTABLE])
                                {
                                    ++numSpriteTypeWrapperNoToStringsSelected.value;
                                }
                                else
                                {
                                    // A fresh pick: the tile is recoloured and set to fade towards
                                    // alpha 0.
                                    sprite.colorTarget = new ColorWrapper(ScreenManager.colorTextUnselectable);
                                    sprite.alphaTarget.value = 0;
                                    sprites.Add(sprite);
                                }
                            }
                        }
                    }

                    // With one pick, the click plays once and the tile waits for a second pick.
                    if (1 == sprites.Count)
                    {
                        if (!havePlayedCue)
                        {
                            ScreenManager.AudioManager.PlayCue("button_click_version_25");
                            havePlayedCue = true;
                        }
                    }
                    else if (sprites.Count > 1)
                    {
                        // Only the first two picks are compared. Each value is shared by exactly
                        // two tiles.
                        if (sprites[0].value().is_equal(sprites[1].value()))
                        {
                            ScreenManager.AudioManager.PlayCue("correct_sound");

                            // Unselectable but still selected is what the counting loop treats as
                            // matched, so from the next Update these two add to the selected
                            // total.
                            sprites[0].spriteState.value[(int)SPRITE_STATE.SS_SELECTABLE] = false;
                            sprites[1].spriteState.value[(int)SPRITE_STATE.SS_SELECTABLE] = false;

                            // reveal the appropriate pictures
                            getPictureToReveal(sprites[0].value().value_as_int(), 0).alpha.value = 1f;
                            // The values are equal, so pairIndex 0 above and 1 here give the two
                            // different pictures of that value. Alpha is set directly, with no
                            // fade.
                            getPictureToReveal(sprites[1].value().value_as_int(), 1).alpha.value = 1f;

                            // unselect the tiles
                            sprites[0].alphaTarget.value = 0;
                            sprites[1].alphaTarget.value = 0;
                            havePlayedCue = false;
                        }
                        else if (1 == acceptDPad.value)
                        {
                            // Mismatch.
                            ScreenManager.AudioManager.PlayCue("incorrect_sound");
                            // Blocks HandleInput and this Update branch until the delay package
                            // below sets it back to 1.
                            acceptDPad.value = 0;
                            // Each wrong pair costs 5000 points.
                            roundScore.value -= 5000;
                            anyWrongAnswers.value = 1;

                            // Delay input game mode
                            var cp = new ConditionPackage("Delay until user input");
                            // The actions below run once userInputDelay has passed.
                            cp.conditionsContainer.conditions.Add(new ConditionTimeDelay("delay finished?", userInputDelay));
                            // Re-enables input.
                            cp.actionsContainer.actions.Add(new ActionAssignmentEquals(acceptDPad, new IntWrapper(1)));

                            // deselect tiles
                            cp.actionsContainer.actions.Add(new ActionAssignmentEquals(sprites[0].alphaTarget, new FloatWrapper(1f)));
                            cp.actionsContainer.actions.Add(new ActionAssignmentEquals(sprites[1].alphaTarget, new FloatWrapper(1f)));
                            // Resets both tiles to the selectable-and-visible state so they can be
                            // picked again.
                            cp.actionsContainer.actions.Add(new ActionAssignmentEquals(sprites[0].spriteState, Helper.NewSpriteStateSelectableAndVisible()));
                            cp.actionsContainer.actions.Add(new ActionAssignmentEquals(sprites[1].spriteState, Helper.NewSpriteStateSelectableAndVisible()));

                            // hide pictures
                            cp.actionsContainer.actions.Add(new ActionAssignmentEquals(getPictureToReveal(sprites[0].value().value_as_int(), 0).alphaTarget, new FloatWrapper(0f)));
                            // Both pictures of each value fade out, since getPictureToReveal
                            // cannot tell which of the two lies under a given tile.
                            cp.actionsContainer.actions.Add(new ActionAssignmentEquals(getPictureToReveal(sprites[0].value().value_as_int(), 1).alphaTarget, new FloatWrapper(0f)));
                            cp.actionsContainer.actions.Add(new ActionAssignmentEquals(getPictureToReveal(sprites[1].value().value_as_int(), 0).alphaTarget, new FloatWrapper(0f)));
                            cp.actionsContainer.actions.Add(new ActionAssignmentEquals(getPictureToReveal(sprites[1].value().value_as_int(), 1).alphaTarget, new FloatWrapper(0f)));

                            cp.actionsContainer.actions.Add(new ActionDeleteOnExecute());

                            ScreenManager.ConditionManager.Add(cp);
                            havePlayedCue = false;
                        }
                    }
                 }
            }
        }

        /** Handles user input within game screens */
        public override void HandleInput(InputState input)
        {
            base.HandleInput(input);

            // No navigation while a mismatch delay is running.
            if (0 == acceptDPad.value)
            {
                return;
            }

            // all choices must exist, so any less and we should return early
            if (spriteChoices.Count < spriteChoiceRows * spriteChoicesPerRow)
            {
                // selectedEntry is wrapped by spriteChoices.Count and used as an index into it, so
                // the full grid must be present.
                return;
            }

            int selectedEntryIntial = selectedEntry.value;

            if (input.IsRepeatableLeft(ControllingPlayer))
            {
                // Left and right wrap across the whole list, not within a row: with 18 tiles, left
                // from 0 goes to 17.
                --selectedEntry.value;
                if (selectedEntry.value < 0)
                    selectedEntry.value = spriteChoices.Count - 1;
            }
            if (input.IsRepeatableRight(ControllingPlayer))
            {
                ++selectedEntry.value;
                if (selectedEntry.value >= spriteChoices.Count)
                    selectedEntry.value = 0;
            }
            if (input.IsRepeatableUp(ControllingPlayer))
            {
                // Up and down move one row and keep the column, since the count is a multiple of
                // 6. With 18 tiles, up from 2 gives -4, then 18 - 4 = 14, and down from 14 gives
                // 20, then 20 - 18 = 2.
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

            // Focus and the selection marker follow the current entry on every call, even without
            // movement.
            ScreenManager.SpriteManager.AddSpriteInFocus(spriteChoices[selectedEntry.value].unique_id.value);
            spriteSelection.position = spriteChoices[selectedEntry.value].position;

            // The click plays only when the entry actually changed.
            if (selectedEntryIntial != selectedEntry.value)
            {
                ScreenManager.AudioManager.PlayCue("button_click_version_25");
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
            ConditionPackage cp;

            // 12 or 18 tiles.
            int choiceEntries = spriteChoiceRows * spriteChoicesPerRow;

            // Next with the exclusive bound PT_MAX (1) always returns 0, so this is PT_NUMBER.
            pictureType = (PICTURE_TYPE)ScreenManager.Rand.Next((int)PICTURE_TYPE.PT_MAX);
            // generate numbers

            var spriteNumberChoices = new List<int>();
            for (int j = 0; j < choiceEntries; ++j)
            {
                // j / 2 gives 0,0,1,1,... so each value lands on exactly two tiles: 0 to 8 for 18
                // tiles, 0 to 5 for 12.
                spriteNumberChoices.Add(j / 2);
            }
            // choiceEntries random swaps. A swap may hit the same index, but the values only
            // change places, so every pair stays intact.
            for (int j = 0; j < choiceEntries; ++j)
            {
                int index1 = ScreenManager.Rand.Next(choiceEntries);
                int index2 = ScreenManager.Rand.Next(choiceEntries);

                int temp = spriteNumberChoices[index1];
                spriteNumberChoices[index1] = spriteNumberChoices[index2];
                spriteNumberChoices[index2] = temp;
            }

            // choices of numbers
            float xspacing = ScreenHelper.screenWidth * 0.125f;
            Texture2D tileTexture = ScreenManager.TextureManager.Get("MatchingPair");

            for (int j = 0; j < spriteChoiceRows; ++j)
            {
                for (int i = 0; i < spriteChoicesPerRow; ++i)
                {
                    // Columns start at 20% of the width, 12.5% apart, with the sixth at 82.5%.
                    // Tiles start above the top edge and slide down.
                    var position = new Vector2(ScreenHelper.screenWidth * 0.2f + i * xspacing, -(ScreenHelper.screenHeight * 0.2f));
                    var spriteCreation = new SpriteCreation(position, Helper.NewSpriteStateSelectableAndVisible(),
                        ScreenManager.TextureManager,
                        ScreenManager.SmallFont, Color.Black, SpriteCreation.DEFAULT_ALPHA_START, SpriteCreation.DEFAULT_ALPHA_TARGET,
                        SpriteCreation.DEFAULT_ALPHA_TIME, SpriteCreation.DEFAULT_SCALE_START, SpriteCreation.DEFAULT_SCALE_TARGET,
                        1000, Color.Gray, Color.Gray, SpriteCreation.DEFAULT_COLOR_TIME
                        );
                    // Uses the same row-major index as spriteChoices, so tile k carries value k of
                    // the shuffled list.
                    int spriteEntryValue = spriteNumberChoices[i + j * spriteChoicesPerRow];
                    var sprite = new SpriteTypeWrapperNoToString(spriteCreation, new IntWrapper(spriteEntryValue),
                        tileTexture, 1.75f, 80, 80);
                    ScreenManager.SpriteManager.Add(sprite);
                    spriteChoices.Add(sprite);

                    // create moving condition
                    float yPos = ScreenHelper.screenHeight * 0.3f + j * (ScreenHelper.screenHeight * 0.25f);
                    // Rows land at 30%, 55% and 80% of the height. With two rows, both shift down
                    // 10% to 40% and 65%.
                    if (2 == spriteChoiceRows)
                        yPos += ScreenHelper.screenHeight * 0.1f;

                    var movePosition = new Vector2(position.X, yPos);
                    cp = new ConditionPackage("SpriteTypeWrapperNoToString move");
                    // Staggered drop: each tile waits 50 more than the one before, so the last of
                    // 18 waits 850.
                    cp.conditionsContainer.conditions.Add(new ConditionTimeDelay("delay finished?", (i + j * spriteChoicesPerRow) * 50));
                    cp.actionsContainer.actions.Add(new ActionSpriteSetMovement(sprite,
                        new RenderableMovement(RENDERABLE_MOVEMENT_TYPE.RT_MOVE_SIMPLE, movePosition, 0f, 0.6f, 0.001f)));
                    cp.actionsContainer.actions.Add(new ActionDeleteOnExecute());
                    ScreenManager.ConditionManager.Add(cp);

                    // picture revealed by the tile
                    string texturePath = ScreenManager.puzzlePicturePath + spriteEntryValue;

                    // The picture sits at the tile's final position and starts and targets alpha
                    // 0, so it stays hidden until its alpha is raised. Its texture is chosen by
                    // appending the value to puzzlePicturePath.
                    var spriteCreationPictures = new SpriteCreation(movePosition, Helper.NewSpriteStateVisible(), ScreenManager.TextureManager,
                        ScreenManager.SmallFont, Color.Black, 0f, 0f, 100, 1f, 1f,
                        250, Color.White, Color.White, 500
                        );
                    Texture2D pictureTexture = ScreenManager.TextureManager.Get(texturePath);
                    // Carries the same value as its tile, which is what getPictureToReveal matches
                    // on.
                    var spritePicture = new SpriteTypeWrapperNoToString(spriteCreationPictures, new IntWrapper(spriteEntryValue),
                        pictureTexture, 0.43f, pictureTexture.Width, pictureTexture.Height);
                    ScreenManager.SpriteManager.Add(spritePicture);
                    spritePictures.Add(spritePicture);

                    ScreenManager.ConditionManager.Add(Helper.NewSpriteHighlightedConditionPackage("SpriteTypeWrapperNoToString highlight",
                        ScreenManager.SpriteManager, sprite));
                    ScreenManager.ConditionManager.Add(Helper.NewSpriteUnHighlightedConditionPackage("SpriteTypeWrapperNoToString unhighlight",
                        ScreenManager.SpriteManager, sprite));
                    // The selection package receives both the tile and the picture under it.
                    ScreenManager.ConditionManager.Add(Helper.MatchingPairsNewSpriteSelectedConditionPackage("SpriteTypeWrapperNoToString selected",
                        ScreenManager.SpriteManager, sprite,
                        spritePicture,
                        ScreenManager.InputState));
                }
            }

            // Switches to play once the in-play recount equals the target.
            cp = new ConditionPackage("Play mode when all SpriteTypeWrapperNoToStrings on screen");
            cp.conditionsContainer.conditions.Add(new TypeWrapperEqual("maxSpriteTypeWrapperNoToStrings == numSpriteTypeWrapperNoToStrings?",
                maxSpriteTypeWrapperNoToStrings, numSpriteTypeWrapperNoToStrings));
            cp.actionsContainer.actions.Add(new ActionAssignmentEquals(gameModeNew,
                new GameModeWrapper(GAME_MODE.GM_IN_PLAY)));
            cp.actionsContainer.actions.Add(new ActionDeleteOnExecute());
            ScreenManager.ConditionManager.Add(cp);

            // game mode make change game
            cp = new ConditionPackage("change game mode when all SpriteTypeWrapperNoToStrings selected");
            // Signals success once every tile counts as matched, then queues the exit delay of
            // roundOverDelayInMs.
            cp.conditionsContainer.conditions.Add(new TypeWrapperEqual("maxSpriteTypeWrapperNoToStrings == numSpriteTypeWrapperNoToStringsSelected?",
                maxSpriteTypeWrapperNoToStrings, numSpriteTypeWrapperNoToStringsSelected));
            cp.actionsContainer.actions.Add(new ActionAssignmentEquals(gameModeNew,
                new GameModeWrapper(GAME_MODE.GM_ROUND_SUCCESS)));

            cp.actionsContainer.actions.Add(new ActionCreateConditionPackage(ScreenManager.ConditionManager, createDelayUntilExitScreen(SubGameScreen.roundOverDelayInMs)));

            cp.actionsContainer.actions.Add(new ActionDeleteOnExecute());
            ScreenManager.ConditionManager.Add(cp);

            // Uses the same 1.75 scale as the tiles.
            CreateSelectionSprite(1.75f);

            ScreenManager.ConditionManager.Add(createRoundScoreZeroConditionPackage(null));
        }

        /// <summary>
        /// Scans spritePictures in order and returns the pairIndex-th picture with the given value,
        /// counting from 0. For a value at positions 4 and 11, index 0 gives 4 and index 1 gives
        /// 11. Returns null when there are fewer matches, such as pairIndex 2, since each value has
        /// two pictures.
        /// </summary>
        private SpriteTypeWrapperNoToString getPictureToReveal(int value, int pairIndex)
        {
            int index = 0;
            foreach (SpriteTypeWrapperNoToString sprite in spritePictures)
            {
                if (sprite.value().value_as_int() == value)
                {
                    if (pairIndex == index)
                    {
                        return sprite;
                    }
                    ++index;
                }
            }
            return null;
        }

        protected override void OnEndRound()
        {
            base.OnEndRound();

            foreach (Sprite sprite in ScreenManager.SpriteManager.Sprites())
            {
                if (spriteChoices.Contains(sprite))
                {
                    // Marks every tile of this grid still held by the sprite manager as selected.
                    sprite.spriteState.value[(int)SPRITE_STATE.SS_SELECTED] = true;
                }
            }
        }
 
        public override string HelpMessage()
        {
            return "Find the matching pairs";
        }

        public override string ToString()
        {
            return "Matching pairs";
        }

        public override SUBGAME_TYPE SubGameType()
        {
            return SUBGAME_TYPE.ST_MATCHING_PAIRS;
        }

        public override int StartingScore()
        {
            int val = 0;

            switch (OptionsMenuScreen.currentDifficulty)
            {
                case DIFFICULTY.D_EASY:
                    val = 600000;
                    break;
                case DIFFICULTY.D_MEDIUM:
                    val = 300000;
                    break;
                case DIFFICULTY.D_HARD:
                // Hard and any unlisted difficulty share the lowest starting score, below easy's
                // 600000 and medium's 300000.
                default:
                    val = 180000;
                    break;

            }
            return val;
        }

        public override bool ShowScoreChange()
        {
            return false;
        }
    }
}
