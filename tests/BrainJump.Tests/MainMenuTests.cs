/*
 * Checks the start screen and the main menu in trial mode through GameDriver. Each test makes a
 * new game and presses Enter past the start screen. It then chooses entries by their index in the
 * trial menu and checks which screen is on top.
 */
using System.Reflection;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Input;
using Xunit;

namespace BrainJump.Tests
{
    public class MainMenuTests
    {
        // Main menu entries in trial: Play, Options, Help, Credits, Purchase, Sample Studio, Exit
        const int Help = 2, Credits = 3, Purchase = 4, SampleStudio = 5, Exit = 6;

        /// <summary>
        /// The caller owns the returned game and must dispose of it; every test here wraps it in
        /// using.
        /// </summary>
        static GameDriver StartAtMainMenu()
        {
            GameDriver game = new GameDriver();
            game.Press(Keys.Enter);
            return game;
        }

        [Fact]
        public void StartScreenShowsLogoAndEnterOpensMainMenu()
        {
            using (GameDriver game = new GameDriver())
            {
                Assert.IsType<StartScreen>(game.Top);
                Assert.True(game.Has<StartScreen>());
                game.Press(Keys.Enter);
                Assert.IsType<MainMenuScreen>(game.Top);
                // The start screen is removed from the stack; it does not stay under the menu.
                Assert.False(game.Has<StartScreen>());
            }
        }

        [Theory]
        [InlineData(Help)]
        [InlineData(Credits)]
        public void HelpAndCreditsOpenAMessageBoxThatEnterCloses(int entry)
        {
            using (GameDriver game = StartAtMainMenu())
            {
                game.Choose(entry);
                Assert.IsType<BrainJumpMessageBoxScreen>(game.Top);
                game.Press(Keys.Enter);
                Assert.IsType<MainMenuScreen>(game.Top);
            }
        }

        [Fact]
        public void SampleStudioOpensTheOtherReleaseAndEscapeReturns()
        {
            using (GameDriver game = StartAtMainMenu())
            {
                game.Choose(SampleStudio);
                Assert.IsType<OtherGameReleasesScreen>(game.Top);
                game.Press(Keys.Escape);
                Assert.IsType<MainMenuScreen>(game.Top);
            }
        }

        [Fact]
        public void ExitAsksFirstEscapeStaysEnterQuits()
        {
            // MonoGame's private flag set by Exit. The driver never runs the loop that would act
            // on it, so reading it is the only way to see the quit.
            FieldInfo shouldExit = typeof(Game).GetField("_shouldExit", BindingFlags.Instance | BindingFlags.NonPublic);
            using (GameDriver game = StartAtMainMenu())
            {
                game.Choose(Exit);
                Assert.IsType<BrainJumpMessageBoxScreen>(game.Top);
                game.Press(Keys.Escape);
                Assert.IsType<MainMenuScreen>(game.Top);
                Assert.False((bool)shouldExit.GetValue(game));

                // Choose(0) only presses Enter. It relies on the selection staying on Exit after
                // the first box closed, and the second Enter accepts.
                game.Choose(0);
                game.Press(Keys.Enter);
                Assert.True((bool)shouldExit.GetValue(game));
            }
        }

        [Fact]
        public void PurchaseInTrialLeavesTheGameInTrial()
        {
            using (GameDriver game = StartAtMainMenu())
            {
                // A new GameDriver sets trial mode. Purchase must not change it: Guide and
                // Core.Purchase both still report trial, and no screen is left above the menu.
                Assert.True(Guide.IsTrialMode);
                game.Choose(Purchase);
                Assert.IsType<MainMenuScreen>(game.Top);
                Assert.True(Guide.IsTrialMode);
                Assert.True(Core.Purchase.IsTrialMode());
            }
        }
    }
}
