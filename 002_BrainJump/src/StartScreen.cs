/*
 * Shows the title screen. On load, the logo sprites fade in. Pressing select or start fixes the
 * active player, fades the logos out, sets up storage if needed and hands over to the main menu
 * through the loading screen. LoadContent must run before Update or Draw, because Update changes
 * the alpha of the sprites it creates and Draw uses the text size it measures. The screen manager
 * passed to the constructor supplies the textures, fonts, sprites and input.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Core;

namespace BrainJump
{
    class StartScreen : BrainJumpGameScreen
    {
        ScreenManager screenManager;
        Vector2 size;

        public StartScreen(ScreenManager _screenManager)
        {
            screenManager = _screenManager;
        }

        SpriteStatic spriteGameName = null;
        SpriteStatic spriteGameBrain = null;

        string str = "";

        public override void LoadContent()
        {
            base.LoadContent();

            // Only the start button prompt is shown on this screen, and the other three control
            // prompts are faded out.
            ScreenManager.startSpriteXBoxControl.alphaTarget.value = 1.0f;
            ScreenManager.selectSpriteXBoxControl.alphaTarget.value = 0.0f;
            ScreenManager.backSpriteXBoxControl.alphaTarget.value = 0.0f;
            ScreenManager.menuSpriteXBoxControl.alphaTarget.value = 0.0f;

            // Both logo sprites share this one template, so they overlap at the same point:
            // centred across the screen at 40% of its height. Their alpha fade takes half the
            // default time.
            SpriteCreation spriteCreation = new SpriteCreation(
                new Vector2(ScreenHelper.screenWidth * 0.5f, ScreenHelper.screenHeight * 0.4f),
                Helper.NewSpriteStateVisible(),
                screenManager.TextureManager, screenManager.SmallFont,
                Color.White, 0.0f, 1.0f,
                SpriteCreation.DEFAULT_ALPHA_TIME / 2,
                SpriteCreation.DEFAULT_SCALE_START,
                SpriteCreation.DEFAULT_SCALE_TARGET,
                SpriteCreation.DEFAULT_SCALE_TIME,
                SpriteCreation.DEFAULT_COLOR_START,
                SpriteCreation.DEFAULT_COLOR_TARGET,
                SpriteCreation.DEFAULT_COLOR_TIME);

            spriteGameBrain = new SpriteStatic(
                spriteCreation,
                screenManager.TextureManager.Get("game_logo/thinker"));

            // The texture name is built from the version number plus a trailing "b", so each
            // version loads its own title image.
            spriteGameName = new SpriteStatic(
                spriteCreation,
                screenManager.TextureManager.Get("game_logo/BrainJump_"
                    + GameSettings.gameVersion.ToString() + "b"));

            screenManager.SpriteManager.Add(spriteGameBrain);
            screenManager.SpriteManager.Add(spriteGameName);

            str = "Also available on marketplace: Brain Jump";
            // The promotion text gets a suffix only when the game runs as the first version.
            if (GameSettings.gameVersion == (int)VERSION_BRAIN_JUMP.VBJ_BRAINJUMP_1)
                str += " 2";

            // The text is measured once here, so Draw can use half its width and height as the
            // origin and centre it.
            size = this.ScreenManager.SmallFont.MeasureString(str);
        }

        public override void Update(Core.GameModelTime gameModelTime,
            bool otherScreenHasFocus, bool coveredByOtherScreen)
        {
            base.Update(gameModelTime, otherScreenHasFocus, coveredByOtherScreen);

            PlayerIndex playerIndex;
            // Get active player index only from menu input.
            if (screenManager.InputState.IsSelectStart(null, out playerIndex))
            {
                screenManager.InputState.SetActivePlayerIndex(playerIndex);

                ScreenManager.startSpriteXBoxControl.alphaTarget.value = 0.0f;
                spriteGameName.alphaTarget.value = 0.0f;
                spriteGameBrain.alphaTarget.value = 0.0f;

                // Storage is set up the first time start is pressed, before the main menu starts
                // loading.
                if (ScreenManager.storageInitialised == false)
                    ScreenManager.InitialiseStorage();

                LoadingScreen.Load(ScreenManager, true, playerIndex,
                    new MainMenuScreen(screenManager));

                // Must be after switch to main menu state.
                ScreenManager.InitSpriteBackgrounds();
            }
        }

        public override void Draw(Core.GameModelTime gameModelTime)
        {
            base.Draw(gameModelTime);

            // The promotion line appears only while the system clock is inside the month and year
            // window tested here. It is drawn grey, centred at 90% of the screen height and scaled
            // to 0.8.
            if (System.DateTime.Now.Month <= 7 && System.DateTime.Now.Year == 2011)
            {
                this.ScreenManager.SpriteBatch.Begin();

                this.ScreenManager.SpriteBatch.DrawString(this.ScreenManager.SmallFont,
                    str,
                    new Vector2(ScreenHelper.screenWidth * 0.5f, ScreenHelper.screenHeight * 0.9f),
                    Color.Gray, 0.0f, new Vector2(size.X / 2.0f, size.Y / 2.0f),
                    0.8f, SpriteEffects.None, 0);

                this.ScreenManager.SpriteBatch.End();
            }
        }

        public override bool isStartScreen()
        {
            return true;
        }
    }
}
