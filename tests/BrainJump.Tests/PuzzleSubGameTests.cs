/*
 * Drives grid sub-games through a GameDriver as a player would, moving the selection with the
 * arrow keys and picking with A, and checks each outcome through private fields read by name with
 * GameDriver.Field. Open waits until a sub-game accepts the D-pad with its help text gone, MoveTo
 * walks selectedEntry to a cell, and EndsAndReturnsToTheMenu waits for the sub-game menu and
 * compares the saved stats with the screen's own counters. Some tests swap ScreenManager's private
 * rand for a Random subclass or a seeded Random, so the word or the layout is known ahead. Every
 * test but the gravity one builds its own driver, and the stats check expects one finished game on
 * it.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System;
using Core;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;
using Xunit;

namespace BrainJump.Tests
{
    // Sub-games played by moving a selection over a grid
    public class PuzzleSubGameTests
    {
        // Moves the selection on a grid of that many columns from where it is to the index, with the arrows
        static void MoveTo(GameDriver game, SubGameScreen screen, int index, int columns)
        {
            // The wrapper is read once and kept, because its value changes as the key presses step
            // the game, so each loop test sees the moved selection. Columns are matched first,
            // then rows: with 4 columns, going from 1 to 14 takes one Right (column 1 to 2) and
            // three Down (row 0 to 3).
            IntWrapper selected = GameDriver.Field<IntWrapper>(screen, "selectedEntry");
            while (selected.value % columns < index % columns) game.Press(Keys.Right, 1);
            while (selected.value % columns > index % columns) game.Press(Keys.Left, 1);
            while (selected.value / columns < index / columns) game.Press(Keys.Down, 1);
            while (selected.value / columns > index / columns) game.Press(Keys.Up, 1);
            // Fails if the arrows left the selection anywhere but the wanted cell.
            Assert.Equal(index, selected.value);
        }

        /// <summary>
        /// Returns the screen only once Quiz.InPlayNoChoices holds, so callers can press arrows at
        /// once; the assertion fails the test if the driver's limit passes first.
        /// </summary>
        static SubGameScreen Open(GameDriver game, int menuEntry)
        {
            game.OpenSubGameMenu();
            SubGameScreen screen = game.OpenSubGame(menuEntry);
            Assert.True(game.StepUntil(() => Quiz.InPlayNoChoices(screen), 200, 100));
            return screen;
        }

        /// <summary>
        /// Waits for the sub-game menu to be back on top, then checks the saved stats against the
        /// finished screen: exactly one round played, won exactly when numRoundsSuccess is above
        /// zero, and lastScore equal to averageScore. The count of one holds only on a driver where
        /// this sub-game type has been played once.
        /// </summary>
        static void EndsAndReturnsToTheMenu(GameDriver game, SubGameScreen screen, SUBGAME_TYPE type, bool won)
        {
            Assert.True(game.StepUntil(() => game.Top is SubGameMenuScreen, 600, 100));
            Assert.Equal(1, game.Stats(type).roundsPlayed);
            Assert.Equal(won, Quiz.Value(screen, "numRoundsSuccess") > 0);
            Assert.Equal(Quiz.Value(screen, "averageScore"), game.Stats(type).lastScore);
        }

        [Fact]
        public void MathPictureMatchedPairByPairUncoversThePicture()
        {
            using (GameDriver game = new GameDriver())
            {
                SubGameScreen screen = Open(game, 1);
                // The first 16 tiles are the questions in four rows of four, and the answer to a
                // question of value v sits at 16 + v, so a question of value 2 is answered by tile
                // 18.
                var tiles = GameDriver.Field<List<SpriteMathsPicture>>(screen, "spriteChoices");
                Sprite underlay = GameDriver.Field<Sprite>(screen, "spritePictureUnderlay");

                // a question and an answer that do not match
                int wrong = tiles[0].value().value_as_int() == 0 ? 17 : 16;
                // Tile 0's match is 16 + its value, so wrong is 17 when that value is 0 and 16
                // otherwise, never the match.
                MoveTo(game, screen, 0, 4);
                game.Press(Keys.A);
                MoveTo(game, screen, wrong, 4);
                game.Press(Keys.A);
                // One mismatched pair counts as one failed round.
                Assert.Equal(1, Quiz.Value(screen, "numRoundsFailed"));
                // The loop below expects the selected count to start from zero, so the mismatched
                // pair must be cleared by the end of this wait.
                game.Wait(1100);

                for (int question = 0; question < 16; question++)
                {
                    MoveTo(game, screen, question, 4);
                    game.Press(Keys.A);
                    MoveTo(game, screen, 16 + tiles[question].value().value_as_int(), 4);
                    game.Press(Keys.A);
                    // Each matched pair adds two to the selected count: after question 3 it is 8,
                    // after the last it is 32.
                    Assert.Equal(2 * (question + 1), GameDriver.Field<IntWrapper>(screen, "numSpriteIntWrappersSelected").value);
                }
                // With all 16 pairs matched, the picture underlay's alpha target is 1.
                Assert.Equal(1f, underlay.alphaTarget.value);
                EndsAndReturnsToTheMenu(game, screen, SUBGAME_TYPE.ST_MATHS_PICTURE, true);
            }
        }

        // The game's Random, but the first word drawn from the 85 of a set is the one at that index
        class FirstWord : Random
        {
            /// <summary>
            /// The index still to be handed out, or -1 once it has been; while negative, the
            /// override acts as plain Random.
            /// </summary>
            int index;
            public FirstWord(int _index) { index = _index; }
            public override int Next(int maxValue)
            {
                // Only a call with maxValue 85 uses the index, and only the first such call; every
                // other call, before or after, goes to base.Next. Overloads other than Next(int)
                // are not overridden.
                if (index >= 0 && maxValue == 85) { int i = index; index = -1; return i; }
                return base.Next(maxValue);
            }
        }

        [Theory]
        [InlineData(true)]
        [InlineData(false)]
        public void HangmanWonByTheWordsLettersLostBySixWrongOnes(bool win)
        {
            using (GameDriver game = new GameDriver())
            {
                // Replaces the manager's private rand before the sub-game menu opens, so the first
                // Next(85) drawn anywhere after this returns 35.
                typeof(ScreenManager).GetField("rand", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic)
                    .SetValue(game.ScreenManager, new FirstWord(35));
                SubGameScreen screen = Open(game, 7);
                string word = GameDriver.Field<StringWrapper>(screen, "wordCorrect").value.ToLower();
                Assert.Equal("greece", word);   // a capitalised word: its letters are picked from lower-case tiles
                // Winning presses each distinct letter once (greece gives g, r, e, c); losing
                // takes the first six letters absent from the word: a, b, d, f, h, i.
                IEnumerable<char> letters = win ? word.Distinct() : "abcdefghijklmnopqrstuvwxyz".Where(c => !word.Contains(c)).Take(6);
                foreach (char letter in letters)
                {
                    // Letter tiles run in alphabet order on rows of 13, so a letter's tile is its
                    // offset from a: r is 17, row 1, column 4.
                    MoveTo(game, screen, letter - 'a', 13);
                    game.Press(Keys.A);
                }
                EndsAndReturnsToTheMenu(game, screen, SUBGAME_TYPE.ST_HANGMAN, win);
            }
        }

        // Seeded from the sub-game menu on: 21 has a word try a second place, 41 a word run over the first word's start
        static SubGameScreen OpenWordsearch(GameDriver game, int seed)
        {
            // The menu opens before the seed is set, so draws made while it opens do not consume
            // the seeded sequence, which starts with the sub-game.
            game.OpenSubGameMenu();
            typeof(ScreenManager).GetField("rand", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic)
                .SetValue(game.ScreenManager, new Random(seed));
            // Returned without waiting, so each caller decides how far to step and whether the
            // help text is still up.
            return game.OpenSubGame(6);
        }

        [Fact]
        public void WordsearchWrongLetterCostsOnceEachWordFoundByItsFirstLetter()
        {
            // on easy the words run straight, also one that had to try a second place; A clicks past the help text
            using (GameDriver game = new GameDriver())
            {
                SubGameScreen screen = OpenWordsearch(game, 21);
                IList words = GameDriver.Field<IList>(screen, "gridWords");
                // Every word runs along a row or a column: no word has both dirX and dirY
                // non-zero.
                Assert.All(words.Cast<object>(), w => Assert.True(GameDriver.Field<int>(w, "dirX") == 0 || GameDriver.Field<int>(w, "dirY") == 0));
                // The mode turns to in play while the help text is still showing, which Open would
                // have waited out.
                Assert.True(game.StepUntil(() => screen.gameMode.value == GAME_MODE.GM_IN_PLAY));
                Assert.NotEqual("", GameDriver.Field<StringWrapper>(screen, "helpString").value);
                game.Press(Keys.A);
                Assert.True(Quiz.InPlayNoChoices(screen));
            }

            using (GameDriver game = new GameDriver())
            {
                SubGameScreen screen = OpenWordsearch(game, 41);
                Assert.True(game.StepUntil(() => Quiz.InPlayNoChoices(screen), 200, 100));
                IList words = GameDriver.Field<IList>(screen, "gridWords");
                // A word's first cell as an index on 8 columns: startX 3 and startY 2 give 19.
                List<int> starts = words.Cast<object>().Select(w => GameDriver.Field<int>(w, "startX") + 8 * GameDriver.Field<int>(w, "startY")).ToList();

                // The lowest of the 64 cells where no word starts, so pressing A on it picks a
                // wrong letter.
                int notAStart = Enumerable.Range(0, 64).First(i => !starts.Contains(i));
                MoveTo(game, screen, notAStart, 8);
                int before = Quiz.Value(screen, "roundScore");
                game.Press(Keys.A);
                game.Step(30);
                // Over the press and the 30 steps the score must fall by at least 2500 and by no
                // more than 3500; a second 2500 penalty would fall outside the range.
                Assert.InRange(Quiz.Value(screen, "roundScore"), before - 2500 - 1000, before - 2500);

                foreach (int start in Enumerable.Reverse(starts))   // the last placed first: it runs over the first one's start
                {
                    // Pressing A on a word's first cell finds the word; once all are found the
                    // game counts as won.
                    MoveTo(game, screen, start, 8);
                    game.Press(Keys.A);
                }
                EndsAndReturnsToTheMenu(game, screen, SUBGAME_TYPE.ST_WORDSEARCH, true);
            }
        }

        [Fact]
        public void SlidingPuzzleShuffledThenSlidBackIsComplete()
        {
            using (GameDriver game = new GameDriver())
            {
                // The sub-game opens without waiting, so the shuffle can be watched from its
                // start.
                game.OpenSubGameMenu();
                SubGameScreen screen = game.OpenSubGame(8);
                IntWrapper blank = GameDriver.Field<IntWrapper>(screen, "selectedEntry");
                var tiles = GameDriver.Field<List<SpriteSlidingPuzzle>>(screen, "spriteChoices");
                // path starts at the blank's first position and gains an entry only when the blank
                // is seen somewhere new after a step.
                List<int> path = new List<int> { blank.value };
                while (!Quiz.InPlayNoChoices(screen))
                {
                    game.Step(1, 50);
                    if (blank.value != path.Last()) path.Add(blank.value);
                }
                // The shuffle moved the blank at least once and left some tile away from the index
                // its value names.
                Assert.True(path.Count > 1);
                Assert.Contains(tiles, t => t.value().value_as_int() != tiles.IndexOf(t));

                // the arrow moves the tile beside the blank into it: Right moves the blank left
                for (int k = path.Count - 1; k > 0; k--)
                {
                    // Undoing the move from path[k-1] to path[k] means moving the blank back: a
                    // difference of -1 is one cell left, so Right; any other negative difference
                    // is a row up, so Down, and any other positive one is a row down, so Up.
                    int step = path[k - 1] - path[k];
                    game.Press(step == -1 ? Keys.Right : step == 1 ? Keys.Left : step < 0 ? Keys.Down : Keys.Up, 1);
                    Assert.Equal(path[k - 1], blank.value);
                    // Each slide is let finish before the next key is pressed.
                    game.StepUntil(() => !tiles.Any(t => t.IsMoving()));
                }
                // Replaying the whole path backwards returns every tile to the index its value
                // names.
                Assert.All(tiles, t => Assert.Equal(tiles.IndexOf(t), t.value().value_as_int()));
                EndsAndReturnsToTheMenu(game, screen, SUBGAME_TYPE.ST_SLIDING_PUZZLE, true);
            }
        }

        // A sprite moved by gravity keeps its X and falls faster each frame
        [Fact]
        public void SpriteUnderGravityFallsStraightDownFasterEachFrame()
        {
            Renderable sprite = new Renderable(new SpriteCreation(new Vector2(100, 0), Helper.NewSpriteStateVisible(), null, null, Color.White));
            sprite.SetMovement(new RenderableMovement(RENDERABLE_MOVEMENT_TYPE.RT_MOVE_GRAVITY, new Vector2(100, 500), 0f, 1f, 0f));
            // Each update advances 2 ms of game time.
            GameModelTime time = new GameModelTime { ElapsedGameTimeInMilliseconds = 2 };
            // ys holds the start Y, then the Y after each of the two updates.
            List<float> ys = new List<float> { 0f };
            for (int i = 0; i < 2; i++)
            {
                sprite.Update(time);
                Assert.Equal(100f, sprite.position.X);
                ys.Add(sprite.position.Y);
            }
            // Y grows, and the second step is longer than the first, so the fall speeds up.
            Assert.True(ys[1] > ys[0] && ys[2] - ys[1] > ys[1] - ys[0]);
        }

        [Fact]
        public void MatchingPairsEachPairUncoversItsTwoPictures()
        {
            using (GameDriver game = new GameDriver())
            {
                SubGameScreen screen = Open(game, 10);
                // Tiles are laid out 6 to a row; the two tiles of a pair share a value, and
                // pictures carry the value of the pair they belong to.
                var tiles = GameDriver.Field<List<Sprite>>(screen, "spriteChoices");
                var pictures = GameDriver.Field<List<Sprite>>(screen, "spritePictures");
                Func<int, int> value = i => tiles[i].value().value_as_int();

                // The first tile after tile 0 with another value, so the pair pressed below is
                // sure to be wrong.
                int other = Enumerable.Range(1, tiles.Count - 1).First(i => value(i) != value(0));
                MoveTo(game, screen, 0, 6);
                game.Press(Keys.A);
                MoveTo(game, screen, other, 6);
                game.Press(Keys.A);
                Assert.Equal(1, Quiz.Value(screen, "anyWrongAnswers"));
                game.Wait(2100);

                // the first tile of each pair clicks, after a right pair as after a wrong one
                var cues = GameDriver.Field<Dictionary<string, Microsoft.Xna.Framework.Audio.Cue>>(game.ScreenManager.AudioManager, "cuesPlayed");
                // GroupBy keeps the order of first appearance, so pairs are played from the one
                // holding the lowest tile, and within a pair pair.First() is the lower index.
                foreach (var pair in Enumerable.Range(0, tiles.Count).GroupBy(value))
                {
                    foreach (int tile in pair)
                    {
                        MoveTo(game, screen, tile, 6);
                        // Keeps the cue object stored under the click name before the press; the
                        // indexer needs that name to be in the dictionary already.
                        var click = cues["button_click_version_25"];
                        game.Press(Keys.A);
                        // Only the first tile of a pair is checked: its press must leave a
                        // different cue object under the click name.
                        Assert.True(tile != pair.First() || click != cues["button_click_version_25"]);
                    }
                    // After both tiles, every picture with the pair's value is fully shown.
                    Assert.All(pictures.Where(p => p.value().value_as_int() == pair.Key), p => Assert.Equal(1f, p.alpha.value));
                }
                EndsAndReturnsToTheMenu(game, screen, SUBGAME_TYPE.ST_MATCHING_PAIRS, true);
            }
        }

        /// <summary>
        /// One menu entry opens different sub-games per version: entry 1 is Maths Picture in
        /// version 0 and Sudoku in version 1.
        /// </summary>
        [Theory]
        [InlineData(0, 1, SUBGAME_TYPE.ST_MATHS_PICTURE)]
        [InlineData(0, 6, SUBGAME_TYPE.ST_WORDSEARCH)]
        [InlineData(0, 8, SUBGAME_TYPE.ST_SLIDING_PUZZLE)]
        [InlineData(0, 10, SUBGAME_TYPE.ST_MATCHING_PAIRS)]
        [InlineData(1, 1, SUBGAME_TYPE.ST_SUDOKU)]
        [InlineData(1, 2, SUBGAME_TYPE.ST_ANAGRAM)]
        public void OnHardTheTimeRunsOutAndTheSubGameIsLost(int version, int menuEntry, SUBGAME_TYPE type)
        {
            using (GameDriver game = new GameDriver(version))
            {
                // Difficulty is static on OptionsMenuScreen and is set before the sub-game opens.
                OptionsMenuScreen.currentDifficulty = DIFFICULTY.D_HARD;
                game.OpenSubGameMenu();
                SubGameScreen screen = game.OpenSubGame(menuEntry);
                Assert.True(game.StepUntil(() => Quiz.InPlayNoChoices(screen), 200, 100));
                // No key is pressed, so the only way back to the menu is the clock running out.
                Assert.True(game.StepUntil(() => game.Top is SubGameMenuScreen, 1500, 900));
                Assert.Equal(1, game.Stats(type).roundsPlayed);
                // A lost game records a last score of 0.
                Assert.Equal(0, game.Stats(type).lastScore);
                Assert.Equal(0, Quiz.Value(screen, "numRoundsSuccess"));
            }
        }

        [Fact]
        public void SudokuGridIsValidAndFillingItInWins()
        {
            using (GameDriver game = new GameDriver(1))
            {
                SubGameScreen screen = Open(game, 1);
                // The full solution, indexed [x, y] with x the column as MoveTo counts it: cell i
                // shows solution[i % 9, i / 9].
                int[,] solution = GameDriver.Field<int[,]>(screen, "_numberSet");
                for (int i = 0; i < 9; i++)
                {
                    Assert.Equal(Enumerable.Range(1, 9), Enumerable.Range(0, 9).Select(j => solution[i, j]).OrderBy(v => v));
                    Assert.Equal(Enumerable.Range(1, 9), Enumerable.Range(0, 9).Select(j => solution[j, i]).OrderBy(v => v));
                    // Box i starts at row i / 3 * 3 and column i % 3 * 3; for i = 4 and j = 5 it
                    // reads [3 + 1, 3 + 2] = [4, 5], inside the centre box.
                    Assert.Equal(Enumerable.Range(1, 9), Enumerable.Range(0, 9).Select(j => solution[i / 3 * 3 + j / 3, i % 3 * 3 + j % 3]).OrderBy(v => v));
                }

                var cells = GameDriver.Field<List<SpriteTypeWrapper>>(screen, "spriteChoices");
                // Open cells are those not yet showing their solution value; given cells already
                // do.
                List<int> open = Enumerable.Range(0, 81).Where(i => cells[i].value().value_as_int() != solution[i % 9, i / 9]).ToList();
                Assert.NotEmpty(open);
                foreach (int cell in open)
                {
                    // The game stays unwon until the last open cell is filled.
                    Assert.Equal(0, Quiz.Value(screen, "numRoundsSuccess"));
                    MoveTo(game, screen, cell, 9);
                    // Relies on A changing the number shown in the selected open cell until it
                    // reaches the solution value.
                    while (cells[cell].value().value_as_int() != solution[cell % 9, cell / 9])
                    {
                        game.Press(Keys.A, 1);
                    }
                }
                EndsAndReturnsToTheMenu(game, screen, SUBGAME_TYPE.ST_SUDOKU, true);

                // any cell of a box can be given, its first one too
                int[,] given = GameDriver.Field<int[,]>(screen, "_problemSet");
                bool firstCellGiven = false;
                // Up to five new simple puzzles are made, stopping at the first that gives the
                // first cell of any box. given was read once above, so the check sees a new puzzle
                // only through GenerateGame writing into that same array.
                for (int i = 0; i < 5 && !firstCellGiven; i++)
                {
                    ((SubGameScreenMathSudoku)screen).GenerateGame(SubGameScreenMathSudoku.GameLevel.SIMPLE);
                    // given[box / 3 * 3, box % 3 * 3] is a box's first cell (box 5 gives [3, 6]);
                    // a non-zero value there is a given number.
                    firstCellGiven = Enumerable.Range(0, 9).Any(box => given[box / 3 * 3, box % 3 * 3] != 0);
                }
                Assert.True(firstCellGiven);
            }
        }

        [Fact]
        public void AnagramLettersChosenInOrderSolveEachWord()
        {
            using (GameDriver game = new GameDriver(1))
            {
                SubGameScreen screen = Open(game, 2);
                // Ten rounds: round 2 is left to time out and round 1 starts with a wrong pick, so
                // nine are won.
                for (int round = 1; round <= 10; round++)
                {
                    Assert.True(game.StepUntil(() => Quiz.InPlayNoChoices(screen), 300, 100));
                    string word = GameDriver.Field<string>(screen, "wordCorrect");
                    var tiles = GameDriver.Field<List<SpriteTypeWrapper>>(screen, "spriteChoices");
                    // The tiles read left to right; they must differ from the word but hold the
                    // same letters.
                    string scrambled = new string(tiles.Select(t => t.value().value_as_char()).ToArray());
                    Assert.NotEqual(word, scrambled);
                    Assert.Equal(word.OrderBy(c => c), scrambled.OrderBy(c => c));

                    if (round == 2)
                    {
                        game.Wait(50100);   // easy: 50 s, then the round is lost
                        Assert.Equal(1, Quiz.Value(screen, "numRoundsFailed"));
                        continue;
                    }
                    if (round == 1)
                    {
                        // The first tile whose letter is not the word's first, so picking it is
                        // wrong at the first position.
                        int wrong = tiles.FindIndex(t => t.value().value_as_char() != word[0]);
                        // All tiles are in one row, so passing tiles.Count as the column count
                        // leaves only Left and Right.
                        MoveTo(game, screen, wrong, tiles.Count);
                        int before = Quiz.Value(screen, "roundScore");
                        game.Press(Keys.A);
                        // A wrong pick costs at least 3000.
                        Assert.True(Quiz.Value(screen, "roundScore") <= before - 3000);
                        game.Wait(1100);
                    }
                    foreach (char letter in word)
                    {
                        // Takes the first still-selectable tile with the letter, so a repeated
                        // letter goes to its second tile once the first is picked; this relies on
                        // a picked tile losing SS_SELECTABLE.
                        int tile = tiles.FindIndex(t => t.value().value_as_char() == letter && t.spriteState.value[(int)SPRITE_STATE.SS_SELECTABLE]);
                        MoveTo(game, screen, tile, tiles.Count);
                        game.Press(Keys.A, 1);
                    }
                }
                Assert.Equal(9, Quiz.Value(screen, "numRoundsSuccess"));
                EndsAndReturnsToTheMenu(game, screen, SUBGAME_TYPE.ST_ANAGRAM, true);
            }
        }
    }
}
