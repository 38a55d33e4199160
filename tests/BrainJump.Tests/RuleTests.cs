/*
 * Opens a sub-game, reads the question or the data it was built from out of private fields, works
 * out the answer in the test and compares it with the text of spriteChoiceCorrect. Apply evaluates
 * the operators the arithmetic questions use. The Seventies test swaps ScreenManager's rand for
 * Scripted and calls the private generateWordChoices by reflection, so a round is built from
 * chosen draws; the Shape Recognition test calls the same method many times to see every kind of
 * round.
 */
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using Core;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Xunit;

namespace BrainJump.Tests
{
    // The answers the sub-games score against, read from the question each one shows
    public class RuleTests
    {
        /// <summary>
        /// Returns at once: these tests read the first question right after opening, without
        /// stepping the game.
        /// </summary>
        static SubGameScreen Open(GameDriver game, int menuEntry)
        {
            game.OpenSubGameMenu();
            return game.OpenSubGame(menuEntry);
        }

        static string Correct(SubGameScreen screen)
        {
            // Compared as text, so the expected value must be formatted the way the sub-game
            // prints it.
            return GameDriver.Field<Sprite>(screen, "spriteChoiceCorrect").ToString();
        }

        static int Apply(int a, string op, int b)
        {
            switch (op)
            {
                case "+": return a + b;
                case "-": return a - b;
                case "x": return a * b;
                // Division counts only when exact: 8 / 2 gives 4, while 7 / 2 or a divisor of 0
                // gives int.MinValue, so that operator does not fit.
                default: return b != 0 && a % b == 0 ? a / b : int.MinValue;
            }
        }

        [Fact]
        public void ArithmeticTheRightChoiceIsTheProblemsAnswer()
        {
            using (GameDriver game = new GameDriver())
            {
                SubGameScreen screen = Open(game, 0);
                string[] q = GameDriver.Field<StringWrapper>(screen, "questionString").value.Split(' ');   // "a op b = ?"
                Assert.Equal(Apply(int.Parse(q[0]), q[1], int.Parse(q[2])).ToString(), Correct(screen));
            }
        }

        [Fact]
        public void SequencesTheRightChoiceIsTheNextNumber()
        {
            using (GameDriver game = new GameDriver())
            {
                SubGameScreen screen = Open(game, 2);
                int[] q = GameDriver.Field<string>(screen, "questionString").Replace(" = ?", "").Split(", ").Select(int.Parse).ToArray();
                // 2 * q[1] - q[0] is q[1] plus the step from q[0] to q[1]: from 4 and 6 it expects
                // 8.
                Assert.Equal((2 * q[1] - q[0]).ToString(), Correct(screen));
            }
        }

        [Fact]
        public void MissingSymbolExactlyOneOperatorFitsAndItIsTheRightChoice()
        {
            using (GameDriver game = new GameDriver())
            {
                SubGameScreen screen = Open(game, 3);
                string[] q = GameDriver.Field<string>(screen, "questionString").Split(' ');   // "a ? b = c"
                int a = int.Parse(q[0]), b = int.Parse(q[2]), c = int.Parse(q[4]);
                // Every operator is tried; with 6 ? 3 = 2 only / fits, while 2 ? 2 = 4 would fit
                // both + and x and fail the test.
                List<string> fits = new[] { "+", "-", "x", "/" }.Where(op => Apply(a, op, b) == c).ToList();
                Assert.Equal(new[] { Correct(screen) }, fits);
            }
        }

        [Theory]
        [InlineData(CURRENCY.C_STERLING, DIFFICULTY.D_EASY, "denominations/uk_")]
        [InlineData(CURRENCY.C_EURO, DIFFICULTY.D_HARD, "denominations/eu_")]
        public void MoneyCoinsOfTheCurrencyAddUpToTheRightChoice(CURRENCY currency, DIFFICULTY difficulty, string coins)
        {
            using (GameDriver game = new GameDriver(1))
            {
                OptionsMenuScreen.currentCurrency = currency;
                OptionsMenuScreen.currentDifficulty = difficulty;
                SubGameScreen screen = Open(game, 0);
                var shown = GameDriver.Field<List<SpriteStatic>>(screen, "spriteDenominations");
                // Maps each denomination's texture name to its value; a repeated name would make
                // ToDictionary throw.
                var denominations = GameDriver.Field<System.Collections.IList>(screen, "denominations").Cast<object>()
                    .ToDictionary(d => GameDriver.Field<string>(d, "textureName"), d => GameDriver.Field<int>(d, "val"));
                // The asset names of the coins shown, which must all carry the currency's prefix.
                List<string> names = shown.Select(s => GameDriver.Field<Texture2D>(s, "texture").Name).ToList();
                Assert.NotEmpty(names);
                Assert.All(names, n => Assert.StartsWith(coins, n));
                int total = names.Sum(n => denominations[n]);
                // On hard the answer is 2000 less the coins' total, otherwise the total itself: a
                // total of 350 gives 16.50 on hard and 3.50 on easy.
                int expected = difficulty == DIFFICULTY.D_HARD ? 2000 - total : total;
                // The choice text is parsed in the current culture and must match to two decimal
                // places.
                Assert.Equal(expected / 100.0f, float.Parse(Correct(screen).Trim(), CultureInfo.CurrentCulture), 2);
            }
        }

