using System;
using System.Collections.Generic;
using System.Linq;

using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

using Core;

namespace BrainJump
{
    /// <summary>
    /// Two 4x4 grids: sixteen arithmetic questions on the left and their sixteen answers on the
    /// right. The player picks a question, then an answer. A correct pair locks both tiles and
    /// fades the answer tile, revealing the picture underlay.
    /// </summary>
    class SubGameScreenMathsPicture : SubGameScreen
    {
        /// <summary>
        /// How long input stays off after a wrong pair, so the player can see the two tiles marked
        /// incorrect.
        /// </summary>
        private const int userInputDelay = 1000;
        /// <summary>
        /// Side length of each grid, so spriteChoices holds 2*4*4 = 32 tiles: questions at 0..15
        /// and answers at 16..31. The layout loops in LoadContent use literal 2s and 4s, so they
        /// must change with this.
        /// </summary>
        private const int numRowsAndColumns = 4;

        private SpriteTypeWrapper		spritePictureUnderlay;
        private List< SpriteMathsPicture >				spriteChoices       = new List< SpriteMathsPicture >();

        private IntWrapper			choosingQuestion    = new IntWrapper();
        private IntWrapper			maxSpriteIntWrappers          = new IntWrapper();
        private IntWrapper			numSpriteIntWrappers          = new IntWrapper();
        private IntWrapper			numSpriteIntWrappersSelected  = new IntWrapper();
        private bool displayUnderlay = true;
        /// <summary>
        /// The cursor position is remembered for each half, so the selection returns there when
        /// play switches sides. The answer side starts at index 16, its first tile.
        /// </summary>
        private int lastQuestionIndex = 0;
        private int lastAnswerIndex = numRowsAndColumns*numRowsAndColumns;

        #region Initialization / Deinitialization

        public SubGameScreenMathsPicture() : base()
        {
        }

