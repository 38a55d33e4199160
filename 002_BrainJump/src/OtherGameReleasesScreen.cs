/*
 * Shows a menu screen advertising the other release: a logo sprite fading in on the right and a
 * block of text drawn at a fixed spot. LoadContent picks both the logo texture and the text from
 * GameSettings.gameVersion and adds the logo to the shared SpriteManager. UnloadContent removes it
 * again, so the two calls must stay paired. While the screen is active, Update hides every
 * controller prompt except back.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Core;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace BrainJump
{
    class OtherGameReleasesScreen : BrainJumpMenuScreen
    {
        public OtherGameReleasesScreen()
            : base("Also available from Lumen Studio")
        {
        }
        public override void UnloadContent()
        {
            base.UnloadContent();
            // Removes the logo added in LoadContent; without this it would stay registered in the
            // shared sprite manager after the screen closes.
            ScreenManager.SpriteManager.Remove(sprite);
        }
        private SpriteStatic sprite;
        public override void LoadContent()
        {
            base.LoadContent();
            // The logo sits at 75% of width and 60% of height. Its alpha starts at 0 and rises
            // over 500 ms, while the scale animates over 3000 ms.
            SpriteCreation spriteCreation = new SpriteCreation(
                    new Vector2(ScreenHelper.screenWidth * 0.75f, ScreenHelper.screenHeight * 0.6f),
                    Helper.NewSpriteStateVisible(),
                    ScreenManager.TextureManager,
                    ScreenManager.SmallFont,
                    Color.Black,
					0f,
					SpriteCreation.DEFAULT_ALPHA_TARGET,
					500,
					SpriteCreation.DEFAULT_SCALE_START,
                    SpriteCreation.DEFAULT_SCALE_TARGET,
					3000,
                    SpriteCreation.DEFAULT_COLOR_START,
                    SpriteCreation.DEFAULT_COLOR_TARGET,
                    SpriteCreation.DEFAULT_COLOR_TIME
					);

			// The suffix is 1 minus the version number, so version 0 loads the logo ending in "1"
			// and version 1 the one ending in "0".
			string spriteName = "game_logo/OtherGameReleases_BrainJump_" + (1 - GameSettings.gameVersion).ToString();
            sprite = new SpriteStatic(spriteCreation, ScreenManager.TextureManager.Get(spriteName));

            ScreenManager.SpriteManager.Add(sprite);

            // A version matching neither case leaves str at "unknown", which Draw then shows.
            switch (GameSettings.gameVersion)
            {
                case (int)VERSION_BRAIN_JUMP.VBJ_BRAINJUMP_1:
                    str = "Brain Jump 2\n\n10 Challenging games including:\n\n   - Sudoku\n   - Anagrams\n   - Money handling\n   - Identify country flags\n   - General knowledge\n\nSee how high you can score!";
                    break;
                case (int)VERSION_BRAIN_JUMP.VBJ_BRAINJUMP_2:
                    str = "Brain Jump\n\n11 Challenging games including:\n\n   - Wordsearch\n   - Hangman\n   - Spelling\n   - Math\n   - Shape recognition\n   - sliding puzzle\n\nSee how high you can score!";
                    break;
            }
        }
        private string str = "unknown";
        public override void Update(Core.GameModelTime gameModelTime, bool otherScreenHasFocus, bool coveredByOtherScreen)
        {
            base.Update(gameModelTime, otherScreenHasFocus, coveredByOtherScreen);

            if (IsActive)
            {
                // Set on every Update while active, so prompt settings left by other screens are
                // overridden; only the back prompt fades in.
                ScreenManager.startSpriteXBoxControl.alphaTarget.value = 0;
                ScreenManager.selectSpriteXBoxControl.alphaTarget.value = 0;
                ScreenManager.backSpriteXBoxControl.alphaTarget.value = 1;
                ScreenManager.menuSpriteXBoxControl.alphaTarget.value = 0;
            }
        }
        public override void Draw(Core.GameModelTime gameModelTime)
        {
            base.Draw(gameModelTime);

            ScreenManager.SpriteBatch.Begin();
            // Drawn at a fixed pixel position, not scaled by screen size like the logo.
            ScreenManager.SpriteBatch.DrawString(ScreenManager.SmallFont, str, new Vector2(300f, 200f), Color.Black);
            ScreenManager.SpriteBatch.End();
        }
    }
}
