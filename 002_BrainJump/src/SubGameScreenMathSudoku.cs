/*
 * Builds a 9x9 Sudoku mini-game from one fixed solved grid, shuffled and partly revealed, as a
 * grid of digit sprites the player edits with the D-pad and the A and B buttons. The constructor
 * calls GenerateGame, which calls InitialiseSet to copy and shuffle the solution into _numberSet
 * and then UnMask to copy some of its cells into _problemSet. LoadContent then starts the round,
 * which builds sprites from _problemSet and locks the given cells. After each edit,
 * SelectCorrectSprites compares every sprite with _numberSet, locks finished lines and blocks, and
 * ends the round once all 18 rows and columns match.
 */
using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Core;

namespace BrainJump
{
    /// <summary>
    /// All grid arrays are indexed [first, second]; CreateSpriteGrid and GetSpriteChoice both place
    /// the first index across the screen and the second down, so sprite (x, y) always shows grid
    /// cell [x, y].
    /// </summary>
    class SubGameScreenMathSudoku : SubGameScreen
    {
        /// <summary>
        /// Only the first three values are handled by SwapData's switch.
        /// </summary>
        private enum GameCombinations
        {
            SWAP_ROWS = 0,
            SWAP_COLS =1,
            SWAP_SETS = 2,
            REVERSE_ROW_OR_COL = 3
        }

        /// <summary>
        /// Starts true, so the first InitialiseSet call swaps two rows and the next swaps two
        /// columns; it is flipped before the SWAP_SETS step, which reads it again.
        /// </summary>
        private bool _swapRows = true;

        /// <summary>
        /// A complete grid in which every row, column and 3x3 block holds 1 to 9 once; every puzzle
        /// and its answer come from it.
        /// </summary>
        private int[,] _originalSet = {
                    {7,9,2,3,5,1,8,4,6},
                    {4,6,8,9,2,7,5,1,3},
                    {1,3,5,6,8,4,7,9,2},
                    {6,2,1,5,7,9,4,3,8},
                    {5,8,3,2,4,6,1,7,9},
                    {9,7,4,8,1,3,2,6,5},
                    {8,1,6,4,9,2,3,5,7},
                    {3,5,7,1,6,8,9,2,4},
                    {2,4,9,7,3,5,6,8,1} 
                    };

        /// <summary>
        /// Top-left corner row and column of 3x3 block n, numbering blocks left to right and then
        /// top to bottom; block 5, for example, starts at row 3, column 6.
        /// </summary>
        private int[] _setRowPosition = { 0, 0, 0, 3, 3, 3, 6, 6, 6 };
        private int[] _setColPosition = { 0, 3, 6, 0, 3, 6, 0, 3, 6 };

        public enum GameLevel
        {
            SIMPLE,
            MEDIUM,
            COMPLEX
        }
        private const int MAX_ROWS = 9;
        private const int MAX_COLS = 9;
        private const int MINI_SET_ROWS = 3;
        private const int MINI_SET_COLS = 3;
        public SubGameScreenMathSudoku()
        {
            _numberSet = new int[MAX_ROWS, MAX_COLS];
            _problemSet = new int[MAX_ROWS, MAX_COLS];
            _problemSetCopy = new int[MAX_ROWS, MAX_COLS];
            // D_EASY maps to SIMPLE, D_MEDIUM to MEDIUM, and any other difficulty to COMPLEX.
            GameLevel level = (OptionsMenuScreen.currentDifficulty == DIFFICULTY.D_EASY ? GameLevel.SIMPLE : (DIFFICULTY.D_MEDIUM == OptionsMenuScreen.currentDifficulty ? GameLevel.MEDIUM : GameLevel.COMPLEX));

            GenerateGame(level);
            // One round only, so OnStartRound builds the grid once.
            roundsLeftToPlay.value = maxRounds.value = 1;
        }

        /// <summary>
        /// Resets all three grids, so it can be called again to make a fresh puzzle.
        /// </summary>
        public void GenerateGame(GameLevel level)
        {
            InitialiseSet();

            int minPos, maxPos, noOfSets;

            // The three levels reveal cells in 8, 7 or 6 of the nine blocks. Because Random.Next
            // excludes its upper bound, SIMPLE reveals 4 or 5 cells per chosen block, while MEDIUM
            // and COMPLEX reveal 3 or 4.
            switch (level)
            {
                case GameLevel.SIMPLE:
                    {
                        minPos = 4;
                        maxPos = 6;
                        noOfSets = 8;

                        UnMask(minPos, maxPos, noOfSets);
                        break;
                    }
                case GameLevel.MEDIUM:
                    {
                        minPos = 3;
                        maxPos = 5;
                        noOfSets = 7;

                        UnMask(minPos, maxPos, noOfSets);
                        break;
                    }
                case GameLevel.COMPLEX:
                    {
                        minPos = 3;
                        maxPos = 5;
                        noOfSets = 6;

                        UnMask(minPos, maxPos, noOfSets);
                        break;
                    }
                // Reached only for a GameLevel value outside the three named ones; it reveals 3 to
                // 5 cells in each of 7 blocks.
                default:
                    {
                        UnMask(3, 6, 7);
                        break;
                    }
            }

            // Snapshot of the givens. The Check methods read this copy, so it must be taken after
            // UnMask.
            for (int x = 0; x < MAX_ROWS; x++)
            {
                for (int y = 0; y < MAX_COLS; y++)
                {
                    _problemSetCopy[x, y] = _problemSet[x, y];
                }
            }
        }

