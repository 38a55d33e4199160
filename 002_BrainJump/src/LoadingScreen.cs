/*
 * Load calls ExitScreen on every current screen and adds a LoadingScreen. Update waits until that
 * screen is the only one left in ScreenManager. It then removes itself, adds each non-null screen
 * to load under its own controlling player, and resets the game's elapsed time. Draw shows a
 * centred "Loading..." only for slow loads, and only while older screens remain.
 */
using Core;
using Microsoft.Xna.Framework;

namespace BrainJump
{
    /// <summary>
    /// Moves from one set of screens to the next: every screen there is exits, and once
    /// they have gone the new screens are added.
    /// </summary>
    class LoadingScreen : BrainJumpGameScreen
    {
        bool loadingIsSlow;
        bool otherScreensAreGone;
        BrainJumpGameScreen[] screensToLoad;

        /// <summary>
        /// Private, so a LoadingScreen is created only through Load.
        /// </summary>
        LoadingScreen(bool _loadingIsSlow, BrainJumpGameScreen[] _screensToLoad)
        {
            loadingIsSlow = _loadingIsSlow;
            screensToLoad = _screensToLoad;
        }

        public static void Load(ScreenManager screenManager, bool loadingIsSlow, PlayerIndex? controllingPlayer, params BrainJumpGameScreen[] screensToLoad)
        {
            foreach (BrainJumpGameScreen screen in screenManager.GetScreens())
            {
                screen.ExitScreen();
            }

            screenManager.AddScreen(new LoadingScreen(loadingIsSlow, screensToLoad), controllingPlayer);
        }

        public override void Update(GameModelTime gameModelTime, bool otherScreenHasFocus, bool coveredByOtherScreen)
        {
            base.Update(gameModelTime, otherScreenHasFocus, coveredByOtherScreen);

            // Screens still fading off count here, so a count of 1 means every older screen has
            // been removed.
            otherScreensAreGone = ScreenManager.GetScreens().Length == 1;
            if (otherScreensAreGone)
            {
                ScreenManager.RemoveScreen(this);

                foreach (BrainJumpGameScreen screen in screensToLoad)
                {
                    if (screen != null)
                    {
                        ScreenManager.AddScreen(screen, ControllingPlayer);
                    }
                }

                // Resets the elapsed time so that the next update doesn't count the whole wait as
                // one long frame.
                ScreenManager.Game.ResetElapsedTime();
            }
        }

        public override void Draw(GameModelTime gameModelTime)
        {
            // Once the old screens are gone, nothing is drawn, because this screen has already
            // removed itself.
            if (loadingIsSlow && !otherScreensAreGone)
            {
                const string message = "Loading...";
                Vector2 size = ScreenManager.SmallFont.MeasureString(message);
                ScreenManager.SpriteBatch.Begin();
                ScreenManager.SpriteBatch.DrawString(ScreenManager.SmallFont, message,
                    new Vector2(ScreenHelper.screenWidth, ScreenHelper.screenHeight) / 2 - size / 2, Color.White * TransitionAlpha);
                ScreenManager.SpriteBatch.End();
            }
        }
    }
}
