/*
 * Runs a sliding-tile picture puzzle on a square grid of SpriteSlidingPuzzle tiles, three by three
 * on easy and four by four otherwise, whose last tile is the invisible blank. The list
 * spriteChoices holds the tiles in grid order and selectedEntry tracks the blank's slot, so
 * gridMove swaps the blank with a neighbour in the list and animates both sprites. After a fixed
 * delay, Update drives updateShuffle, which makes one random blank move whenever no tile is moving
 * and then calls OnStartRound. Each player move in HandleInput re-checks isPuzzleComplete, and a
 * condition package registered in LoadContent turns puzzleComplete equal to 1 into a round
 * success.
 */
using System.Collections.Generic;

using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Graphics;

using Core;

namespace BrainJump
{
    class SubGameScreenSlidingPuzzle : SubGameScreen
    {
        const int userInputDelay = 250;
        /// <summary>
        /// Tile count, numRowsAndColumns squared: 9 on easy, 16 otherwise.
        /// </summary>
        int totalSpriteChoices;
        List<SpriteSlidingPuzzle> spriteChoices = new List<SpriteSlidingPuzzle>();
        int numRowsAndColumns = 3;
        /// <summary>
        /// Random blank moves still to make before play starts; the constructor sets it to the tile
        /// count, so 9 or 16 moves.
        /// </summary>
        int numSpritesToShuffle = 1;
        /// <summary>
        /// Opposite of the last shuffle move, which the next shuffle move may not take so the
        /// shuffle does not simply undo itself; MAX means no move yet.
        /// </summary>
        GRID_MOVE_DIRECTION invalidGridMoveDirection = GRID_MOVE_DIRECTION.MAX;

        float pictureScale = 2.0f;
        /// <summary>
        /// HandleInput sets this to 1 when the tiles are back in order; the condition package from
        /// LoadContent watches it.
        /// </summary>
        IntWrapper puzzleComplete = new IntWrapper();
        /// <summary>
        /// Milliseconds the solved picture stays on screen before shuffling begins; Update counts
        /// it down to 0.
        /// </summary>
        int delayBeforeShuffle = 4500;

        public SubGameScreenSlidingPuzzle()
            : base()
        {
            // Input is off from construction, and updateShuffle only does work while this is 0.
            acceptDPad.value = 0;
            numRowsAndColumns = (OptionsMenuScreen.currentDifficulty == DIFFICULTY.D_EASY ? 3 : 4);
            totalSpriteChoices = numRowsAndColumns * numRowsAndColumns;

            numSpritesToShuffle = (totalSpriteChoices);
        }

        Vector2 getSpritePosition(int i)
        {
            float mapWidthToScreen;
            float mapHeightToScreen;
            float spriteOffset;

            if (false == GameSettings.Dev)
            {
                if (3 == numRowsAndColumns)
                {
                    spriteOffset = 200.0f;
                    mapWidthToScreen = 0.35f;
                    mapHeightToScreen = 0.25f;
                }
                else
                {
                    spriteOffset = 150.0f;
                    mapWidthToScreen = 0.32f;
                    mapHeightToScreen = 0.25f;
                }
            }
            else
            {
                if (3 == numRowsAndColumns)
                {
                    spriteOffset = 132.9f;
                    mapWidthToScreen = 0.35f;
                    mapHeightToScreen = 0.25f;
                }
                else
                {
                    spriteOffset = 100.0f;
                    mapWidthToScreen = 0.32f;
                    mapHeightToScreen = 0.25f;
                }
            }

            // Row is i / n and column is i - row * n; worked: n = 3, i = 5 gives row 1 and column
            // 2, so outside Dev the tile sits at 0.35 of the screen width plus 400 and 0.25 of the
            // height plus 200.
            int y = i / numRowsAndColumns;
            Vector2 pos = new Vector2(ScreenHelper.screenWidth * mapWidthToScreen + (i - y * numRowsAndColumns) * spriteOffset, ScreenHelper.screenHeight * mapHeightToScreen + (y) * spriteOffset);
            return pos;
        }