        /// <summary>
        /// Reveals cells by copying solution values from _numberSet into _problemSet, where 0 means
        /// hidden. It picks noOfSets distinct blocks, and in each block it reveals a random count
        /// of distinct cells drawn from [minPos, maxPos).
        /// </summary>
        private void UnMask(int minPos, int maxPos, int noOfSets)
        {
            int seed = DateTime.Now.Millisecond;

            // Offsets of cell 0..8 inside a block, in row-major order; cell 5, for example, is row
            // offset 1, column offset 2.
            int[] unMaskTestRow = { 0, 0, 0, 1, 1, 1, 2, 2, 2 };
            int[] unMaskTestCol = { 0, 1, 2, 0, 1, 2, 0, 1, 2 };

            int[] setGenerated;

            Random ran;

            int ramSet, ramHoles;
            int ramSetNo, ramSetRow, ramSetCol;

            // One flag per block, so no block is picked twice; counter counts only first picks.
            int[] setGeneratedTemp = new int[MAX_ROWS];
            setGenerated = setGeneratedTemp;

            int counter = 0;

            do
            {
                // pick random setNo and random set pos
                seed = DateTime.Now.Millisecond;
                // Each draw makes a new Random seeded from the current millisecond, so draws made
                // within the same millisecond repeat the same value; both loops simply spin until
                // the clock moves on and yields an unused block or cell.
                ran = new Random(seed);
                ramSetNo = ran.Next(0, 9);
                if (setGenerated[ramSetNo] == 0)
                {
                    setGenerated[ramSetNo]++;
                    counter++;

                    // Get Current set and row
                    seed = DateTime.Now.Millisecond;
                    ran = new Random(seed);
                    // How many cells of this block to reveal, with maxPos excluded.
                    ramHoles = ran.Next(minPos, maxPos);

                    int holescounter = 0;

                    // generate holes in number for mini-matrix
                    do
                    {
                        // pick random hole for each mini set
                        seed = DateTime.Now.Millisecond;
                        ran = new Random(seed);

                        ramSet = ran.Next(0, 9);

                        // check range against maximum value in range
                        ramSetRow = _setRowPosition[ramSetNo] + unMaskTestRow[ramSet];
                        ramSetCol = _setColPosition[ramSetNo] + unMaskTestCol[ramSet];

                        // Only hidden cells count toward holescounter, so each block gets exactly
                        // ramHoles distinct revealed cells.
                        if (_problemSet[ramSetRow, ramSetCol] == 0)
                        {
                            _problemSet[ramSetRow, ramSetCol] = _numberSet[ramSetRow, ramSetCol];
                            holescounter++;
                        }
                    } while (holescounter < ramHoles);
                }

            } while (counter < noOfSets);
        }

