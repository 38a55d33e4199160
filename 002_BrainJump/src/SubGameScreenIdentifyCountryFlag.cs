/*
 * Runs a flag quiz: a flag is shown near the top of the screen and the player names its country by
 * picking one of three name sprites, either directly or with the controller button drawn beside
 * it. LoadContent loads every flag texture once, builds the three choice sprites and their
 * controller icons, then starts the first round. OnStartRound calls generateWordChoices while
 * rounds remain. generateWordChoices picks the flag, fills the choices and registers the condition
 * packages that set gameModeNew to success or failure and recolour the sprites. The countries
 * array supplies both the texture keys and the displayed names.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace BrainJump
{
    class SubGameScreenIdentifyCountryFlag : SubGameScreen
    {
        /// <summary>
        /// Number of choice sprites created in LoadContent and number of distinct country names
        /// drawn per round; generateWordChoices indexes spriteChoices with values below this, so
        /// the two must agree.
        /// </summary>
        const int choicesPerWord = 3;
        /// <summary>
        /// Prefix for flag texture keys; each key is this prefix plus a countries entry with its
        /// underscores kept, e.g. "flags/" + "Costa_Rica".
        /// </summary>
        const string FLAGS_TEXTURE_PATH = "flags/";

        /// <summary>
        /// Choice sprite that holds this round's right answer; failure packages read its
        /// colorTarget when they are built, so it must be set before them.
        /// </summary>
        Core.SpriteTypeWrapper spriteChoiceCorrect = null;
        List<Core.SpriteTypeWrapper> spriteChoices = new List<Core.SpriteTypeWrapper>();
        /// <summary>
        /// Correct country name as stored in countries, with underscores, unlike the choice text,
        /// which shows spaces.
        /// </summary>
        Core.StringWrapper wordCorrect = new Core.StringWrapper();

        /// <summary>
        /// Index into countries of the flag shown this round; -1 until the first round is
        /// generated.
        /// </summary>
        int flagCountryIndex = -1;
        /// <summary>
        /// Flag sprite currently registered with SpriteManager, or null; every new flag is added
        /// only after ClearSpriteFlag, so at most one is registered.
        /// </summary>
        Core.SpriteStatic spriteFlag = null;

        //width / height of flag image specified
        const float TEXTURE_FLAG_WIDTH = 78.76923f;
        const float TEXTURE_FLAG_HEIGHT = 48f;

        //English, main flags of the world:
        string[] countries = { 
                                 "Afghanistan", "Albania", "Alberta", "Algeria", "Andorra", "Angola", "Antigua_and_Barbuda",
                                 "Argentina", "Armenia", "Australia", "Austria", "Azerbaijan", "Bahamas", "Bangladesh",
                                 "Barbados", "Belarus", "Belgium", "Belize", "Benin", "Bhutan", 
                                 "Bolivia", "Bosnia_and_Herzegovina", "Botswana", "Brazil", "Brunei",
                                 "Bulgaria", "Burkina_Faso", "Cambodia", "Cameroon", "Canada", "Cape_Verde",
                                 "Central_African_Republic", "Chad", "Chile", "China", "Colombia", "Comoros", "Costa_Rica",
                                 "Croatia", "Cuba", "Cyprus", "Czech_Republic", "Denmark", "Dominica",
                                 "Dominican_Republic", "East_timor", "Egypt", "El_Salvador", "Equatorial_Guinea", "Eritrea",
                                 "Estonia", "Ethiopia", "Micronesia", "Fiji", "Finland", "France", "Gabon", "Georgia",
                                 "Germany", "Ghana", "Greece", "Greenland", "Grenada", "Guatemala",
                                 "Guinea", "Guyana", "Haiti", "Honduras", "Hungary", "India",
                                 "Indonesia", "Iran", "Ireland", "Israel", "Italy", "Jamaica", "Japan", "Jordan", "Kazakhstan",
                                 "Kenya", "Kuwait", "Kyrgyzstan", "Laos", "Latvia", "Lebanon", "Liberia", "Libya", 
                                 "Liechtenstein", "Lithuania", "Luxembourg", "Macedonia", "Madagascar",
                                 "Malawi", "Malaysia", "Maldives", "Malta", "Mauritius", "Mexico",
                                 "Moldova", "Monaco", "Mongolia", "Morocco", "Mozambique",
                                 "Namibia", "Nepal", "Netherlands", "New_Zealand", "Nicaragua", "Niger",
                                 "Nigeria", "North_Korea", "Norway", "Oman", "Pakistan", "Palestine", "Panama",
                                 "Paraguay", "Peru", "Philippines", "Poland", "Portugal",
                                 "Puerto_Rico", "Qatar", "Quebec", "Republic_of_the_Congo", "Romania",
                                 "Russia", "Rwanda", "Samoa", "San_Marino", "Sardinia", "Saudi_Arabia", "Serbia", "Seychelles",
                                 "Sierra_Leone", "Singapore", "Slovakia", "Slovenia", "Somalia",
                                 "South_Africa", "South_Korea", "Spain", "Sri_Lanka", "Sudan", "Swaziland",
                                 "Sweden", "Switzerland", "Syria", "Taiwan", "Tajikistan",
                                 "Tanzania", "Thailand", "Tibet", "Togo", "Trinidad_and_Tobago", "Tunisia",
                                 "Turkey", "Turkmenistan", "Uganda", "Ukraine", "United_Arab_Emirates",
                                 "United_Kingdom", "United_States_Of_America", "Uruguay", "Uzbekistan", "Vatican_City",
                                 "Venezuela", "Vietnam", "Yemen", "Zambia", "Zimbabwe"
                               };

        public SubGameScreenIdentifyCountryFlag() : base()
        {
        }

        /// <summary>
        /// Package for the sprite that holds the correct name: once the game is in play and the
        /// sprite's state matches the SS_SELECTED mask, it requests GM_ROUND_SUCCESS through
        /// gameModeNew and sets the sprite's target colour to ColorCorrect.
        /// </summary>
        Core.ConditionPackage createSelectedCorrectSpriteConditionPackage(Core.SpriteTypeWrapper sprite)
        {
            Core.ConditionPackage selectedCorrectPackage = new Core.ConditionPackage("sprite selected success");
            selectedCorrectPackage.conditionsContainer.conditions.Add(
                new Core.TypeWrapperEqual("in play?", gameMode, new Core.GameModeWrapper(Core.GAME_MODE.GM_IN_PLAY)));
            selectedCorrectPackage.conditionsContainer.conditions.Add(
                new Core.TypeWrapperOr("selected?", sprite.spriteState, Core.Helper.NewBitArrayWrapper((int)Core.SPRITE_STATE.SS_MAX, (int)Core.SPRITE_STATE.SS_SELECTED)));
            selectedCorrectPackage.actionsContainer.actions.Add(
                new Core.ActionAssignmentEquals(gameModeNew, new Core.GameModeWrapper(Core.GAME_MODE.GM_ROUND_SUCCESS)));
            selectedCorrectPackage.actionsContainer.actions.Add(
                new Core.ActionAssignmentEquals(sprite.colorTarget, new Core.ColorWrapper(ScreenManager.ColorCorrect)));

            return selectedCorrectPackage;
        }

        /// <summary>
        /// Package for a wrong choice: under the same in-play and selected conditions it requests
        /// GM_ROUND_FAILED, tints the chosen sprite ColorIncorrect and tints the correct sprite
        /// ColorCorrect to reveal the answer. spriteChoiceCorrect is read now, at build time, so it
        /// must already point at this round's correct sprite.
        /// </summary>
        Core.ConditionPackage createSelectedIncorrectSpriteConditionPackage(Core.SpriteTypeWrapper sprite)
        {
            Core.ConditionPackage selectedIncorrectPackage = new Core.ConditionPackage("sprite selected failure");
            selectedIncorrectPackage.conditionsContainer.conditions.Add(
                new Core.TypeWrapperEqual("in play?", gameMode, new Core.GameModeWrapper(Core.GAME_MODE.GM_IN_PLAY)));
            selectedIncorrectPackage.conditionsContainer.conditions.Add(
                new Core.TypeWrapperOr("selected?", sprite.spriteState, Core.Helper.NewBitArrayWrapper((int)Core.SPRITE_STATE.SS_MAX, (int)Core.SPRITE_STATE.SS_SELECTED)));
            selectedIncorrectPackage.actionsContainer.actions.Add(
                new Core.ActionAssignmentEquals(
                    gameModeNew, new Core.GameModeWrapper(Core.GAME_MODE.GM_ROUND_FAILED)));
            selectedIncorrectPackage.actionsContainer.actions.Add(
                new Core.ActionAssignmentEquals(sprite.colorTarget, new Core.ColorWrapper(ScreenManager.ColorIncorrect)));
            selectedIncorrectPackage.actionsContainer.actions.Add(
                new Core.ActionAssignmentEquals(spriteChoiceCorrect.colorTarget, new Core.ColorWrapper(ScreenManager.ColorCorrect)));

            return selectedIncorrectPackage;
        }
        
        public override void LoadContent()
        {
            base.LoadContent();

            // Only the first country's key is checked; if it is present, the whole list is taken
            // as loaded by an earlier visit, so the textures are not added a second time.
            if (!ScreenManager.TextureManager.ContainsKey(FLAGS_TEXTURE_PATH + countries[0]))
            {
                for (int i = 0; i < countries.Length; ++i)
                {
                    ScreenManager.TextureManager.Add(FLAGS_TEXTURE_PATH + countries[i], ScreenManager.Game.Content);
                }
            }

            // All three choices share one background texture, and its pixel size is passed as the
            // sprite's width and height.
            Texture2D texture = ScreenManager.TextureManager.Get("choiceLong");

            for (int i = 0; i < choicesPerWord; ++i)
            {
                // Choices sit at a quarter, a half and three quarters of the screen width. The
                // middle one (i == 1) is lowered to 80% of the height and the outer two sit at
                // 65%. On a 1280x720 screen that gives (320, 468), (640, 576) and (960, 468).
                Vector2 spritePosition = new Vector2(
                    Core.ScreenHelper.screenWidth * 0.25f + Core.ScreenHelper.screenWidth * 0.25f * i,
                    i != 1 ? Core.ScreenHelper.screenHeight * 0.65f : Core.ScreenHelper.screenHeight * 0.8f);

                Core.SpriteCreation scp = new Core.SpriteCreation(spritePosition, Core.Helper.NewSpriteStateSelectableAndVisible(),
                    ScreenManager.TextureManager, ScreenManager.SmallFont, Color.Black, Core.SpriteCreation.DEFAULT_ALPHA_START,
                    Core.SpriteCreation.DEFAULT_ALPHA_TARGET, Core.SpriteCreation.DEFAULT_ALPHA_TIME, 
                    Core.SpriteCreation.DEFAULT_SCALE_START, Core.SpriteCreation.DEFAULT_SCALE_TARGET, 1000,
                    ScreenManager.ColorWhiteSemiTransparent, ScreenManager.ColorWhiteSemiTransparent,
                    Core.SpriteCreation.DEFAULT_COLOR_TIME);
                // The text starts as a placeholder; generateWordChoices replaces it with a country
                // name each round.
                Core.SpriteTypeWrapper sprite = new Core.SpriteTypeWrapper(scp, new Core.StringWrapper("<undefined>"), texture,
                    1f, texture.Width, texture.Height);
                // Placeholder so spriteChoiceCorrect is not null before the first round;
                // generateWordChoices resets and reassigns it.
                if (null == spriteChoiceCorrect)
                {
                    spriteChoiceCorrect = sprite;
                }
                spriteChoices.Add(sprite);
                // Lets controller button i select this sprite. XboxControlFromIterator below uses
                // the same index, so each icon matches its button.
                ScreenManager.ConditionManager.Add(createXboxControllerSpriteCondition(i, sprite));

                // Controller icon placed 19.5% of the screen width to the left of its choice, at
                // the same height.
                Core.SpriteCreation Xboxscp = new Core.SpriteCreation(new Vector2(spritePosition.X - Core.ScreenHelper.screenWidth * 0.195f, spritePosition.Y),
                    Core.Helper.NewSpriteStateVisible(), ScreenManager.TextureManager,
                    ScreenManager.SmallFont, Color.White);
                Core.SpriteXBoxControl xboxSprite = new Core.SpriteXBoxControl(Xboxscp, XboxControlFromIterator(i));
                ScreenManager.SpriteManager.Add(xboxSprite);

                ScreenManager.SpriteManager.Add(sprite);
            }

            helpString.assignment_equals(new Core.StringWrapper(""));

            // Runs only after all three choice sprites exist, because generateWordChoices indexes
            // spriteChoices by slot and would go out of range earlier.
            OnStartRound();
        }

        public override void UnloadContent()
        {
            base.UnloadContent();

            // Removes the current flag sprite so it does not stay registered with SpriteManager
            // after this screen unloads.
            ClearSpriteFlag();
        }

        /// <summary>
        /// Does nothing when no flag is registered, so it can run both before each new flag and on
        /// unload.
        /// </summary>
        void ClearSpriteFlag()
        {
            if (null != spriteFlag)
            {
                ScreenManager.SpriteManager.Remove(spriteFlag);
                spriteFlag = null;
            }
        }

        /// <summary>
        /// Chooses this round's flag and three names, puts the correct name on a random choice
        /// sprite, and registers the packages that judge a selection.
        /// </summary>
        void generateWordChoices()
        {
            //half of the words have been used, start over
            if (wordIndicesSelected.Count >= countries.Length / 2)
            {
                wordIndicesSelected.Clear();
            }

            // Redraws until the index differs from last round's answer and is not in the used set;
            // the clearing above leaves enough unused indices for the loop to finish.
            do
            {
                flagCountryIndex = ScreenManager.Rand.Next(countries.Length);
            } while (previousRoundAnswerIndex == flagCountryIndex || wordIndicesSelected.Contains(flagCountryIndex));
            previousRoundAnswerIndex = flagCountryIndex;

            //setup the flag sprite
            ClearSpriteFlag();

            // The flag fades in from alpha 0 and grows from scale 0 to 0.7 over 500, centred
            // horizontally at 40% of the screen height.
            Core.SpriteCreation flagSCP = new Core.SpriteCreation(
                new Vector2(Core.ScreenHelper.screenWidth * 0.5f, Core.ScreenHelper.screenHeight * 0.4f),
                Core.Helper.NewSpriteStateVisible(),
                ScreenManager.TextureManager, ScreenManager.SmallFont, Color.White, 0, Core.SpriteCreation.DEFAULT_ALPHA_TARGET,
                Core.SpriteCreation.DEFAULT_ALPHA_TIME, 0, 0.7f,
                500, Color.White, Color.White, Core.SpriteCreation.DEFAULT_COLOR_TIME);
            // Uses the raw name with underscores, matching the keys added in LoadContent.
            Texture2D flagTexture = ScreenManager.TextureManager.Get(FLAGS_TEXTURE_PATH + countries[flagCountryIndex]);
            spriteFlag = new Core.SpriteStatic(flagSCP, flagTexture);
            spriteFlag.drawSpriteWhenGamePaused = false;
            ScreenManager.SpriteManager.Add(spriteFlag);

            wordIndicesSelected.Add(flagCountryIndex);
            wordCorrect.assignment_equals(new Core.StringWrapper(countries[flagCountryIndex]));
            

            // The candidate list starts with the answer, so candidate 0 is always correct.
            // Distractors are drawn until there are choicesPerWord distinct indices, and they may
            // include flags already used in this cycle.
            List<int> chooseFromIndices = new List<int>();
            chooseFromIndices.Add(flagCountryIndex);

            int tmp;
            do
            {
                tmp = ScreenManager.Rand.Next(countries.Length);
                if (!chooseFromIndices.Contains(tmp))
                {
                    chooseFromIndices.Add(tmp);
                }
            } while (chooseFromIndices.Count < choicesPerWord);

            // j is the sprite slot that receives candidate i, and it wraps around. The correct
            // name therefore lands on a random slot and the others fill the following slots in
            // order. With j = 2: candidate 0 (correct) goes to slot 2, candidate 1 to slot 0 and
            // candidate 2 to slot 1.
            int j = ScreenManager.Rand.Next(chooseFromIndices.Count);
            // Cleared so that the first candidate written, the answer, is recorded as correct
            // before any failure package reads it.
            spriteChoiceCorrect = null;
            for (int i = 0; i < chooseFromIndices.Count; ++i)
            {
                // Each slot becomes selectable and visible again and both colours are reset,
                // removing the tint left by the previous round's result.
                Core.Helper.SetSpriteStateSelectableAndVisible(spriteChoices[j].spriteState);
                spriteChoices[j].colorTarget.value = ScreenManager.ColorWhiteSemiTransparent;
                spriteChoices[j].color.value = ScreenManager.ColorWhiteSemiTransparent;

                String word = countries[chooseFromIndices[i]];
                // Underscores become spaces for display only; the texture keys and wordCorrect
                // keep them.
                word = word.Replace('_', ' ');

                spriteChoices[j].value().assignment_equals(new Core.StringWrapper(word));

                if (null == spriteChoiceCorrect)
                {
                    spriteChoiceCorrect = spriteChoices[j];

                    // The score package is registered only for the correct sprite, alongside that
                    // sprite's success package.
                    ScreenManager.ConditionManager.Add(createRoundScoreZeroConditionPackage(spriteChoiceCorrect));
                    ScreenManager.ConditionManager.Add(createSelectedCorrectSpriteConditionPackage(spriteChoices[j]));
                }
                else
                {
                    ScreenManager.ConditionManager.Add(createSelectedIncorrectSpriteConditionPackage(spriteChoices[j]));
                }
                ++j;
                if (j == chooseFromIndices.Count)
                {
                    j = 0;
                }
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

            SpriteBatch spriteBatch = ScreenManager.SpriteBatch;
            spriteBatch.Begin();

            spriteBatch.End();
        }

        protected override void OnStartRound()
        {
            // Does nothing once no rounds remain, so no new flag is generated after the last
            // round.
            if (0 == roundsLeftToPlay.value) return;
            base.OnStartRound();

            generateWordChoices();
        }

        public override string HelpMessage()
        {
            return "Name this country's flag";
        }

        public override string ToString()
        {
            return "Identify flag";
        }

        public override SUBGAME_TYPE SubGameType()
        {
            return SUBGAME_TYPE.ST_IDENTIFY_COUNTRY_FLAG;
        }

        /// <summary>
        /// Difficulty sets the starting score; any value other than easy or medium falls to the
        /// hard amount.
        /// </summary>
        public override int StartingScore()
        {
            switch (OptionsMenuScreen.currentDifficulty)
            {
                case DIFFICULTY.D_EASY:
                    return 12000;
                case DIFFICULTY.D_MEDIUM:
                    return 7500;
                default://D_HARD
                    return 4000;
            }
        }
    }
}