        public override void LoadContent()
        {
            base.LoadContent();

            // One picture is chosen at random for all tiles; each tile also gets its creation
            // index i, the value isPuzzleComplete compares with the tile's slot, so the grid
            // starts solved.
            int questionIndex = ScreenManager.Rand.Next(BrainJump.ScreenManager.numPuzzlePictures);
            for (int i = 0; i < totalSpriteChoices; ++i)
            {
                // The sprite in the last slot is created invisible and acts as the blank that
                // moves around.
                SpriteCreation sc = new SpriteCreation(
                            getSpritePosition(i),
                            totalSpriteChoices-1 == i ? Helper.NewSpriteStateInvisible() : Helper.NewSpriteStateVisible(),
                            ScreenManager.TextureManager,
                            ScreenManager.SmallFont,
                            Color.Black, 0.0f, SpriteCreation.DEFAULT_ALPHA_TARGET, SpriteCreation.DEFAULT_ALPHA_TIME,
                            SpriteCreation.DEFAULT_SCALE_START, SpriteCreation.DEFAULT_SCALE_TARGET, SpriteCreation.DEFAULT_SCALE_TIME,
                            SpriteCreation.DEFAULT_COLOR_START, SpriteCreation.DEFAULT_COLOR_TARGET, SpriteCreation.DEFAULT_COLOR_TIME);

                SpriteSlidingPuzzle sprite = new SpriteSlidingPuzzle(sc, i, questionIndex, numRowsAndColumns, pictureScale, ScreenManager.puzzlePicturePath);
                spriteChoices.Add(sprite);
                ScreenManager.SpriteManager.Add(sprite);
            }
            // last texture is functioning as the blank texture
            selectedEntry.value = (totalSpriteChoices-1); 

            acceptDPad.value = 0; // don't allow user input until the shuffling has finished

            // Registered once per load; once puzzleComplete equals 1 it requests GM_ROUND_SUCCESS
            // through gameModeNew.
            ConditionPackage cp = new ConditionPackage("change game mode when puzzle completed");
            cp.conditionsContainer.conditions.Add(new TypeWrapperEqual("puzzleComplete", puzzleComplete, new IntWrapper(1)));
            cp.actionsContainer.actions.Add(new ActionAssignmentEquals(gameModeNew, new GameModeWrapper(GAME_MODE.GM_ROUND_SUCCESS)));
            cp.actionsContainer.actions.Add(new ActionDeleteOnExecute());
            ScreenManager.ConditionManager.Add(cp);

            // The puzzle is played as a single round.
            roundsLeftToPlay.value = maxRounds.value = 1;
        }

        public override void UnloadContent()
        {
            base.UnloadContent();
        }

        /// <summary>
        /// While moves remain, it waits until every tile has stopped, then draws random directions
        /// until canGridMove accepts one that is not the reverse of the previous move, and spends
        /// one move. With no moves left and the tiles still, it calls OnStartRound, but only while
        /// gameMode is still GM_INVALID.
        /// </summary>
        void updateShuffle()
        {
            if (0 == acceptDPad.value)
            {
                if (numSpritesToShuffle > 0)
                {
                    if (!anySpritesMoving())
                    {
                        // randomise the sprite array a bit
                        bool validDirection = false;
                        do
                        {
                            GRID_MOVE_DIRECTION dir = (GRID_MOVE_DIRECTION)ScreenManager.Rand.Next((int)GRID_MOVE_DIRECTION.MAX);
                            if (invalidGridMoveDirection != dir && true == canGridMove(dir, selectedEntry.value, 0, numRowsAndColumns, numRowsAndColumns))
                            {
                                // Shuffle moves leave puzzleComplete untouched, so a shuffle that
                                // happens to land back on the solved order does not end the round.
                                gridMove(dir);
                                switch (dir)
                                {
                                    case GRID_MOVE_DIRECTION.LEFT: invalidGridMoveDirection = GRID_MOVE_DIRECTION.RIGHT; break;
                                    case GRID_MOVE_DIRECTION.RIGHT: invalidGridMoveDirection = GRID_MOVE_DIRECTION.LEFT; break;
                                    case GRID_MOVE_DIRECTION.UP: invalidGridMoveDirection = GRID_MOVE_DIRECTION.DOWN; break;
                                    case GRID_MOVE_DIRECTION.DOWN: invalidGridMoveDirection = GRID_MOVE_DIRECTION.UP; break;
                                }
                                validDirection = true;
                            }
                        } while (false == validDirection);
                        // One move per call, and the next one waits for the animation, so a 4 by 4
                        // shuffle plays out as 16 visible slides.
                        --numSpritesToShuffle;
                    }
                }
                else
                {
                    if (false == anySpritesMoving() && 0 == acceptDPad.value && GAME_MODE.GM_INVALID == gameMode.value)
                    {
                        OnStartRound(); 
                    }
                }
            }
        }

        public override void Update(GameModelTime gameModelTime, bool otherScreenHasFocus, bool coveredByOtherScreen)
        {
            base.Update(gameModelTime, otherScreenHasFocus, coveredByOtherScreen);
            
            // During the delay, any 1 written to acceptDPad is put back to 0, so the player cannot
            // move tiles before the shuffle.
            if (delayBeforeShuffle > 0)
            {
                if (1 == acceptDPad.value)
                {
                    acceptDPad.value = 0; 
                }
                delayBeforeShuffle -= gameModelTime.ElapsedGameTimeInMilliseconds;
                // Clamping to 0 sends the next frame to the shuffle branch; 4500 ms at about 16 ms
                // per frame lasts roughly 282 frames.
                if(delayBeforeShuffle < 0)
                {
                    delayBeforeShuffle = 0;
                }
            }
            else
            {
                updateShuffle();
            }
        }