        /// <summary>
        /// Builds sixteen problems with distinct answers, shuffles only the order of the questions,
        /// then lays out question and answer tiles.
        /// </summary>
        public override void LoadContent()
        {
            base.LoadContent();

            float y = ScreenHelper.screenHeight*0.25f;

            SpriteCreation spritecreation = new SpriteCreation(
                new Vector2(ScreenHelper.screenWidth*0.74f, ScreenHelper.screenHeight*0.52f),
                Helper.NewSpriteStateVisible(),
                ScreenManager.TextureManager,
                ScreenManager.SmallFont,
                Color.Black
                , 0f //fFinalPositionX
                , 0f //fFinalPositionY
                , SpriteCreation.DEFAULT_ALPHA_TIME //fAlphaTimer
                , 1.68f //fFinalScaleX
                , 1.68f //fFinalScaleY
                , SpriteCreation.DEFAULT_SCALE_TIME //fScalingTimer
                , SpriteCreation.DEFAULT_COLOR_START //cColorStart
                , SpriteCreation.DEFAULT_COLOR_TARGET //cColorTarget
                , SpriteCreation.DEFAULT_COLOR_TIME //fColorTimer

            );

            spritePictureUnderlay = new SpriteTypeWrapper(
                spritecreation,
                new IntWrapper(-1),
                ScreenManager.numPuzzlePictures,
                ScreenManager.puzzlePicturePath
                );
            spritePictureUnderlay.animationManager.SetAnimationSet(ScreenManager.Rand.Next(ScreenManager.numPuzzlePictures));

            ScreenManager.SpriteManager.Add( spritePictureUnderlay );

            List<string> valuesQuestion = new List<string>();
            List<string> valuesAnswers = new List<string>();
            List<int> operands = new List<int>();
            List<int> randomized_choices = new List<int>();

            int iResult = 0;
            ARITHMETIC_OPERATER_TYPE eArithmeticOperation = SubGameScreen.ARITHMETIC_OPERATER_TYPE.AO_MAX;
            // Pair i is valuesQuestion[i] with valuesAnswers[i]. The index i is the only link
            // between them once the questions are shuffled.
            for( int i = 0; i < numRowsAndColumns*numRowsAndColumns; i++	)
            {
                // we generate a unique answer for this block.
                // the only way we can create duplical questions and answers is if a user mistakeningly
                // selected different question / answer blocks in a different order
                // however, there will be only one correct match for each block
                do
                {
                    CreateArithmeticProblem( ref operands, ref eArithmeticOperation, ref iResult );
                }
                while( valuesAnswers.Contains( iResult.ToString()) ); // we don't want the exact same numrical answer to appear twice

                // store the values..
                // easy mode style equations: 13 + 14
                // all other difficulties eyecandy style equations 13+14 (no white space between signs)
                if( DIFFICULTY.D_EASY == OptionsMenuScreen.currentDifficulty )
                {
                    valuesQuestion.Add( operands[0].ToString() + " " + stringFromArithmeticOperator( eArithmeticOperation ) + " " + operands[1].ToString() );
                }
                else
                {
                    valuesQuestion.Add( operands[0].ToString() + stringFromArithmeticOperator( eArithmeticOperation ) + operands[1].ToString() );
                }
                // operands is reused for every problem. It is emptied here so the next problem
                // starts from an empty list.
                operands.Clear();
                valuesAnswers.Add( iResult.ToString() );

                // randomized_choices's purpose is to randm the positions of the strings on the board - we use index values from valuesQuestion / valuesAnswers
                // we shuffle these as a second safegaurd to randomize questions / answers placement between each new game
                randomized_choices.Add( i );
            }

            // shuffle the deck..
            int iNumTimesToShuffle = 20;
            // Twenty random swaps of question order. A draw that picks the same index twice is
            // skipped, so fewer than 20 swaps may take effect. Answers are never shuffled and stay
            // in generation order.
            while( iNumTimesToShuffle-- > 0 )
            {
                int iRand1 = ScreenManager.Rand.Next( randomized_choices.Count );
                int iRand2 = ScreenManager.Rand.Next( randomized_choices.Count );
                int iTempSwap;
                if( iRand1 != iRand2 )
                {
                    iTempSwap = randomized_choices[iRand1];
                    randomized_choices[iRand1] = randomized_choices[iRand2];
                    randomized_choices[iRand2] = iTempSwap;
                }
            }

            // Fill out the grid. Upon selecting we can remove the sprites, which will reveal the answer and the picture eyecandy underneath.
             // left offset from pictuer underlay
            float offsetX = ScreenHelper.screenWidth * 0.10f;
            // Both spacings come from the screen width, so rows and columns share one pitch. At
            // 1280x720 the pitch is 128, rows start at y = 180 (then 308, 436, 564), and answer
            // columns start at 128 + 627.2 = 755.2.
            float offsetY = ScreenHelper.screenWidth * 0.10f; // uniform distribution?
            int indexCharacters = 0;
            int indexSpecial    = 0;

            // Sprites are added in gridX, gridY, x order, so tile index = gridX*16 + gridY*4 + x.
            // HandleInput steps by numRowsAndColumns for a row on this basis, and all question
            // tiles are added before any answer tile.
            for( int gridX = 0; gridX < 2; gridX++ )
            {
                for( int gridY = 0; gridY < 4; gridY++ )
                {
                    bool bMathQuestion = (0==gridX);
                    for( int x = 0; x < 4; x++ )
                    {
                        Vector2 vPos = new Vector2(
                            ScreenHelper.screenWidth * 0.10f + ((bMathQuestion) ? 0 : ScreenHelper.screenWidth * 0.49f ) + x * offsetX,     // (ScreenWidth/2) - (4*offsetX/2) + y*offsetX
                            y + gridY * offsetY );
                        SpriteCreation spriteCreation = new SpriteCreation(
                            vPos,                                               // postion in 2d space
                            Helper.NewSpriteStateSelectableAndVisible(), // default construct as visible
                            ScreenManager.TextureManager,
                            ScreenManager.SmallFont, Color.Black );
                        // if we have a math question, use the math question at valuesQuestion[ randomized_choices[ indexCharacters ] ], otherwise assume we have an answer
                        SpriteMathsPicture spriteMathsPicture = new SpriteMathsPicture(spriteCreation, (bMathQuestion) ? (valuesQuestion[randomized_choices[indexCharacters]]) : (valuesAnswers[indexSpecial]), (bMathQuestion) ? randomized_choices[indexCharacters] : indexSpecial, 1.6f, 80);

                        // Question tiles take their text and pair index from the shuffled order.
                        // Answer tiles use their own position as the pair index, so a question and
                        // its answer carry the same number.
                        if( bMathQuestion ) indexCharacters++;
                        else indexSpecial++;

                        // keep a copy of these classes for our own use, so we can set values on them easily, we can't retrieve casted classes from sprite manager
                        spriteChoices.Add( spriteMathsPicture );
                        ScreenManager.SpriteManager.Add( spriteMathsPicture );

                        // create sprite conditions for sprites..highlighted, unhighlighted, selected
                        ScreenManager.ConditionManager.Add( Helper.NewSpriteHighlightedConditionPackage( "SpriteCharWrapper highlight", ScreenManager.SpriteManager, spriteMathsPicture ) );
                        ScreenManager.ConditionManager.Add( Helper.NewSpriteUnHighlightedConditionPackage( "SpriteCharWrapper unhighlight", ScreenManager.SpriteManager, spriteMathsPicture ) );
                        ScreenManager.ConditionManager.Add( Helper.NewSpriteSelectedConditionPackage( "SpriteCharWrapper selected", ScreenManager.SpriteManager, spriteMathsPicture, ScreenManager.InputState ) );
                    }
                }
            }

            // Setup and display the selection sprite. indicates where the player's currently at
            CreateSelectionSprite(1.5f);

            // 16 pairs at two tiles each. The round ends when this many tiles are both selected
            // and unselectable (see OnStartRound).
            maxSpriteIntWrappers.value = 32;
            choosingQuestion.value = 1; // first we choose questions, then we choose answers, go back and forth until you've finished the round

            // A single round. These must be set before OnStartRound, which returns early when no
            // rounds are left.
            roundsLeftToPlay.value = 1;
            maxRounds.value = 1;

            OnStartRound();
            ScreenManager.ConditionManager.Add( createRoundScoreZeroConditionPackage(null) );
        }
        