        // Rounds drawn as the sub-game draws them: shapes, colours and numbers, and a colour shows the colour named
        // The game's Random, but its next draws are these
        class Scripted : System.Random
        {
            /// <summary>
            /// Draws still to hand out, in order; once it is empty, Next falls back to base.
            /// </summary>
            readonly Queue<int> draws;
            public Scripted(params int[] _draws) { draws = new Queue<int>(_draws); }
            /// <summary>
            /// A queued draw is returned whatever maxValue is, so each one must already be in range
            /// for the call it answers.
            /// </summary>
            public override int Next(int maxValue) { return draws.Count > 0 ? draws.Dequeue() : base.Next(maxValue); }
        }

        // A year with two songs of one title: the other artist of it is no wrong choice
        [Fact]
        public void SeventiesAnotherArtistOfTheSameSongIsNoChoice()
        {
            using (GameDriver game = new GameDriver(1, false))
            {
                SubGameScreen screen = Open(game, 9);
                var years = GameDriver.Field<List<string[,]>>(screen, "songsByYear");
                // Songs are rows with the artist in column 0 and the title in column 1; this finds
                // the first year with exactly two Superstar rows.
                int year = years.FindIndex(songs => Enumerable.Range(0, songs.GetLength(0)).Count(i => songs[i, 1] == "Superstar") == 2);
                int[] superstar = Enumerable.Range(0, years[year].GetLength(0)).Where(i => years[year][i, 1] == "Superstar").ToArray();
                typeof(SubGameScreen).GetField("previousRoundAnswerIndex", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(screen, -1);
                // Queues the year index and the two Superstar rows in that order; any later draw
                // comes from base Random.
                typeof(ScreenManager).GetField("rand", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(game.ScreenManager, new Scripted(year, superstar[0], superstar[1]));
                screen.GetType().GetMethod("generateWordChoices", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(screen, null);

                Assert.Equal(years[year][superstar[0], 0], Correct(screen));
                // The second Superstar row's artist must appear in no choice.
                Assert.DoesNotContain(years[year][superstar[1], 0], GameDriver.Field<List<SpriteTypeWrapper>>(screen, "spriteChoices").Select(c => c.ToString()));
            }
        }

        [Fact]
        public void ShapeRecognitionRoundsAreShapesColoursAndNumbersAndAColourShowsItsName()
        {
            using (GameDriver game = new GameDriver(0, false))
            {
                SubGameScreen screen = Open(game, 4);
                MethodInfo generate = screen.GetType().GetMethod("generateWordChoices", BindingFlags.Instance | BindingFlags.NonPublic);
                HashSet<string> types = new HashSet<string>();
                // Rounds are generated straight through the private method, 200 times, without
                // being played.
                for (int i = 0; i < 200; i++)
                {
                    generate.Invoke(screen, null);
                    string type = GameDriver.Field<object>(screen, "pictureType").ToString();
                    types.Add(type);
                    if (type == "PT_COLOUR")
                    {
                        // Color has a Gray property and no Grey, so the word is mapped before the
                        // lookup by name, case ignored.
                        string word = GameDriver.Field<StringWrapper>(screen, "wordCorrect").value.Replace("grey", "gray");
                        object named = typeof(Color).GetProperty(word, BindingFlags.Static | BindingFlags.Public | BindingFlags.IgnoreCase).GetValue(null);
                        Assert.Equal(named, GameDriver.Field<SpriteSingleTexture>(screen, "spritePicture").colorTarget.value);
                    }
                }
                // All three round types must have turned up, and no other.
                Assert.Equal(new[] { "PT_COLOUR", "PT_NUMBER", "PT_SHAPE" }, types.OrderBy(t => t));
            }
        }
    }
}
