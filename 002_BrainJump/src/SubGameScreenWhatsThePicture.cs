/*
 * Runs a quiz round in which a picture, a colour swatch or a written numeral is shown, and the
 * player picks its name from three word sprites. LoadContent builds the three choice sprites,
 * their controller icons and the picture sprite, then starts the first round. Each OnStartRound
 * calls generateWordChoices, which picks a category and a row of the word table, writes the row's
 * words onto the sprites in rotated order, sets up the picture and records the right sprite. It
 * then registers a success package and a failure package per sprite with the condition manager.
 * Those packages drive scoring and the game-mode change, and Draw only renders the question text
 * and, for numbers, the numeral.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Core;

namespace BrainJump
{
    class SubGameScreenWhatsThePicture : SubGameScreen
    {
        /// <summary>
        /// Category of the current round; PT_MAX is never a real category and serves both as the
        /// count passed to the random pick and as the "nothing chosen yet" value.
        /// </summary>
        private enum PICTURE_TYPE
        {
            PT_SHAPE,
            PT_COLOUR,
            PT_NUMBER,
            PT_MAX
        };

        /// <summary>
        /// Must equal the third dimension of choicePictures, because generateWordChoices indexes
        /// spriteChoices once per entry in that dimension.
        /// </summary>
        private const int choicesPerWord = 3;
        private List<SpriteTypeWrapper> spriteChoices;
        /// <summary>
        /// Sprite that holds this round's right word; the failure packages capture it when they are
        /// built, so it must be set before they are created.
        /// </summary>
        private SpriteTypeWrapper spriteChoiceCorrect;

        /// <summary>
        /// One instance for the screen's lifetime: its value is overwritten each round, and the
        /// same object is handed to the condition packages for comparison.
        /// </summary>
        private StringWrapper wordCorrect;
        
        private SpriteSingleTexture spritePicture;
        private string questionString;
        private Vector2 questionStringSize;
        private Vector2 spritePicturePos;
        private Vector2 spritePictureStringSize;

        private string shapeDescriptionString;
        private Vector2 shapeDescriptionStringSize;
        /// <summary>
        /// Flag read by Draw: when it is 1 and a description exists, the description replaces the
        /// question text; generateWordChoices resets it to 0 each round.
        /// </summary>
        private IntWrapper displayshapeDescriptionString;

        private float questionStringStartX;
        private float questionStringStartY;

        private float spritePictureStartX;
        private float spritePictureStartY;

        private PICTURE_TYPE pictureType;

        /// <summary>
        /// Indexed by the row number picked in generateWordChoices, so its order must match the
        /// colour rows of choicePictures (red, blue, green, and so on to purple).
        /// </summary>
        private Color[] choiceColors;
        /// <summary>
        /// Indexed by the same row number as the shape rows of choicePictures, so both must stay in
        /// the same order.
        /// </summary>
        private string[] choiceShapeDescriptions;
        /// <summary>
        /// Indexed as [category, row, choice]: 3 categories, 13 rows each, 3 words per row. Entry 0
        /// of a row is always the right answer and the other two are distractors.
        /// </summary>
        private string[,,] choicePictures;

        public SubGameScreenWhatsThePicture()
            : base()
        {
            this.spriteChoices = new List<SpriteTypeWrapper>();
            this.wordCorrect = new StringWrapper();

            this.questionString = "";
            this.shapeDescriptionString = "";
            this.displayshapeDescriptionString = new IntWrapper();

            this.questionStringStartX = ScreenHelper.screenWidth * 0.5f;
            this.questionStringStartY = ScreenHelper.screenHeight * 0.52f;

            this.spritePictureStartX = ScreenHelper.screenWidth * 0.5f;
            this.spritePictureStartY = ScreenHelper.screenHeight * 0.35f;

            this.pictureType = PICTURE_TYPE.PT_MAX;

            this.choiceColors = new Color[] {
                Color.Red,
                Color.Blue,  
                Color.Green,  
                Color.Yellow, 
                Color.Brown, 
                Color.Pink,  
                Color.Cyan,
                Color.Black, 
                Color.White,
                Color.Gray, 
                Color.Orange,
                Color.Violet, 
                Color.Purple 
            };

            this.choiceShapeDescriptions = new string[] { 
                "A circle is defined as the set of all\npoints that are the same distance\nfrom a given point, called the centre",
                "A triangle is a 3-sided shape",
                "A square is a 4-sided shape with all\nright angles and all sides equal in length",
                "A rectangle is 4-sided shape with all\nright angles",
                "A trapezium is a 4-sided shape\nwith one pair of parallel sides",
                "A parallelogram is a 4-sided shape\nwith two pairs of parallel sides",
                "A rhombus is a 4-sided shape with two\npairs of parallel sides of equal length",
                "A pentagon is a 5-sided shape",
                "A hexagon is a 6-sided shape",
                "A heptagon is a 7-sided shape",
                "An octagon is a 8-sided shape",
                "A nonagon is a 9-sided shape",
                "A decagon is a 10-sided shape",
            };

            this.choicePictures = new string[,,] {
                // choicePictures[0] - shapes
                { 
                  { "circle", "triangle", "square" },
                  { "triangle", "octagon", "square" },
                  { "square", "triangle", "circle" },

                  { "rectangle", "octagon", "paralellogram" },
                  { "trapezium", "triangle", "pentagon" },
                  { "paralellogram", "triangle", "square" },

                  { "rhombus", "pentagon", "decagon" },

                  { "pentagon", "hexagon", "heptagon" },
                  { "hexagon", "octagon", "heptagon" },
                  { "heptagon", "trapezium", "hexagon" },

                  { "octagon", "heptagon", "hexagon" },
                  { "nonagon", "rhombus", "hexagon" },
                  { "decagon", "octagon", "nonagon" },
                },
                    // choicePictures[1] - colours
                    {
                      { "red", "blue", "green" },
                      { "blue", "red", "green" },
                      { "green", "blue", "cyan" },

                      { "yellow", "red", "cyan" },
                      { "brown", "black", "red" },
                      { "pink", "red", "orange" },

                      { "cyan", "red", "green" },
                      
                      { "black", "grey", "violet" },
                      { "white", "orange", "cyan" },
                      { "grey", "black", "brown" },
                      
                      { "orange", "red", "brown" },
                      { "violet", "orange", "brown" },
                      { "purple", "red", "brown" },
                    },
                    // choicePictures[2] - numbers
                    {
                      { "one", "ten", "hundred" },
                      { "two", "twenty", "three" },
                      { "three", "thirty", "five" },

                      { "four", "three", "five" },
                      { "five", "fifty", "six" },
                      { "six", "sixty", "seven" },

                      { "seven", "six", "seventy" },

                      { "eight", "seven", "six" },
                      { "nine", "ninety", "one" },
                      { "ten", "one", "hundred" },

                      { "hundred", "thousand", "million" },
                      { "thousand", "hundred", "million" },
                      { "million", "hundred", "thousand" }
                    }
                };
        }
        /// <summary>
        /// Builds the rule for picking the right word: the game must be in play, the sprite must
        /// have SS_SELECTED set, and its text must equal wordCorrect. When these hold, the sprite
        /// turns the correct colour and the next mode becomes GM_ROUND_SUCCESS.
        /// </summary>
        protected ConditionPackage createSelectedCorrectSpriteConditionPackage(SpriteTypeWrapper sprite)
        {
            ConditionPackage spriteConditionPackage = new ConditionPackage("sprite selected success");

            spriteConditionPackage.conditionsContainer.conditions.Add(
              new TypeWrapperEqual("in play?",
                  this.gameMode,
                  new GameModeWrapper(GAME_MODE.GM_IN_PLAY)));

            // The bit array has length SS_MAX with only the SS_SELECTED bit set, and it is
            // combined with the sprite's state under TypeWrapperOr.
            spriteConditionPackage.conditionsContainer.conditions.Add(
                new TypeWrapperOr("selected?", sprite.spriteState,
                    Helper.NewBitArrayWrapper((int)SPRITE_STATE.SS_MAX, (int)SPRITE_STATE.SS_SELECTED)));

            spriteConditionPackage.conditionsContainer.conditions.Add(new TypeWrapperEqual("word correct?", sprite.value(), this.wordCorrect));

            // now the actions
            spriteConditionPackage.actionsContainer.actions.Add(new ActionAssignmentEquals(sprite.colorTarget, new ColorWrapper(this.ScreenManager.ColorCorrect)));
            spriteConditionPackage.actionsContainer.actions.Add(new ActionAssignmentEquals(this.gameModeNew, new GameModeWrapper(GAME_MODE.GM_ROUND_SUCCESS)));
            // Added after the mode change, as the last action of the package.
            spriteConditionPackage.actionsContainer.actions.Add(new ActionDeleteOnExecute());

            return spriteConditionPackage;
        }
        /// <summary>
        /// Mirror of the success rule, but it matches a selected sprite whose text differs from
        /// wordCorrect. It sets GM_ROUND_FAILED, marks the chosen sprite with the incorrect colour
        /// and reveals the right sprite in the correct colour.
        /// </summary>
        protected ConditionPackage createSelectedIncorrectSpriteConditionPackage(SpriteTypeWrapper sprite)
        {
            ConditionPackage spriteConditionPackage = new ConditionPackage("sprite selected failure");

            spriteConditionPackage.conditionsContainer.conditions.Add(
              new TypeWrapperEqual("in play?",
                  this.gameMode,
                  new GameModeWrapper(GAME_MODE.GM_IN_PLAY)));

            spriteConditionPackage.conditionsContainer.conditions.Add(
                new TypeWrapperOr("selected?", sprite.spriteState,
                    Helper.NewBitArrayWrapper((int)SPRITE_STATE.SS_MAX, (int)SPRITE_STATE.SS_SELECTED)));

            spriteConditionPackage.conditionsContainer.conditions.Add(new TypeWrapperNotEqual("word incorrect?", sprite.value(), this.wordCorrect));

            // now the actions
            spriteConditionPackage.actionsContainer.actions.Add(new ActionAssignmentEquals(this.gameModeNew, new GameModeWrapper(GAME_MODE.GM_ROUND_FAILED)));
            spriteConditionPackage.actionsContainer.actions.Add(new ActionAssignmentEquals(sprite.colorTarget, new ColorWrapper(this.ScreenManager.ColorIncorrect)));
            // spriteChoiceCorrect is read now, when the package is built, so this relies on
            // OnStartRound calling generateWordChoices before it creates the packages.
            spriteConditionPackage.actionsContainer.actions.Add(new ActionAssignmentEquals(this.spriteChoiceCorrect.colorTarget, new ColorWrapper(this.ScreenManager.ColorCorrect)));
            spriteConditionPackage.actionsContainer.actions.Add(new ActionDeleteOnExecute());

            return spriteConditionPackage;
        }
        /// <summary>
        /// Creates every sprite once and then starts the first round; OnStartRound must come last
        /// because generateWordChoices writes into spriteChoices by index.
        /// </summary>
        public override void LoadContent()
        {
            base.LoadContent();

            this.helpString.assignment_equals(new StringWrapper(""));

            Texture2D choiceTexture = this.ScreenManager.TextureManager.Get("choiceLong");

            // Lays out the three choices. x is 0.25, 0.5 and 0.75 of the screen width; the middle
            // one (i = 1) sits lower, at 0.8 of the height, and the outer two sit at 0.65.
            for (int i = 0; i < choicesPerWord; i++)
            {
                Vector2 position =
                    new Vector2(ScreenHelper.screenWidth * 0.25f + ScreenHelper.screenWidth * 0.25f * i,
                    (1 != i) ? ScreenHelper.screenHeight * 0.65f : ScreenHelper.screenHeight * 0.8f);

                SpriteCreation spriteCreation = new SpriteCreation(position, Helper.NewSpriteStateSelectableAndVisible(),
                    this.ScreenManager.TextureManager, this.ScreenManager.SmallFont, Color.Black);

                // The "<undefined>" text is a placeholder that generateWordChoices overwrites
                // before the round becomes playable.
                SpriteTypeWrapper sprite =
                        new SpriteTypeWrapper(
                            spriteCreation,
                            new StringWrapper("<undefined>"),
                            choiceTexture, 1.0f, choiceTexture.Width, choiceTexture.Height);

                // Gives spriteChoiceCorrect a non-null value from the first sprite;
                // generateWordChoices replaces it each round.
                if (null == this.spriteChoiceCorrect)
                    this.spriteChoiceCorrect = sprite;

                this.spriteChoices.Add(sprite);

                // Maps controller button i to choice sprite i, so the button order matches the
                // left-to-right order of the sprites.
                this.ScreenManager.ConditionManager.Add(this.createXboxControllerSpriteCondition(i, sprite));

                // xbox representation 
                SpriteCreation xboxSpriteCreation =
                    new SpriteCreation(
                        new Vector2(position.X - ScreenHelper.screenWidth * 0.2f, position.Y),
                            Helper.NewSpriteStateVisible(),
                            this.ScreenManager.TextureManager, this.ScreenManager.SmallFont, Color.White);

                SpriteXBoxControl xboxSprite = new SpriteXBoxControl(xboxSpriteCreation, this.XboxControlFromIterator(i));

                this.ScreenManager.SpriteManager.Add(xboxSprite);


                // no hover colour since it mucks with the colours...
                this.ScreenManager.SpriteManager.Add(sprite);
            }

            this.spritePicturePos = new Vector2(this.spritePictureStartX, this.spritePictureStartY);
            SpriteCreation creation = new SpriteCreation(this.spritePicturePos, Helper.NewSpriteStateVisible(), this.ScreenManager.TextureManager, this.ScreenManager.SmallFont, Color.Black);
            // Shared picture sprite for every category: shapes pick an animation frame, colours
            // tint frame 0, and numbers hide it.
            this.spritePicture = new SpriteSingleTexture(creation, this.ScreenManager.TextureManager.Get("whats_the_picture"), 1.0f, 200, 200);

            this.ScreenManager.SpriteManager.Add(this.spritePicture);

            this.OnStartRound();
        }
        public override void UnloadContent()
        {
            base.UnloadContent();
        }
        /// <summary>
        /// Sets up one round: picks a category and a row, fills the three choice sprites from that
        /// row, finds the sprite with the right word, and prepares the picture and texts for Draw.
        /// </summary>
        protected void generateWordChoices()
        {
            this.pictureType = (PICTURE_TYPE)ScreenManager.Rand.Next((int)PICTURE_TYPE.PT_MAX);

            int wordsLength = this.choicePictures.GetLength(1 /*rank*/);

            // Clears the history once 12 of the 13 rows have been used. At most 12 rows can be
            // chosen, since index 5 is rejected below, so the loop always has a candidate left.
            if (this.wordIndicesSelected.Count >= wordsLength - 1)
                this.wordIndicesSelected.Clear();

            int randomWordsIndex = 0;

            // Draws again until the row is not 5, differs from last round's answer and has not
            // been used since the last clear. The previous answer is also rejected right after a
            // clear, so the same row never repeats back to back.
            do
            {
                randomWordsIndex = ScreenManager.Rand.Next(wordsLength);
            } while (5 == randomWordsIndex ||randomWordsIndex == this.previousRoundAnswerIndex || this.wordIndicesSelected.Contains(randomWordsIndex));

            this.previousRoundAnswerIndex = randomWordsIndex;

            this.wordIndicesSelected.Add(randomWordsIndex);

            this.wordCorrect.value = this.choicePictures[(int)this.pictureType, randomWordsIndex, 0];

            // Rotates the row by a random offset rather than fully shuffling it. With offset 2,
            // sprites 0, 1 and 2 get entries 2, 0 and 1, so the right word (entry 0) lands on
            // sprite 1.
            int wordChoicesLength = this.choicePictures.GetLength(2 /*rank*/);

            int offset = this.ScreenManager.Rand.Next(wordChoicesLength);

            // shuffle the words a bit...
            for (int i = 0; i < wordChoicesLength; i++)
            {
                this.spriteChoices[i].value().assignment_equals(new StringWrapper(this.choicePictures[(int)this.pictureType, randomWordsIndex, offset]));
                offset++;

                if (offset == wordChoicesLength)
                    offset = 0;
            }

            // reset this...
            this.spriteChoiceCorrect = null;
            // cheat - create a correct answer state machine that looks for the correct answer in the 3 choices...
            foreach (SpriteTypeWrapper sprite in this.spriteChoices)
            {
                if (this.wordCorrect.value == sprite.value().value_as_string())
                {
                    this.spriteChoiceCorrect = sprite;

                    // Registered only for the matching sprite, once per round.
                    this.ScreenManager.ConditionManager.Add(this.createRoundScoreZeroConditionPackage(this.spriteChoiceCorrect));

                    break;
                }
            }

            // further refine the question based on the picture type
            switch (this.pictureType)
            {
                case PICTURE_TYPE.PT_SHAPE:
                    {
                        this.questionString = "What's this shape called?";

                        // The animation frame equals the row index, so the texture's frames must
                        // follow the order of the shape rows.
                        this.spritePicture.animationManager.SetFrame(randomWordsIndex);
                        this.spritePicture.colorTarget.value = Color.White;
                        this.spritePicture.color.value = Color.White;
                        this.spritePicture.spriteState.value[(int)SPRITE_STATE.SS_VISIBLE] = true;
                        this.spritePicture.spriteState.value[(int)SPRITE_STATE.SS_HIGHLIGHTED] = false;

                        this.shapeDescriptionString = this.choiceShapeDescriptions[randomWordsIndex];
                        this.shapeDescriptionStringSize = this.ScreenManager.MenuFont.MeasureString(this.shapeDescriptionString);

                    }
                    break;
                case PICTURE_TYPE.PT_COLOUR:
                    {
                        this.questionString = "What's this colour called?";

                        this.spritePicture.animationManager.SetFrame(0);
                        // Frame 0 is tinted with the colour at the row index; only the target
                        // colour is set here, so the displayed colour reaches it through the
                        // sprite's own colour handling.
                        this.spritePicture.colorTarget.value = choiceColors[randomWordsIndex];
                        this.spritePicture.spriteState.value[(int)SPRITE_STATE.SS_VISIBLE] = true;
                        this.spritePicture.spriteState.value[(int)SPRITE_STATE.SS_HIGHLIGHTED] = true;

                        this.shapeDescriptionString = "";
                    }
                    break;

                case PICTURE_TYPE.PT_NUMBER:
                    {
                        this.questionString = "What's this number called?";

                        // Hides the picture; Draw renders the numeral as text at the picture
                        // position instead.
                        this.spritePicture.spriteState.value[(int)SPRITE_STATE.SS_VISIBLE] = false;
                        this.spritePicture.spriteState.value[(int)SPRITE_STATE.SS_HIGHLIGHTED] = false;

                        this.shapeDescriptionString = "";                       
                    }
                    break;
                default:
                    // Only reached if pictureType is outside the three real categories; it leaves
                    // the previous sizes and flag unchanged.
                    return;
            }
            // Sizes are cached so Draw can centre the text by using half the size as the origin.
            this.questionStringSize = this.ScreenManager.MenuFont.MeasureString(this.questionString);
            
            // Measured in BigFont so Draw can centre the numeral; it is computed for every
            // category but used only for numbers.
            this.spritePictureStringSize = this.ScreenManager.BigFont.MeasureString(this.numberFromString(this.wordCorrect.value_as_string()).ToString());

            this.displayshapeDescriptionString.value = 0;
        }
        public override void Update(GameModelTime gameModelTime, bool otherScreenHasFocus, bool coveredByOtherScreen)
        {
            base.Update(gameModelTime, otherScreenHasFocus, coveredByOtherScreen);
        }
        public override void HandleInput(InputState input)
        {
            base.HandleInput(input);
        }
        /// <summary>
        /// Draws over the base screen in its own Begin/End pair. The description, when its flag
        /// allows, takes the place of the question at the same centred spot, and the numeral is
        /// drawn only in the number category.
        /// </summary>
        public override void Draw(GameModelTime gameModelTime)
        {
            base.Draw(gameModelTime);

            SpriteBatch spriteBatch = this.ScreenManager.SpriteBatch;

            spriteBatch.Begin();

            // Both strings share the anchor at half the screen width and 0.52 of its height; each
            // origin is half its own measured size, so either text is centred there.
            if (1 == this.displayshapeDescriptionString.value && this.shapeDescriptionString != "")
                this.ScreenManager.SpriteBatch.DrawString(this.ScreenManager.MenuFont, this.shapeDescriptionString, new Vector2(this.questionStringStartX, this.questionStringStartY), Color.White,
                    0.0f, new Vector2(this.shapeDescriptionStringSize.X / 2.0f, this.shapeDescriptionStringSize.Y / 2.0f), 1.0f, SpriteEffects.None, 0.0f);
            else if (this.questionString != "")
                this.ScreenManager.SpriteBatch.DrawString(this.ScreenManager.MenuFont, this.questionString, new Vector2(this.questionStringStartX, this.questionStringStartY), Color.White,
                    0.0f, new Vector2(this.questionStringSize.X / 2.0f, this.questionStringSize.Y / 2.0f), 1.0f, SpriteEffects.None, 0.0f);

            if (this.wordCorrect.value_as_string() != "")
            {
                if (PICTURE_TYPE.PT_NUMBER == this.pictureType)
                {
                    // Re-derives the numeral from the word each frame; its size came from the same
                    // conversion in generateWordChoices, so both calls must agree.
                    this.ScreenManager.SpriteBatch.DrawString(this.ScreenManager.BigFont, this.numberFromString(this.wordCorrect.value_as_string()).ToString(), this.spritePicturePos, Color.Black,
                        0.0f, 
                        new Vector2(this.spritePictureStringSize.X / 2.0f, this.spritePictureStringSize.Y / 2.0f),
                        1.0f, SpriteEffects.None, 0.0f);
                }
            }

            spriteBatch.End();
        }
        /// <summary>
        /// Does nothing once no rounds are left, skipping the base call too. Otherwise it picks the
        /// new question, makes each choice selectable and visible again, resets its colours to
        /// white, and registers two packages per sprite, six in all.
        /// </summary>
        protected override void OnStartRound()
        {
            if (0 == this.roundsLeftToPlay.value)
                return;

            base.OnStartRound();

            this.generateWordChoices();
            
            foreach (SpriteTypeWrapper sprite in this.spriteChoices)
            {
                Helper.SetSpriteStateSelectableAndVisible(sprite.spriteState);

                sprite.colorTarget.value = Color.White;
                sprite.color.value = Color.White;

                // Created after generateWordChoices so the failure package captures this round's
                // right sprite.
                this.ScreenManager.ConditionManager.Add(this.createSelectedCorrectSpriteConditionPackage(sprite));
                this.ScreenManager.ConditionManager.Add(this.createSelectedIncorrectSpriteConditionPackage(sprite));
            }
        }
        public override string HelpMessage()
        {
            return "Choose the word which\ndescribes the picture";
        }
        public override string ToString()
        {
            return "Numbers, shapes, colors";
        }
        public override SUBGAME_TYPE SubGameType()
        {
            return SUBGAME_TYPE.ST_WHATS_THE_PICTURE;
        }
        /// <summary>
        /// Starting score depends on the difficulty chosen in the options menu: 12000 on easy and
        /// 5000 on medium.
        /// </summary>
        public override int StartingScore()
        {
            switch (OptionsMenuScreen.currentDifficulty)
            {
                case DIFFICULTY.D_EASY:
                    return 12000;
                case DIFFICULTY.D_MEDIUM:
                    return 5000;
                default:
                    return roundOverDelayInMs;
            }
        }
    }
}
