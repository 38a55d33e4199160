/*
 * Runs a money sub-game in which a row of coin or note sprites is shown and the player picks their
 * total from three labelled choice sprites. The constructor builds the denomination table for the
 * currency chosen in the options menu. LoadContent creates the three choice sprites and their
 * controller icons once, then starts a round. Each round, generateWordChoices draws random coins,
 * computes the answer and two wrong answers, and writes them onto the choice sprites. It also
 * registers the condition packages that decide success or failure when a choice is selected. On
 * hard difficulty the answer becomes 20 currency units minus the coin total, and Draw shows the
 * matching question text.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;

using Core;

namespace BrainJump
{
    /// <summary>
    /// Relies on the base screen's gameMode, gameModeNew, helpString, roundsLeftToPlay and round
    /// events to drive a round; this class only fills in the money-specific content.
    /// </summary>
    class SubGameScreenMoney : SubGameScreen
    {
        /// <summary>
        /// Holds exactly choicesPerWord answer sprites, created once in LoadContent and relabelled
        /// every round; an index into this list maps to a controller button.
        /// </summary>
        List<Core.SpriteTypeWrapper> spriteChoices = new List<Core.SpriteTypeWrapper>();
        /// <summary>
        /// Coin sprites for the current round only; they are removed from the sprite manager and
        /// cleared before new ones are made.
        /// </summary>
        List<Core.SpriteStatic> spriteDenominations = new List<Core.SpriteStatic>();

        private const int choicesPerWord = 3;
        /// <summary>
        /// Upper bound on coin sprites per round, checked in both loops of generateWordChoices.
        /// </summary>
        private const int MAX_DENOMINATIONS = 7;
        /// <summary>
        /// Points at the sprite carrying the right answer; incorrect-choice packages read its
        /// colorTarget when they are built, so it must be set before them.
        /// </summary>
        private Core.SpriteTypeWrapper spriteChoiceCorrect;
        /// <summary>
        /// Empty except on hard difficulty, and Draw only shows it when non-empty.
        /// </summary>
        private string questionString = "";
        private string currencyPrefix;
        private Vector2 questionStringSize;

        /// <summary>
        /// One coin or note: the texture to draw, a display name and its worth in the smallest
        /// unit, so 100 is one dollar, pound or euro.
        /// </summary>
        public class Denomination
        {
            public string textureName;
            public string name;
            public int val;

            public Denomination(string _textureName, string _name, int _value)
            {
                textureName = _textureName;
                name = _name;
                val = _value;
            }
        }
        List<Denomination> denominations = new List<Denomination>();

        public SubGameScreenMoney()
        {
            initDenominations();
        }

        /// <summary>
        /// Each list is ordered from largest to smallest value; generateWordChoices depends on
        /// this, taking its forced coins from the last two entries and its wrong-answer offsets
        /// from the first half. Any other currency value adds nothing.
        /// </summary>
        void initDenominations()
        {
            switch (OptionsMenuScreen.currentCurrency)
            {
                case CURRENCY.C_DOLLAR:
                    {
                        denominations.Add(new Denomination("denominations/us_one_dollar", "Dollar", 100));
                        denominations.Add(new Denomination("denominations/us_fifty_cent", "Half Dollar", 50));
                        denominations.Add(new Denomination("denominations/us_twenty_five_cent", "Quarter", 25));
                        denominations.Add(new Denomination("denominations/us_ten_cent", "Dime", 10));
                        denominations.Add(new Denomination("denominations/us_five_cent", "Nickel", 5));
                        denominations.Add(new Denomination("denominations/us_one_cent", "Cent", 1));
                        currencyPrefix = "";
                        break;
                    }
                case CURRENCY.C_STERLING:
                    {
                        denominations.Add(new Denomination("denominations/uk_two_pounds", "Two pounds", 200));
                        denominations.Add(new Denomination("denominations/uk_one_pound", "One pound", 100));
                        denominations.Add(new Denomination("denominations/uk_fifty_pence", "Fifty pence", 50));
                        denominations.Add(new Denomination("denominations/uk_twenty_pence", "Twenty pence", 20));
                        denominations.Add(new Denomination("denominations/uk_ten_pence", "Ten pence", 10));
                        denominations.Add(new Denomination("denominations/uk_five_pence", "Five pence", 5));
                        denominations.Add(new Denomination("denominations/uk_two_pence", "Two pence", 2));
                        denominations.Add(new Denomination("denominations/uk_one_pence", "Penny", 1));
                        currencyPrefix = "";
                        break;
                    }
                case CURRENCY.C_EURO:
                    {
                        denominations.Add(new Denomination("denominations/eu_two_euro", "Two Euros", 200));
                        denominations.Add(new Denomination("denominations/eu_one_euro", "One Euro", 100));
                        denominations.Add(new Denomination("denominations/eu_fifty_cent", "Fifty cent", 50));
                        denominations.Add(new Denomination("denominations/eu_twenty_cent", "Twenty cent", 20));
                        denominations.Add(new Denomination("denominations/eu_ten_cent", "Ten cent", 10));
                        denominations.Add(new Denomination("denominations/eu_five_cent", "Five cent", 5));
                        denominations.Add(new Denomination("denominations/eu_two_cent", "Two cent", 2));
                        denominations.Add(new Denomination("denominations/eu_one_cent", "One cent", 1));
                        currencyPrefix = "";
                        break;
                    }
            }
        }

        /// <summary>
        /// Builds the rule for the sprite holding the right answer: while the game is in play and
        /// this sprite's state has the selected bit, the next mode becomes round success and the
        /// sprite is tinted with the correct colour.
        /// </summary>
        Core.ConditionPackage createSelectedCorrectSpriteConditionPackage(Core.SpriteTypeWrapper sprite)
        {
            Core.ConditionPackage cp = new Core.ConditionPackage("sprite selected success");

            cp.conditionsContainer.conditions.Add(new Core.TypeWrapperEqual("in play?", gameMode, new GameModeWrapper(Core.GAME_MODE.GM_IN_PLAY)));
            cp.conditionsContainer.conditions.Add(new Core.TypeWrapperOr("selected?", sprite.spriteState, Core.Helper.NewBitArrayWrapper((int)Core.SPRITE_STATE.SS_MAX, (int)Core.SPRITE_STATE.SS_SELECTED)));

            cp.actionsContainer.actions.Add(new Core.ActionAssignmentEquals(gameModeNew, new Core.GameModeWrapper(Core.GAME_MODE.GM_ROUND_SUCCESS)));
            cp.actionsContainer.actions.Add(new Core.ActionAssignmentEquals(sprite.colorTarget, new ColorWrapper(ScreenManager.ColorCorrect)));

            return cp;
        }

        /// <summary>
        /// Same trigger as the success rule, but it ends the round as failed, tints the chosen
        /// sprite as incorrect and the right answer as correct. It captures spriteChoiceCorrect
        /// when called, so it must run after that field is set for the round.
        /// </summary>
        Core.ConditionPackage createSelectedIncorrectSpriteConditionPackage(Core.SpriteTypeWrapper sprite)
        {
            Core.ConditionPackage cp = new Core.ConditionPackage("sprite selected failure");

            cp.conditionsContainer.conditions.Add(new Core.TypeWrapperEqual("in play?", gameMode, new GameModeWrapper(Core.GAME_MODE.GM_IN_PLAY)));
            cp.conditionsContainer.conditions.Add(new Core.TypeWrapperOr("selected?", sprite.spriteState, Core.Helper.NewBitArrayWrapper((int)Core.SPRITE_STATE.SS_MAX, (int)Core.SPRITE_STATE.SS_SELECTED)));

            cp.actionsContainer.actions.Add(new Core.ActionAssignmentEquals(gameModeNew, new Core.GameModeWrapper(Core.GAME_MODE.GM_ROUND_FAILED)));
            cp.actionsContainer.actions.Add(new Core.ActionAssignmentEquals(sprite.colorTarget, new ColorWrapper(ScreenManager.ColorIncorrect)));
            cp.actionsContainer.actions.Add(new Core.ActionAssignmentEquals(spriteChoiceCorrect.colorTarget, new ColorWrapper(ScreenManager.ColorCorrect)));

            return cp;
        }

        public override void LoadContent()
        {
            base.LoadContent();

            helpString.assignment_equals(new StringWrapper(""));
            Texture2D texture = ScreenManager.TextureManager.Get("choiceLong");

            for (int k = 0; k < choicesPerWord; ++k)
            {
                // Places the three choices at 25%, 50% and 75% of the screen width; the middle one
                // sits lower, at 80% of the height instead of 65%.
                Vector2 pos = new Vector2(Core.ScreenHelper.screenWidth * 0.25f + Core.ScreenHelper.screenWidth * 0.25f*k, k != 1 ? Core.ScreenHelper.screenHeight * 0.65f : Core.ScreenHelper.screenHeight * 0.8f);

                Core.SpriteCreation scTemp = new Core.SpriteCreation(
                    pos,
                    Core.Helper.NewSpriteStateSelectableAndVisible(),
                    ScreenManager.TextureManager,
                    ScreenManager.SmallFont,
                    Color.Black,
                    Core.SpriteCreation.DEFAULT_ALPHA_START,
                    Core.SpriteCreation.DEFAULT_ALPHA_TARGET,
                    Core.SpriteCreation.DEFAULT_ALPHA_TIME,
                    Core.SpriteCreation.DEFAULT_SCALE_START,
                    Core.SpriteCreation.DEFAULT_SCALE_TARGET,
                    1000,
                    ScreenManager.ColorWhiteSemiTransparent,
                    ScreenManager.ColorWhiteSemiTransparent,
                    Core.SpriteCreation.DEFAULT_COLOR_TIME);

                // The label starts as a placeholder and is overwritten with an amount on every
                // round.
                Core.SpriteTypeWrapper choiceSprite = new Core.SpriteTypeWrapper(scTemp, new StringWrapper("<undefined>"), texture, 1.0f, texture.Width, texture.Height);

                // Only the first sprite built is kept here, so the field is non-null before the
                // first round; generateWordChoices resets it anyway.
                if (null == spriteChoiceCorrect)
                {
                    spriteChoiceCorrect = choiceSprite;
                }
                spriteChoices.Add(choiceSprite);


                // Links controller input index k to this choice sprite, so button order matches
                // list order.
                ScreenManager.ConditionManager.Add(createXboxControllerSpriteCondition(k, choiceSprite));

                // xbox controller sprite
                Core.SpriteCreation scControllerTemp = new Core.SpriteCreation(
                    new Vector2(pos.X - Core.ScreenHelper.screenWidth * 0.195f, pos.Y),
                    Core.Helper.NewSpriteStateVisible(),
                    ScreenManager.TextureManager,
                    ScreenManager.SmallFont,
                    Color.White);

                // The button icon is drawn to the left of its choice, shifted by 19.5% of the
                // screen width.
                Core.SpriteXBoxControl controllerSprite = new Core.SpriteXBoxControl(scControllerTemp, XboxControlFromIterator(k));

                ScreenManager.SpriteManager.Add(controllerSprite);

                // add to list only after processing the correct criteria
                ScreenManager.SpriteManager.Add(choiceSprite);
            }

            // Called after all choice sprites exist, because the first round writes into them.
            OnStartRound();
        }

        public override void UnloadContent()
        {
            // Coin sprites are owned by this screen, so they are taken out of the shared sprite
            // manager before the base class unloads.
            ClearDenominationSprites();
            base.UnloadContent();
        }

        private void ClearDenominationSprites()
        {
            foreach (SpriteStatic s in spriteDenominations)
            {
                ScreenManager.SpriteManager.Remove(s);
            }

            spriteDenominations.Clear();
        }

        /// <summary>
        /// Picks coins, works out the answer and two distinct positive wrong answers, then assigns
        /// them to the choice sprites, starting at a random one.
        /// </summary>
        private void generateWordChoices()
        {
            ClearDenominationSprites();

            int total = 0;
            List<int> choiceIndicies = new List<int>();
            float stride = Core.ScreenHelper.screenWidth * 0.1f;
            // Walks the denominations from largest to smallest, adding up to two of each, until
            // MAX_DENOMINATIONS sprites exist.
            for (int i = 0; i < denominations.Count && spriteDenominations.Count < MAX_DENOMINATIONS; ++i)
            {
                Denomination d = denominations[i];

                // Gives 0, 1 or 2 coins of this value.
                int numThisDenom = this.ScreenManager.Rand.Next(choicesPerWord);
                // If fewer than four coins have been placed by the time the last two (smallest)
                // denominations are reached, a zero count is raised to one. This ensures at least
                // one coin. For dollars, with six entries, this applies at i = 4 and 5.
                if (spriteDenominations.Count < MAX_DENOMINATIONS-3 && i > denominations.Count - 3 && numThisDenom == 0)
                {
                    numThisDenom = 1;
                }
                for (int j = 0; j < numThisDenom && spriteDenominations.Count < MAX_DENOMINATIONS; ++j)
                {
                    choiceIndicies.Add(i);
                    total += d.val;

                    // Coins start at zero alpha and scale and grow to the default targets. They
                    // are placed left to right at 36% of the height, starting at 10% of the width.
                    Core.SpriteCreation sc = new Core.SpriteCreation(
                        new Vector2(stride, Core.ScreenHelper.screenHeight * 0.36f),
                        Core.Helper.NewSpriteStateVisible(),
                        ScreenManager.TextureManager,
                        ScreenManager.SmallFont,
                        Color.Black,
                        0.0f,
                        Core.SpriteCreation.DEFAULT_ALPHA_TARGET,
                        Core.SpriteCreation.DEFAULT_ALPHA_TIME,
                        0.0f,
                        Core.SpriteCreation.DEFAULT_SCALE_TARGET,
                        250,
                        Color.White,
                        Color.White,
                        Core.SpriteCreation.DEFAULT_COLOR_TIME);

                    Texture2D t = ScreenManager.TextureManager.Get(d.textureName);
                    // The next coin starts one texture width plus 1% of the screen width further
                    // right, so coins of different sizes do not overlap.
                    stride += t.Width + Core.ScreenHelper.screenWidth * 0.01f;
                    Core.SpriteStatic s = new Core.SpriteStatic(sc, t);
                    s.drawSpriteWhenGamePaused = false; //  animate until round resets

                    spriteDenominations.Add(s);
                    ScreenManager.SpriteManager.Add(s);
                }
            }

            if (DIFFICULTY.D_HARD == OptionsMenuScreen.currentDifficulty)
            {
                // 2000 is 20 whole units in the smallest unit, matching the hard-mode question
                // text. With at most seven coins of at most 200 each, the total is at most 1400,
                // so the result stays positive.
                total = 2000 - total;
            }

            List<int> choices = new List<int>();
            choices.Add(total);
            // Each wrong answer is the total shifted by two random plus-or-minus values from the
            // larger half of the table. For example, 135 + 100 - 25 gives 210. Sums already
            // listed, including the answer itself, are skipped, as are sums of zero or below, and
            // the loop runs until three distinct amounts exist.
            do
            {
                int sum = total;
                for (int i = 0; i < 2; ++i)
                {
                    // Integer division: six dollar denominations give indices 0 to 2, which are
                    // the dollar, half dollar and quarter.
                    int index = this.ScreenManager.Rand.Next(denominations.Count/2);
                    int val = this.ScreenManager.Rand.Next(2) == 0 ? denominations[index].val : (-denominations[index].val);
                    sum += val;
                }
                if (!choices.Contains(sum) && sum > 0)
                {
                    choices.Add(sum);
                }
            } while (choices.Count < choicesPerWord);

            // Random slot for the right answer; the loop below walks forward from it and wraps, so
            // each sprite receives one amount.
            int gotChoice = this.ScreenManager.Rand.Next(choicesPerWord);

            // Cleared so that the first pass through the loop, which handles choices[0] (the real
            // answer), claims the correct role.
            spriteChoiceCorrect = null;
            for (int i = 0; i < choices.Count; ++i)
            {
                Core.SpriteTypeWrapper c = spriteChoices[gotChoice];
                // Amounts are in hundredths, so 135 becomes 1.35 with two decimals. With the empty
                // prefix, the label begins with the space.
                string s = currencyPrefix + " " + (choices[i]/100.0f).ToString("0.00;");
                c.value().assignment_equals(new StringWrapper(s));
                // Restores the selectable state, and resets both current and target colours,
                // undoing the tint from the previous round.
                Helper.SetSpriteStateSelectableAndVisible(c.spriteState);
                c.colorTarget.value = this.ScreenManager.ColorWhiteSemiTransparent;
                c.color.value = this.ScreenManager.ColorWhiteSemiTransparent;
                if (null == spriteChoiceCorrect)
                {
                    spriteChoiceCorrect = c;
                    // Both packages are registered with this round's correct sprite. Since this
                    // branch runs first, the incorrect packages added later capture this sprite.
                    ScreenManager.ConditionManager.Add(createRoundScoreZeroConditionPackage(c));
                    ScreenManager.ConditionManager.Add(createSelectedCorrectSpriteConditionPackage(c));
                }
                else
                {
                    ScreenManager.ConditionManager.Add(createSelectedIncorrectSpriteConditionPackage(c));
                }

                ++gotChoice;
                if (gotChoice == choicesPerWord)
                {
                    gotChoice = 0;
                }
            }

            if (DIFFICULTY.D_HARD == OptionsMenuScreen.currentDifficulty)
            {
                // Dollars get " dollars", sterling gets " pounds", and every other currency falls
                // through to " euros".
                string denomination = OptionsMenuScreen.currentCurrency == CURRENCY.C_DOLLAR ? " dollars" : (CURRENCY.C_STERLING == OptionsMenuScreen.currentCurrency ? " pounds" : " euros");
                questionString = "Subtract the amount from 20" + denomination;
                // The measured size is kept so Draw can centre the text without measuring it each
                // frame.
                questionStringSize = this.ScreenManager.MenuFont.MeasureString(questionString);
            }
        }

        public override void Update(Core.GameModelTime gameModelTime, bool otherScreenHasFocus, bool coveredByOtherScreen)
        {
            base.Update(gameModelTime, otherScreenHasFocus, coveredByOtherScreen);
        }

        public override void HandleInput(Core.InputState input)
        {
            base.HandleInput(input);

            if (0 == acceptDPad.value)
            {
            }
        }

        public override void Draw(Core.GameModelTime gameModelTime)
        {
            base.Draw(gameModelTime);
            SpriteBatch spriteBatch = this.ScreenManager.SpriteBatch;
            spriteBatch.Begin();
            // The question is hidden while help text is showing. Since questionString is only
            // filled on hard difficulty, it never appears on easy or medium.
            if (helpString.value == "" && questionString != "")
            {
                // Using half the measured size as the origin centres the text at 50% of the width
                // and 52.5% of the height.
                spriteBatch.DrawString(
                    this.ScreenManager.MenuFont,
                    questionString,
                    new Vector2(Core.ScreenHelper.screenWidth * 0.5f, Core.ScreenHelper.screenHeight * 0.525f),
                    Color.White,
                    0.0f,
                    new Vector2(questionStringSize.X * 0.5f, questionStringSize.Y * 0.5f),
                    this.ScreenManager.textScale,
                    SpriteEffects.None,
                    0.0f);
            }
            spriteBatch.End();
        }

        protected override void OnStartRound()
        {
            // Once no rounds remain, neither the base round start nor new coin generation runs.
            if (0 == roundsLeftToPlay.value)
                return;

            base.OnStartRound();
            // Runs after the base round start so the new coins and labels belong to the round it
            // begins.
            generateWordChoices();
        }

        protected override void OnEndRound()
        {
            base.OnEndRound();
        }

        public override string ToString()
        {
            return "Money";
        }

        public override SUBGAME_TYPE SubGameType()
        {
            return SUBGAME_TYPE.ST_MONEY;
        }

        public override string HelpMessage()
        {
            return "Calculate the answer\n(You can change currency in the\noptions menu)";
        }

        public override int StartingScore()
        {
            // Easy gives 36000, medium 15000, and hard or any other difficulty 7500.
            switch (OptionsMenuScreen.currentDifficulty)
            {
                case DIFFICULTY.D_EASY: return 36000;
                case DIFFICULTY.D_MEDIUM: return 15000;
                case DIFFICULTY.D_HARD:
                default:
                        return 7500;
            }
        }
    }
}