        /// <summary>
        /// Returns true when currentValue already appears elsewhere in the same row, column or 3x3
        /// block of _problemSet; the cell at (rowPos, colPos) is skipped in all three checks.
        /// </summary>
        public bool CheckForDuplicate(int rowPos, int colPos, int currentValue)
        {
            // One loop scans both lines: x walks the column through the first test and the row
            // through the second.
            for (int x = 0; x < MAX_ROWS; x++)
            {
                if(_problemSet[x, colPos] == currentValue)
                {
                    if(x != rowPos)
                    {
                        return true;
                    }
                }
                if(_problemSet[rowPos, x] == currentValue) 
                {
                    if(x != colPos)
                    {
                        return true;
                    }
                }
            }

            // Integer division finds the block. For rowPos 4 and colPos 7, rowCheck is 1 and
            // colCheck is 2, so the block spans rows 3 to 5 and columns 6 to 8.
            int rowCheck = rowPos / MINI_SET_ROWS;
            int colCheck = colPos / MINI_SET_COLS;

            for(int x = 0; x < MINI_SET_ROWS; x++)
            {
                for(int y = 0; y < MINI_SET_COLS; y++)
                {
                    int row = (rowCheck * MINI_SET_ROWS) + x;
                    int col = (colCheck * MINI_SET_COLS) + y;
                    if(row == rowPos && col == colPos)
                    {
                        continue;
                    }
                    if (_problemSet[row, col] == currentValue)
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// True for any cell that was given at the start, whatever value is passed.
        /// </summary>
        public bool CheckIfAnswerPosition(int rowPos, int colPos, int dataValue)
        {
            // see if answer has been placed in the passed grid value
            if (_problemSetCopy[rowPos, colPos] != 0)
                return true;
            else
                return false;
        }

        /// <summary>
        /// True only when a given cell would take a value other than its original one; for hidden
        /// cells it is always false.
        /// </summary>
        public bool CheckForAnswerChange(int rowPos, int colPos, int currentValue)
        {
            // see if answer has been placed in the passed grid value
            if (_problemSetCopy[rowPos, colPos] != 0)
            {
                // check row/col
                if (_problemSetCopy[rowPos, colPos] != currentValue)
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Copies the solution, clears both puzzle grids, then applies three moves that keep the
        /// grid valid: a swap of two rows or columns inside one band, then a swap of two whole
        /// bands.
        /// </summary>
        private void InitialiseSet()
        {
            // row/col or set
            int seed = DateTime.Now.Millisecond % 3;

            // The copy must come first, because the SWAP_ROWS and SWAP_COLS cases of SwapData read
            // from _originalSet and write into _numberSet.
            for (int x = 0; x < MAX_ROWS; x++)
            {
                for (int y = 0; y < MAX_COLS; y++)
                {
                    _numberSet[x, y] = _originalSet[x, y];
                    _problemSet[x, y] = 0;
                    _problemSetCopy[x, y] = 0;
                }
            }

            // row/col or set
            Random ran = new Random(seed);

            // Seeds are millisecond % 3, which is 0, 1 or 2, and Next(1, 3) gives 1 or 2, so both
            // choices have only two possible outcomes.
            int rowColSelect, rowColSetCombo;

            rowColSelect = ran.Next(1, 3);

            seed = DateTime.Now.Millisecond % 3;
            ran = new Random(seed);
            rowColSetCombo = ran.Next(1, 3);

            // The flag is flipped here, before SWAP_SETS. So after a row swap the band step moves
            // column bands, and after a column swap it moves row bands.
            if(_swapRows)
            {
                SwapData(rowColSetCombo, rowColSelect, GameCombinations.SWAP_ROWS);
                _swapRows = false;
            }
            else
            {
                SwapData(rowColSetCombo, rowColSelect, GameCombinations.SWAP_COLS); 
                _swapRows = true;
            }

            seed = DateTime.Now.Millisecond % 3;
            ran = new Random(seed);
            rowColSetCombo = ran.Next(1, 3);

            // Reuses rowColSelect from above but draws a new band number.
            SwapData(rowColSetCombo, rowColSelect, GameCombinations.SWAP_SETS); 
        }

        /// <summary>
        /// setNumber selects a band, and roworcolPos the line inside it. Every case swaps two lines
        /// that stay in one band, or two whole bands, so each row, column and block still holds 1
        /// to 9 once.
        /// </summary>
        private void SwapData(int setNumber, int roworcolPos, GameCombinations swapType)
        {
            int currentRow = 0;
            int rowSelect = 0;
            int currentCol = 0;
            int colSelect = 0;

            int tempX = 0;
            int tempY = 0;

            switch (swapType)
            {
                case GameCombinations.SWAP_COLS:
                    // _setColPosition at index 3 and 6 is 0, so for setNumber 1 or 2 this is
                    // column roworcolPos of the first band: it swaps columns 1 and 2, or, when
                    // roworcolPos is 2, columns 2 and 0.
                    currentCol = _setColPosition[(setNumber * 3)] + roworcolPos;
                    if (roworcolPos == 2)
                    {
                        colSelect = _setColPosition[setNumber * 3];
                    }
                    else
                    {
                        colSelect = currentCol + 1;
                    }

                    // Reading from _originalSet is correct here only because InitialiseSet has
                    // just copied it into _numberSet.
                    for (int x = 0; x < MAX_ROWS; x++)
                    {
                        _numberSet[x, colSelect] = _originalSet[x, currentCol];
                        _numberSet[x, currentCol] = _originalSet[x, colSelect];
                    }
                    break;
                case GameCombinations.SWAP_ROWS:
                    // _setRowPosition at index 3 or 6 gives the start of band 1 or 2. For
                    // setNumber 2 and roworcolPos 1, rows 7 and 8 are swapped; for roworcolPos 2,
                    // rows 8 and 6.
                    currentRow = _setRowPosition[(setNumber * 3)] + roworcolPos;
                    if (roworcolPos == 2)
                    {
                        rowSelect = _setRowPosition[setNumber * 3];
                    }
                    else
                    {
                        rowSelect = currentRow + 1;
                    }

                    for (int x = 0; x < MAX_ROWS; x++)
                    {
                        _numberSet[rowSelect, x] = _originalSet[currentRow, x];
                        _numberSet[currentRow, x] = _originalSet[rowSelect, x];
                    }
                    break;
                // Band numbers wrap: band 1 swaps with band 2, and band 2 with band 0. Unlike the
                // other two cases, this one swaps in place within _numberSet, so it keeps the
                // earlier line swap.
                case GameCombinations.SWAP_SETS:
                    if (_swapRows)
                    {
                        // Col dependent based on Row selection
                        currentRow = setNumber;

                        if (setNumber == 2)
                            rowSelect = 0;
                        else
                            rowSelect = currentRow + 1;


                        // For every column, the three rows of one band trade places with the three
                        // rows of the other.
                        for (int y = 0; y < MAX_COLS; y++)
                        {
                            for (int x = 0; x < MINI_SET_ROWS; x++)
                            {
                                tempX = _numberSet[(rowSelect * 3) + x, y];
                                _numberSet[(rowSelect * 3) + x, y] = _numberSet[(currentRow * 3) + x, y];
                                _numberSet[(currentRow * 3) + x, y] = tempX;
                            }
                        }
                    }
                    else
                    {
                        // Row dependent based on Col selection
                        currentCol = setNumber;

                        if (setNumber == 2)
                            colSelect = 0;
                        else
                            colSelect = currentCol + 1;


                        // Here y walks rows and x the three columns of each band.
                        for (int y = 0; y < MAX_COLS; y++)
                        {
                            for (int x = 0; x < MINI_SET_ROWS; x++)
                            {
                                tempY = _numberSet[y, (currentCol * 3) + x];
                                _numberSet[y, (currentCol * 3) + x] = _numberSet[y, (colSelect * 3) + x];
                                _numberSet[y, (colSelect * 3) + x] = tempY;
                            }
                        }
                    }
                    break;
            }
        }

        /// <summary>
        /// Swaps the four corners of a rectangle in pairs and keeps the change only if no digit 1
        /// to 9 then appears twice in the two lines that changed; otherwise it restores the four
        /// cells and returns false.
        /// </summary>
        private bool SwapNumberSet(int x1, int y1, int x2, int y2, int roworcol)
        {
            int temp11;
            int temp21, temp12, temp22;

            int tempCount = 0;

            // With roworcol 1, each column trades its values between rows x1 and x2, so only rows
            // x1 and x2 can gain a duplicate. With any other value, each row trades between
            // columns y1 and y2, and those columns are checked instead.
            if (roworcol == 1)
            {
                // swap row
                temp11 = _numberSet[x1, y1];
                temp21 = _numberSet[x2, y1];
                temp22 = _numberSet[x2, y2];
                temp12 = _numberSet[x1, y2];
                _numberSet[x1, y1] = temp21;
                _numberSet[x2, y1] = temp11;
                _numberSet[x2, y2] = temp12;
                _numberSet[x1, y2] = temp22;
            }
            else
            {
                // swap col
                temp11 = _numberSet[x1, y1];
                temp21 = _numberSet[x1, y2];
                temp12 = _numberSet[x2, y1];
                temp22 = _numberSet[x2, y2];
                _numberSet[x1, y1] = temp21;
                _numberSet[x1, y2] = temp11;
                _numberSet[x2, y1] = temp22;
                _numberSet[x2, y2] = temp12;
            }

            // check if exist already  
            if (roworcol == 1)
            {
                // check row
                for (int i = 1; i <= MAX_ROWS; i++)
                {
                    // Counts how often digit i appears in row x1; a count above 1 means the swap
                    // broke the row.
                    tempCount = 0;
                    for (int j = 0; j < MAX_COLS; j++)
                    {
                        if (_numberSet[x1, j] == i)
                            tempCount++;
                    }

                    if (tempCount > 1)
                    {
                        //temp no match found..reverse back to normal
                        _numberSet[x1, y1] = temp11;
                        _numberSet[x2, y1] = temp21;
                        _numberSet[x2, y2] = temp22;
                        _numberSet[x1, y2] = temp12;

                        return false;
                    }
                }

                for (int i = 1; i <= MAX_ROWS; i++)
                {
                    tempCount = 0;
                    for (int j = 0; j < MAX_COLS; j++)
                    {
                        if (_numberSet[x2, j] == i)
                            tempCount++;
                    }

                    if (tempCount > 1)
                    {
                        //temp no match found..reverse back to normal
                        _numberSet[x1, y1] = temp11;
                        _numberSet[x2, y1] = temp21;
                        _numberSet[x2, y2] = temp22;
                        _numberSet[x1, y2] = temp12;

                        return false;
                    }
                }
            }
            else
            {
                // check col
                for (int i = 1; i <= MAX_COLS; i++)
                {
                    // Column checks, with the restore order matching the column-swap branch.
                    tempCount = 0;
                    for (int j = 0; j < MAX_ROWS; j++)
                    {
                        if (_numberSet[j, y1] == i)
                            tempCount++;
                    }

                    if (tempCount > 1)
                    {
                        //temp no match found..reverse back to normal
                        _numberSet[x1, y1] = temp11;
                        _numberSet[x1, y2] = temp21;
                        _numberSet[x2, y1] = temp12;
                        _numberSet[x2, y2] = temp22;

                        return false;
                    }
                }

                for (int i = 1; i <= MAX_COLS; i++)
                {
                    tempCount = 0;
                    for (int j = 0; j < MAX_ROWS; j++)
                    {
                        if (_numberSet[j, y2] == i)
                            tempCount++;
                    }

                    if (tempCount > 1)
                    {
                        //temp no match found..reverse back to normal
                        _numberSet[x1, y1] = temp11;
                        _numberSet[x1, y2] = temp21;
                        _numberSet[x2, y1] = temp12;
                        _numberSet[x2, y2] = temp22;

                        return false;
                    }
                }
            }

            return true;
        }

        /// <summary>
        /// Within block setNumber, looks for another cell (not pos) whose row and column lack
        /// number, then checks that the cell's current value could sit at pos without repeating in
        /// pos's row or column. If so, it puts number in that cell and moves the old value to pos;
        /// otherwise it tries the next cell and returns false when none fits.
        /// </summary>
        private bool SwapNumber(int pos, int number, int set1, int setNumber)
        {
            int[] unMaskTestRow = { 0, 0, 0, 1, 1, 1, 2, 2, 2 };
            int[] unMaskTestCol = { 0, 1, 2, 0, 1, 2, 0, 1, 2 };
                       
            int currentRow = 0; 
            int currentCol = 0;

            int rowPos = 0;
            int colPos = 0;

            bool found = false;

            for (int i = 0; i < MAX_ROWS; i++)
            {
                found = false;
                if (i != pos)
                {
                    currentRow = _setRowPosition[setNumber] + unMaskTestRow[i];
                    currentCol = _setColPosition[setNumber] + unMaskTestCol[i];

                    // current number might be on the wrong position, check if the new number can fit on this position
                    found = false;
                    // Setting j to MAX_ROWS ends the scan at the first clash.
                    for (int j = 0; j < MAX_ROWS; j++)
                    {
                        if (_numberSet[currentRow, j] == number || _numberSet[j, currentCol] == number)
                        {
                            found = true;
                            j = MAX_ROWS;
                        }
                    }

                    if (!found)
                    {
                        // temporarily store the replaced number
                        int tempNumber = _numberSet[currentRow, currentCol];

                        // see if replaced number can be move to a location where it can live peacefully
                        rowPos = _setRowPosition[setNumber] + unMaskTestRow[pos];
                        // Coordinates of the target cell pos inside the same block.
                        colPos = _setColPosition[setNumber] + unMaskTestCol[pos];

                        // The candidate is cleared first, so its own old value does not count as a
                        // clash when it shares pos's row or column.
                        _numberSet[currentRow, currentCol] = 0;

                        found = false;
                        // On a clash the candidate gets its value back, and the search moves on to
                        // the next cell.
                        for (int j = 0; j < MAX_ROWS; j++)
                        {
                            if (_numberSet[rowPos, j] == tempNumber || _numberSet[j, colPos] == tempNumber)
                            {
                                found = true;
                                _numberSet[currentRow, currentCol] = tempNumber;
                                j = MAX_ROWS;
                            }
                        }

                        // number can safly be moved
                        if (!found)
                        {
                            _numberSet[currentRow, currentCol] = number;
                            _numberSet[rowPos, colPos] = tempNumber;

                            return true;
                        }
                    }
                            
                }
            }

            return false;
        }

        /// <summary>
        /// The full answer after shuffling; the round succeeds only when the sprites match it
        /// exactly.
        /// </summary>
        private int[,] _numberSet;
        /// <summary>
        /// Cells the player is given, with 0 for hidden; sprites are built from it.
        /// </summary>
        private int[,] _problemSet;
        /// <summary>
        /// Snapshot of _problemSet taken at the end of GenerateGame.
        /// </summary>
        private int[,] _problemSetCopy;

        private const char NULL_GRID_CHAR = '_';

        /// <summary>
        /// 81 sprites in the order CreateSpriteGrid adds them, so index = x + y * 9.
        /// </summary>
        private List<SpriteTypeWrapper> spriteChoices = new List<SpriteTypeWrapper>();

        private const float spriteScale = 0.7f;
        /// <summary>
        /// Grid origin and cell pitch are fractions of the screen size; the same horizontal pitch
        /// is used for both rows and columns.
        /// </summary>
        private float spriteGridStartX = ScreenHelper.screenWidth * 0.30f;
        private float spriteGridStartY = ScreenHelper.screenHeight * 0.20f;
        private float spriteOffset = ScreenHelper.screenWidth * 0.045f;

        /// <summary>
        /// Last counts seen by SelectCorrectSprites, so the success sound plays only when a count
        /// changes.
        /// </summary>
        private int previousCorrectRowsAndColums = 0;
        private int previousCorrectThreeByThreeBlocks = 0;


        public override void LoadContent() {
            base.LoadContent();

            // Builds the grid sprites for the single round set up in the constructor.
            OnStartRound();
            ScreenManager.ConditionManager.Add(createRoundScoreZeroConditionPackage(null));
            helpString.assignment_equals(new StringWrapper(""));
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

            // Input is ignored while the base screen blocks the D-pad or before the grid exists.
            if (0 == acceptDPad.value)
                return;                

            if (0 == spriteChoices.Count)
            {
                return;
            }

            int prevSelectedEntry = this.selectedEntry.value;

            // Left and right wrap over the whole list: left from index 0 goes to 80, and right
            // from 80 goes to 0.
            if (input.IsRepeatableLeft(ControllingPlayer))
            {
                selectedEntry.value = selectedEntry.value - 1;

                if (selectedEntry.value < 0)
                    selectedEntry.value = spriteChoices.Count - 1;
            }

            if (input.IsRepeatableRight(ControllingPlayer))
            {
                selectedEntry.value = selectedEntry.value + 1;

                if (selectedEntry.value >= spriteChoices.Count)
                    selectedEntry.value = 0;
            }

            // Up and down move 9 entries and wrap within the same column. Up from index 4 gives
            // -5, and 81 - 5 is 76; down from 76 gives 85, and 85 - 81 is 4.
            if (input.IsRepeatableUp(ControllingPlayer))
            {
                selectedEntry.value = selectedEntry.value - MAX_COLS;

                if (selectedEntry.value < 0)
                    selectedEntry.value = spriteChoices.Count + selectedEntry.value;
            }

            if (input.IsRepeatableDown(ControllingPlayer))
            {
                selectedEntry.value = selectedEntry.value + MAX_COLS;

                if (selectedEntry.value >= spriteChoices.Count)
                    selectedEntry.value = selectedEntry.value - (spriteChoices.Count);
            }



            SpriteTypeWrapper targetSprite = spriteChoices[selectedEntry.value];

            ScreenManager.SpriteManager.AddSpriteInFocus(targetSprite.unique_id.value);

            // Cells marked SS_SELECTED (the givens and finished lines or blocks) are locked and
            // ignore A and B.
            if (!targetSprite.spriteState.value[(int)SPRITE_STATE.SS_SELECTED])
            {
                int direction = 0;
                PlayerIndex pi;
                if (input.IsSelectA(ControllingPlayer, out pi))
                    direction = 1;
                else if (input.IsSelectB(ControllingPlayer, out pi))
                    direction = -1;
                if (0 != direction)
                {
                    char val = targetSprite.value().value_as_char();
                    // The digit cycles through '0' to '9' with wraparound, so '0' is the blank
                    // that hidden cells start at. A steps up (9 to 0) and B steps down (0 to 9).
                    if (-1 == direction)
                    {
                        if (val == '0')
                        {
                            val = '9';
                        }
                        else
                        {
                            val--;
                        }
                    }
                    else
                    {
                        if (val == '9')
                        {
                            val = '0';
                        }
                        else
                        {
                            val++;
                        }
                    }

                    targetSprite.value().assignment_equals(new CharWrapper(val));

                    // Every edit rechecks the whole grid against the solution.
                    SelectCorrectSprites();
                }
            }
            

            // The highlight moves only when the selection changed; a previous entry of -1 means
            // nothing was highlighted, and locked sprites keep their selected look.
            if (prevSelectedEntry != this.selectedEntry.value)
            {
                ScreenManager.AudioManager.PlayCue("button_click_version_25");

                if (-1 != prevSelectedEntry && (!spriteChoices[prevSelectedEntry].spriteState.value.Get((int)SPRITE_STATE.SS_SELECTED)))
                {
                    Helper.SetSpriteStateSelectableAndVisible(spriteChoices[prevSelectedEntry].spriteState);
                }

                if (!targetSprite.spriteState.value.Get((int)SPRITE_STATE.SS_SELECTED))
                {
                    Helper.SetSpriteStateSelectableAndVisibleAndHighlighted(targetSprite.spriteState);
                }

            }

            // The selection frame follows the focused cell on every call.
            spriteSelection.position = targetSprite.position;
        }

        public override void Draw(GameModelTime gameModelTime)
        {
            base.Draw(gameModelTime);

            SpriteBatch spriteBatch = ScreenManager.SpriteBatch;

            spriteBatch.Begin();

            spriteBatch.End();
        }

        /// <summary>
        /// x is the column on screen and y the row, matching the order in CreateSpriteGrid.
        /// </summary>
        private SpriteTypeWrapper GetSpriteChoice(int x, int y)
        {
            // X * Y
            return spriteChoices[x + (y * MAX_COLS)];
        }

        /// <summary>
        /// Used when the round fails. Every cell whose shown value differs from the solution is
        /// replaced by the correct digit and turned the incorrect colour, and the incorrect sound
        /// plays once per such cell.
        /// </summary>
        private void RevealGrid()
        {
            for (int x = 0; x < MAX_ROWS; x++)
            {
                for (int y = 0; y < MAX_COLS; y++)
                {
                    SpriteTypeWrapper wrong_sprite = GetSpriteChoice(x, y);

                    if (wrong_sprite.value().value_as_int() != _numberSet[x, y])
                    {
                        wrong_sprite.value().assignment_equals(new CharWrapper(_numberSet[x, y].ToString()[0]));
                        wrong_sprite.colorTarget.value = ScreenManager.ColorIncorrect;
                        ScreenManager.AudioManager.PlayCue("incorrect_sound");
                    }   
                }
            }
        }

        /// <summary>
        /// Discards the shuffles by copying the unshuffled grid back into _numberSet.
        /// </summary>
        private void SetGridToOriginal()
        {
            for (int x = 0; x < MAX_ROWS; x++)
            {
                for (int y = 0; y < MAX_COLS; y++)
                {
                    _numberSet[x, y] = _originalSet[x, y];
                }
            }
        }

        /// <summary>
        /// Hidden cells start at '0', which no solution digit equals, so the cells that match here
        /// are the givens. They are locked and coloured as correct.
        /// </summary>
        private void RevealStartingCells()
        {

            for (int x = 0; x < MAX_ROWS; x++)
            {
                for (int y = 0; y < MAX_COLS; y++)
                {
                    SpriteTypeWrapper sprite = GetSpriteChoice(x, y);

                    if (sprite.value().value_as_int() == _numberSet[x, y])
                    {
                        Helper.SetSpriteStateSelectedAndVisible(sprite.spriteState);
                        sprite.colorTarget.value = ScreenManager.ColorCorrect;
                    }
                }
            }
        }

        /// <summary>
        /// Counts the lines that fully match the solution and then the 3x3 blocks that do; each
        /// finished unit is locked and coloured correct.
        /// </summary>
        private void SelectCorrectSprites()
        {
            // horz/vert windows fully correct
            int verthorzCorrectWindows = 0;

            // correct rows
            for (int x = 0; x < MAX_ROWS; x++)
            {
                int y;
                for (y = 0; y < MAX_COLS; y++)
                {
                    if (GetSpriteChoice(x, y).value().value_as_int() != _numberSet[x, y])
                    {
                        break;
                    }
                }

                // The inner loop reaching MAX_COLS means no cell broke the match.
                if (y == MAX_COLS)
                {
                    // completed correct row
                    for (y = 0; y < MAX_COLS; y++)
                    {
                        SpriteTypeWrapper sprite = GetSpriteChoice(x, y);
                        Helper.SetSpriteStateSelectedAndVisible(sprite.spriteState);
                        sprite.colorTarget.value = ScreenManager.ColorCorrect;
                    }

                    ++verthorzCorrectWindows;
                }
            }

            for (int y = 0; y < MAX_COLS; y++)
            {
                int x;
                for (x = 0; x < MAX_ROWS; x++)
                {
                    if (GetSpriteChoice(x, y).value().value_as_int() != _numberSet[x, y])
                    {
                        break;
                    }
                }

                if (x == MAX_ROWS)
                {
                    // completed correct column
                    for (x = 0; x < MAX_ROWS; x++)
                    {
                        SpriteTypeWrapper sprite = GetSpriteChoice(x, y);
                        Helper.SetSpriteStateSelectedAndVisible(sprite.spriteState);
                        sprite.colorTarget.value = ScreenManager.ColorCorrect;
                    }

                    ++verthorzCorrectWindows;
                }
            }

            // Blocks are counted separately from lines and affect only the sound, not the end of
            // the round.
            int threeByThreeCorrectBlocks = 0;

            for (int row = 0; row < MAX_ROWS; row += MINI_SET_ROWS)
            {
                for (int col = 0; col < MAX_COLS; col += MINI_SET_COLS)
                {
                    bool areCellsCorrect = true;
                    for (int x = 0; x < MINI_SET_ROWS && areCellsCorrect; ++x )
                    {
                        for (int y = 0; y < MINI_SET_COLS; ++y)
                        {
                            if (GetSpriteChoice(row + x, col + y).value().value_as_int() != _numberSet[row + x, col + y])
                            {
                                areCellsCorrect = false;
                            }
                        }
                    }

                    if (areCellsCorrect)
                    {
                        for (int x = 0; x < MINI_SET_ROWS; ++x)
                        {
                            for (int y = 0; y < MINI_SET_COLS; ++y)
                            {
                                SpriteTypeWrapper sprite = GetSpriteChoice(row + x, col + y);
                                Helper.SetSpriteStateSelectedAndVisible(sprite.spriteState);
                                sprite.colorTarget.value = ScreenManager.ColorCorrect;
                            }
                        }

                        ++threeByThreeCorrectBlocks;
                    }
                }
            }

            // The sound plays whenever a count differs from the last one; if both counts change on
            // one edit, it plays twice.
            if (previousCorrectThreeByThreeBlocks != threeByThreeCorrectBlocks)
            {
                previousCorrectThreeByThreeBlocks = threeByThreeCorrectBlocks;
                ScreenManager.AudioManager.PlayCue("correct_sound");
            }
            
            if (previousCorrectRowsAndColums != verthorzCorrectWindows)
            {
                previousCorrectRowsAndColums = verthorzCorrectWindows;
                ScreenManager.AudioManager.PlayCue("correct_sound");
            }

            // All 9 rows plus all 9 columns must match; each matched line implies matching blocks,
            // so no block count is needed here.
            if (verthorzCorrectWindows == MAX_ROWS + MAX_COLS && GAME_MODE.GM_IN_PLAY == gameMode.value)
            {
                OnEndRoundSuccess();
            }
        }

        /// <summary>
        /// Draws one solid black bar over the given rectangle; the separator sprites start fully
        /// transparent.
        /// </summary>
        private void CreateGridSeperationSprite(Rectangle rect)
        {
            SpriteCreation sprc = new SpriteCreation(new Vector2(rect.Left, rect.Top),
            Helper.NewSpriteStateVisible(),
            ScreenManager.TextureManager,
            ScreenManager.SmallFont,
            Color.Black);

            sprc.colorStart = sprc.colorTarget = Color.Black;
            sprc.alphaStart = 0.0f;

            SpriteRectangle sprite_rec = new SpriteRectangle(sprc, rect);

            ScreenManager.SpriteManager.Add(sprite_rec);
        }

        /// <summary>
        /// Two horizontal bars fall between row bands and two vertical bars between column bands,
        /// placed at fixed screen fractions.
        /// </summary>
        private void CreateGridSeperationSprites()
        {
            CreateGridSeperationSprite(new Rectangle((int)(ScreenHelper.screenWidth * 0.278f), (int)(ScreenHelper.screenHeight * 0.40f), (int)(ScreenHelper.screenWidth * 0.425f), (int)(ScreenHelper.screenHeight * 0.0125f)));
            CreateGridSeperationSprite(new Rectangle((int)(ScreenHelper.screenWidth * 0.278f), (int)(ScreenHelper.screenHeight * 0.6525f), (int)(ScreenHelper.screenWidth * 0.425f), (int)(ScreenHelper.screenHeight * 0.0125f)));

            CreateGridSeperationSprite(new Rectangle((int)(ScreenHelper.screenWidth * 0.414f), (int)(ScreenHelper.screenHeight * 0.162f), (int)(ScreenHelper.screenWidth * 0.010f), (int)(ScreenHelper.screenHeight * 0.74f)));
            CreateGridSeperationSprite(new Rectangle((int)(ScreenHelper.screenWidth * 0.560f), (int)(ScreenHelper.screenHeight * 0.162f), (int)(ScreenHelper.screenWidth * 0.010f), (int)(ScreenHelper.screenHeight * 0.74f)));
        }

        /// <summary>
        /// Adds 81 selectable digit sprites, each to spriteChoices and to the sprite manager, with
        /// extra space after the third and sixth column and row so the blocks stand apart.
        /// </summary>
        private void CreateSpriteGrid()
        {
            Texture2D selectionTexture = ScreenManager.TextureManager.Get("selectionSizeBox");

            float y = spriteGridStartY;

            for (int row = 0; row < MAX_ROWS; row++)
            {
                float x = spriteGridStartX;

                for (int col = 0; col < MAX_COLS; col++)
                {
                    Vector2 pos = new Vector2(x, y);
                    x += spriteOffset;

                    if (col == (MINI_SET_COLS - 1) || col == ((MINI_SET_COLS * 2) - 1))
                    {
                        // add extra space for seperation between mid col sets
                        x += ScreenHelper.screenWidth * 0.010f;
                    }

                    SpriteCreation sprc =
                        new SpriteCreation(pos, Helper.NewSpriteStateSelectableAndVisible(), ScreenManager.TextureManager, ScreenManager.SmallFont, Color.Black,
                        SpriteCreation.DEFAULT_ALPHA_START, SpriteCreation.DEFAULT_ALPHA_TARGET, SpriteCreation.DEFAULT_ALPHA_TIME, 0.0f, spriteScale,
                        1000, SpriteCreation.DEFAULT_COLOR_START, SpriteCreation.DEFAULT_COLOR_TARGET, SpriteCreation.DEFAULT_COLOR_TIME);
                    // Takes the first character of the cell value: '0' for hidden cells, the digit
                    // for given ones. Reading [col, row] puts the first grid index across the
                    // screen.
                    char val = _problemSet[col, row].ToString()[0];
                    SpriteTypeWrapper spriteWrapper = new SpriteTypeWrapper(sprc, new CharWrapper(val), selectionTexture, 1.0f, 80, 80);
                    spriteWrapper.drawTextWhenGamePaused = false;
                    spriteChoices.Add(spriteWrapper);

                    ScreenManager.SpriteManager.Add(spriteWrapper);
                }

                y += spriteOffset;

                if (row == (MINI_SET_ROWS - 1) || row == ((MINI_SET_ROWS * 2) - 1))
                {
                    // add extra space for seperation between mid row sets
                    y += ScreenHelper.screenHeight * 0.010f;
                }
            }
        }

        protected override void OnEndRoundFailed()
        {
            base.OnEndRoundFailed();
            // Shows the player the full answer, with wrong cells marked.
            RevealGrid();
        }
        /// <summary>
        /// The order matters: RevealStartingCells reads the sprites that CreateSpriteGrid adds, and
        /// the separators are added last.
        /// </summary>
        protected override void OnStartRound()
        {
            // no rounds left
            if (roundsLeftToPlay.value == 0)
                return;
            
            base.OnStartRound();

            CreateSpriteGrid();
            RevealStartingCells();
            CreateSelectionSprite(spriteScale);
            CreateGridSeperationSprites();
        }

        public override string HelpMessage()
        {
	        return "Fill in the squares so that every row,\ncolumn, and 3 x 3 box contains each\nof the numbers from 1 to 9 exactly once\n\nA to increase a selected number,\nB to decrease a selected number.";
        }

        public override string ToString() { return "Sudoku"; }
        public override SUBGAME_TYPE SubGameType() { return SUBGAME_TYPE.ST_SUDOKU; }

        /// <summary>
        /// Easier levels start higher: easy gets 2,700,000, three times the 900,000 given to hard
        /// and to any other difficulty.
        /// </summary>
        public override int StartingScore()
        {
            switch (OptionsMenuScreen.currentDifficulty)
            {
                case DIFFICULTY.D_EASY:
                    return 2700000;
                case DIFFICULTY.D_MEDIUM:
                    return 1800000;
                default:
                    return 900000;
            }
        }
    }
}