        public override void UnloadContent()
        {
            base.UnloadContent();
        }

        #endregion

        #region Update and Draw

        /// <summary>
        /// Updates the state of the game.
        /// </summary>
        public override void Update( GameModelTime gameModelTime, bool otherScreenHasFocus, bool coveredByOtherScreen )
        {
            // Skipped while acceptDPad is 0, which includes the pause after a wrong pair. Without
            // that, the two tiles still marked selected would count as a new wrong pair on every
            // frame.
            if( GAME_MODE.GM_IN_PLAY == gameMode.value && 1 == acceptDPad.value )
            {
                // for each SpriteIntWrapper select, check selection options
                List<Sprite> selected = new List<Sprite>();
                // Both counts are rebuilt from scratch each frame rather than kept as running
                // totals.
                numSpriteIntWrappersSelected.value = 0;
                numSpriteIntWrappers.value = 0;
                foreach( Sprite s in ScreenManager.SpriteManager.Sprites() )
                {
                    switch( s.type() )
                    {
                        // note: no need to keep a ptr to the Sprites retrieved in this loop..they're already in our spriteChoices var
                        case Sprite.TYPE.ST_MATHS_PICTURE:
                            ++numSpriteIntWrappers.value;

                            if( s.spriteState.value[(int)SPRITE_STATE.SS_SELECTED] ) // if sprite is selected
                            {
                                // Fires only once, on the first selection of a fully faded-in
                                // tile. displayUnderlay blocks any repeat.
                                if( displayUnderlay && s.alpha.value == 1.0f ) // underlay is fully vislble (player has not selected enough names yet)
                                {
                                    spritePictureUnderlay.alphaTarget.value = 1.0f;
                                    displayUnderlay = false;
                                }

                                
                                // Matched tiles keep SS_SELECTED but lose SS_SELECTABLE. They
                                // count toward completion and never enter the comparison list.
                                if( !s.spriteState.value[(int)SPRITE_STATE.SS_SELECTABLE] ) // if sprite is no longer selectable
                                {
                                    numSpriteIntWrappersSelected.value++;
                                }
                                else
                                {
                                    selected.Add( s );// place select names in our list for comparison, note we don't need to deselect, because user will have to keep navigating off this screen 
                                    s.colorTarget.value = ScreenManager.colorTextUnselectable;
                                }
                            }
                            break;
                    }
                }

                SpriteMathsPicture a, b;
                // One pending tile while questions are being chosen means a question was just
                // picked. The cursor then jumps to the answer side at its remembered position.
                if( 1 == selected.Count )
                {
                    if( 1 == choosingQuestion.value )
                    {
                        choosingQuestion.value = 0;
                        lastQuestionIndex = selectedEntry.value;
                        selectedEntry.value = nextFreeAvailableEntry(false);

                        ScreenManager.AudioManager.PlayCue( "button_click_version_25" );
                    }
                }
                else if( 2 == selected.Count )
                {
                    // The list follows the sprite manager's iteration order, not the order in
                    // which the player picked the tiles.
                    if( selected[0].value().is_equal( selected[1].value() ) ) // correct? (refer to the TypeWrapper::is_equal() function comments)
                    {
                        numRoundsSuccess.value++;

                        // deselect and make the shapes unselectable again
                        selected[0].spriteState.value[(int)SPRITE_STATE.SS_SELECTABLE] = false;
                        selected[1].spriteState.value[(int)SPRITE_STATE.SS_SELECTABLE] = false;

                         // The first tile's text becomes its own text, a newline, "= " and the
                         // second tile's text. The second tile fades to alpha 0.
                         a = selected[0] as SpriteMathsPicture;
                         b = selected[1] as SpriteMathsPicture;
                        selected[0].colorTarget = new ColorWrapper( ScreenManager.ColorCorrect );
                        a.setString(a.ToString()+"\n= "+b.ToString());
                        selected[1].colorTarget = new ColorWrapper( ScreenManager.ColorCorrect );
                        selected[1].alphaTarget.value = 0;

                        // Remembers where the answer was picked, then sends the cursor back to the
                        // question side where the last question was picked.
                        lastAnswerIndex = selectedEntry.value;
                        choosingQuestion.value = 1;
                        selectedEntry.value = nextFreeAvailableEntry(true);

                        ScreenManager.AudioManager.PlayCue( "correct_sound" );
                    }
                    else if( 1 == acceptDPad.value ) // incorrect
                    {
                        numRoundsFailed.value++;

                        // Recorded so the answer side resumes here when play returns to answers.
                        lastAnswerIndex = selectedEntry.value;
                        // store this value for SubGameScreen::HandleInput
                        anyWrongAnswers.value = 1;

                        // disable dpad input
                        acceptDPad.value = 0;

                        // show user colors!
                        selected[0].colorTarget = new ColorWrapper( ScreenManager.ColorIncorrect );
                        selected[1].colorTarget = new ColorWrapper( ScreenManager.ColorIncorrect );

                        ScreenManager.AudioManager.PlayCue( "incorrect_sound" );

                        // create event - provide a small delay window for the user to view the mistakes
                        // white out both sprites, make both selectable again, enable dpad input, and reselect the last question
                        ConditionPackage cp = new ConditionPackage( "Delay until user input" );
                        cp.conditionsContainer.conditions.Add( new ConditionTimeDelay( "delay finished?", userInputDelay ) );

                        cp.actionsContainer.actions.Add( new ActionAssignmentEquals(          acceptDPad, new IntWrapper(1) ) );
                        // These actions hold the ColorWrapper objects created just above. Those
                        // wrappers must be assigned before the actions are built, or the white
                        // reset would target the old ones.
                        cp.actionsContainer.actions.Add( new ActionAssignmentEquals( selected[0].colorTarget, new ColorWrapper(Color.White) ) );
                        cp.actionsContainer.actions.Add( new ActionAssignmentEquals( selected[1].colorTarget, new ColorWrapper(Color.White) ) );

                        // Both tiles get a fresh selectable-and-visible state once the delay ends.
                        cp.actionsContainer.actions.Add( new ActionAssignmentEquals( selected[0].spriteState, Helper.NewSpriteStateSelectableAndVisible() ) );
                        cp.actionsContainer.actions.Add( new ActionAssignmentEquals( selected[1].spriteState, Helper.NewSpriteStateSelectableAndVisible() ) );

                        cp.actionsContainer.actions.Add( new ActionAssignmentEquals( choosingQuestion, new IntWrapper(1) ) );
                        // nextFreeAvailableEntry is evaluated now, when the package is built, not
                        // when the delay finishes.
                        cp.actionsContainer.actions.Add( new ActionAssignmentEquals( selectedEntry, new IntWrapper(nextFreeAvailableEntry(true) ) ) );

                        // One-shot: the package removes itself after restoring input.
                        cp.actionsContainer.actions.Add( new ActionDeleteOnExecute() );
                        ScreenManager.ConditionManager.Add( cp );
                    }
                }
            }

            // provide updates to base classes if applicable
            base.Update( gameModelTime, otherScreenHasFocus, coveredByOtherScreen );
        }
        /// <summary>
        /// Returns the remembered index for the requested side as is. It does not look for an
        /// unmatched tile.
        /// </summary>
        private int nextFreeAvailableEntry( bool question )
        {
            return ( question ) ? lastQuestionIndex : lastAnswerIndex;
        }
        public override void HandleInput( InputState input )
        {
            // call base class handling
            base.HandleInput( input );

            // if dpad input is not accepted, return
            if( 0 == acceptDPad.value ) {
                   return;
            }
                
            // otherwise, update the position of the selection sprite
            int selection_old = selectedEntry.value;
            // Each move is checked against the half being chosen: questions use base 0 and answers
            // use base 16, each a 4x4 block. This keeps the cursor inside one grid.
            if( input.IsRepeatableLeft( ControllingPlayer ) )
            {
                if( 1 == choosingQuestion.value && canGridMove( GRID_MOVE_DIRECTION.LEFT, selectedEntry.value, 0, numRowsAndColumns, numRowsAndColumns ) ||
                    0 == choosingQuestion.value && canGridMove( GRID_MOVE_DIRECTION.LEFT, selectedEntry.value, numRowsAndColumns*numRowsAndColumns, numRowsAndColumns, numRowsAndColumns )
                    )
                {
                    --selectedEntry.value;
                }
            }
            if( input.IsRepeatableRight( ControllingPlayer ) )
            {
                if( 1 == choosingQuestion.value && canGridMove( GRID_MOVE_DIRECTION.RIGHT, selectedEntry.value, 0, numRowsAndColumns, numRowsAndColumns ) ||
                    0 == choosingQuestion.value && canGridMove( GRID_MOVE_DIRECTION.RIGHT, selectedEntry.value, numRowsAndColumns*numRowsAndColumns, numRowsAndColumns, numRowsAndColumns )
                    )
                {
                    ++selectedEntry.value;
                }
            }
            if( input.IsRepeatableUp( ControllingPlayer ) )
            {
                if( 1 == choosingQuestion.value && canGridMove( GRID_MOVE_DIRECTION.UP, selectedEntry.value, 0, numRowsAndColumns, numRowsAndColumns ) ||
                    0 == choosingQuestion.value && canGridMove( GRID_MOVE_DIRECTION.UP, selectedEntry.value, numRowsAndColumns*numRowsAndColumns, numRowsAndColumns, numRowsAndColumns )
                    )
                {
                    // One row is numRowsAndColumns tiles, matching the order in which tiles were
                    // added.
                    selectedEntry.value -= numRowsAndColumns;
                }
            }
            if( input.IsRepeatableDown( ControllingPlayer ) )
            {
                if( 1 == choosingQuestion.value && canGridMove( GRID_MOVE_DIRECTION.DOWN, selectedEntry.value, 0, numRowsAndColumns, numRowsAndColumns ) ||
                    0 == choosingQuestion.value && canGridMove( GRID_MOVE_DIRECTION.DOWN, selectedEntry.value, numRowsAndColumns*numRowsAndColumns, numRowsAndColumns, numRowsAndColumns )
                    )
                {
                    selectedEntry.value += numRowsAndColumns;
                }
            }

            // if the selection sprite's position has changed, play a click
            // then sync the selection sprite's destination with the currently selected sprite's position and bring that sprite into focus
            if( selection_old != selectedEntry.value )
            {
                ScreenManager.AudioManager.PlayCue( "button_click_version_25" );
            }
            // Runs on every call, even without movement. This way the selection sprite follows
            // changes Update makes to selectedEntry, and selectedEntry must stay within 0..31.
            ScreenManager.SpriteManager.AddSpriteInFocus(spriteChoices[selectedEntry.value].unique_id.value);
            spriteSelection.position = spriteChoices[selectedEntry.value].position;
        }