        /// <summary>
        /// The puzzle is solved when each slot holds the tile created with that index, including
        /// the blank back in the last slot.
        /// </summary>
        bool isPuzzleComplete()
        {
            for (int i = 0; i < totalSpriteChoices; ++i)
            {
                if (spriteChoices[i].value().value_as_int() != i)
                {
                    return false;
                }
            }
            return true;
        }
        /// <summary>
        /// Both input and the shuffle wait on this, so a new swap does not start while a tile is
        /// still animating.
        /// </summary>
        bool anySpritesMoving()
        {
            for (int i = 0; i < totalSpriteChoices; ++i)
            {
                if (spriteChoices[i].IsMoving())
                {
                    return true;// a sprite is currently in motion so we shouldn't accept user input until every sprite has finished...
                }
            }
            return false;
        }

        /// <summary>
        /// Swaps the blank at selectedEntry with its neighbour in dir; the caller must check
        /// canGridMove first, because the new index is not bounds-checked here. Worked: on 3 by 3
        /// with the blank at 8, UP moves selectedEntry to 5, the tile from slot 5 goes to slot 8
        /// and the blank to slot 5.
        /// </summary>
        void gridMove(GRID_MOVE_DIRECTION dir)
        {
            int prevIndex = selectedEntry.value;
            SpriteSlidingPuzzle temp = spriteChoices[selectedEntry.value];
            switch (dir)
            {
                case GRID_MOVE_DIRECTION.LEFT: selectedEntry.value -= 1; break;
                case GRID_MOVE_DIRECTION.RIGHT: selectedEntry.value += 1; break;
                case GRID_MOVE_DIRECTION.UP: selectedEntry.value -= numRowsAndColumns; break;
                case GRID_MOVE_DIRECTION.DOWN: selectedEntry.value += numRowsAndColumns; break;
            }
            spriteChoices[prevIndex] = spriteChoices[selectedEntry.value];
            spriteChoices[selectedEntry.value] = temp;

            float moveTime = 1.0f;
            float magnitude = 0.005f;
            // After the list swap the blank sits at selectedEntry and is sent to the other tile's
            // position while that tile is sent to the blank's, so the two sprites trade places
            // over moveTime.
            spriteChoices[selectedEntry.value].SetMovement(new RenderableMovement(RENDERABLE_MOVEMENT_TYPE.RT_MOVE_SIMPLE, spriteChoices[prevIndex].position, 0.0f, moveTime, magnitude));
            spriteChoices[prevIndex].SetMovement(new RenderableMovement(RENDERABLE_MOVEMENT_TYPE.RT_MOVE_SIMPLE, spriteChoices[selectedEntry.value].position, 0.0f, moveTime, magnitude));

            ScreenManager.AudioManager.PlayCue("button_click_version_24");
        }

        public override void HandleInput(InputState input)
        {
            base.HandleInput(input);

            if (0 == acceptDPad.value)
                return;

            if (anySpritesMoving())
            {
                return;
            }

            // The directions are inverted because they move the blank: pressing right slides the
            // tile left of the blank to the right, which moves the blank LEFT.
            GRID_MOVE_DIRECTION dir = GRID_MOVE_DIRECTION.MAX;
            if (input.IsRepeatableRight(ControllingPlayer))
            {
                dir = GRID_MOVE_DIRECTION.LEFT;
            }
            else if (input.IsRepeatableLeft(ControllingPlayer))
            {
                dir = GRID_MOVE_DIRECTION.RIGHT;
            }
            else if(input.IsRepeatableDown(ControllingPlayer))
            {
                dir = GRID_MOVE_DIRECTION.UP;
            }
            else if (input.IsRepeatableUp(ControllingPlayer))
            {
                dir = GRID_MOVE_DIRECTION.DOWN;
            }

            if (GRID_MOVE_DIRECTION.MAX != dir)
            {
                if (canGridMove(dir, selectedEntry.value, 0, numRowsAndColumns, numRowsAndColumns))
                {
                    gridMove(dir);
                    // Only player moves update puzzleComplete, and the condition package from
                    // LoadContent turns a 1 into a round success.
                    puzzleComplete.value = isPuzzleComplete() ? 1 : 0;
                }
            }
        }

        public override void Draw(GameModelTime gameModelTime)
        {
            base.Draw(gameModelTime);
        }

        /// <summary>
        /// Does nothing once no rounds remain; otherwise it starts the round and adds the
        /// score-zero condition package.
        /// </summary>
        protected override void OnStartRound()
        {
            if (roundsLeftToPlay.value == 0)
                return;

            base.OnStartRound();

            ConditionPackage cp = createRoundScoreZeroConditionPackage(null);// null because there isn't a scorecount
            ScreenManager.ConditionManager.Add(cp);
        }
        public override int RoundOverDelayInMs()
        {
            return 5000;
        }

        public override string HelpMessage()
        {
            return "Complete the sliding puzzle";
        }
        public override string ToString()
        {
            return "Sliding Puzzle";
        }

        public override SUBGAME_TYPE SubGameType()
        { return SUBGAME_TYPE.ST_SLIDING_PUZZLE; }

        public override int StartingScore()
        {
            switch (OptionsMenuScreen.currentDifficulty)
            {
                case DIFFICULTY.D_EASY:
                    return 420000;
                case DIFFICULTY.D_MEDIUM:
                    return 300000;
                default:
                    return 180000;
            }
        }

        public override bool ShowScoreChange()
        {
            return false;
        }
    }
}