        /// <summary>
        /// This is called when the game should draw itself.
        /// </summary>
        public override void Draw( GameModelTime gameModelTime )
        {
            base.Draw( gameModelTime );
        }

        #endregion
        #region Members + Accessors

        protected override void OnStartRound()
        {
 	        if( 0 == roundsLeftToPlay.value ) return;

            base.OnStartRound();

            // assert the game should finish when all blocks have been selected
            ConditionPackage cp = new ConditionPackage( "change game mode when all SpriteIntWrappers selected" );
            // The completion test compares the per-frame count of selected-and-unselectable tiles
            // from Update with the total of 32.
            cp.conditionsContainer.conditions.Add( new TypeWrapperEqual("maxSpriteIntWrappers == numSpriteIntWrappersSelected?",maxSpriteIntWrappers, numSpriteIntWrappersSelected));

            cp.actionsContainer.actions.Add( new ActionAssignmentEquals( gameModeNew, new GameModeWrapper(GAME_MODE.GM_ROUND_SUCCESS)));
            cp.actionsContainer.actions.Add( new ActionDeleteOnExecute()); // only check this condition once

            ScreenManager.ConditionManager.Add( cp );
        }

        public override string HelpMessage()
        {
            return " Match the question on the left\nwith the answer on the right.";
        }

        public override string ToString() { return "Math puzzle"; }

        public override SUBGAME_TYPE SubGameType() { return SUBGAME_TYPE.ST_MATHS_PICTURE; }

        /// <summary>
        /// Higher difficulty starts with a lower score. Any difficulty not listed falls to the hard
        /// value.
        /// </summary>
        public override int StartingScore()
        {
            switch( OptionsMenuScreen.currentDifficulty )
            {
                case DIFFICULTY.D_EASY:    return 360000;
                case DIFFICULTY.D_MEDIUM:  return 240000;
                case DIFFICULTY.D_HARD:
                default:                   return 120000;
            }
        }

        public override bool ShowScoreChange()    { return false; }

        #endregion

    } // end of class SubGameScreenMathsPicture
}
