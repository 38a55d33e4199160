/*--------------------------------------------------------------
 * Subgame to guess the year a film was released given the
 * film name.
--------------------------------------------------------------*/

using System;
using System.Collections.Generic;

namespace BrainJump
{
    /// <summary>
    /// Runs one film-year quiz round at a time on top of SubGameScreen. LoadContent builds the
    /// answer sprites once. Each OnStartRound then calls generateWordChoices, which picks a film,
    /// builds the wrong years, fills the sprites' text and registers the condition packages that
    /// score a pick. Draw shows the question and the film title over those sprites.
    /// </summary>
    internal class SubGameScreenGeneralKnowledgeFilms : SubGameScreen
    {
        /// <summary>
        /// Number of answer buttons per round. generateWordChoices also uses it as the count of
        /// distinct years to build and as the range for the correct answer's random slot.
        /// </summary>
        private const int choicesPerWord = 3;
        /// <summary>
        /// Answer sprites in creation order, so entry i is the sprite at on-screen slot i tied to
        /// controller button i. It is filled once in LoadContent and reused every round.
        /// </summary>
        private List<Core.SpriteTypeWrapper> spriteChoices = new List<Core.SpriteTypeWrapper>();
        // Our 3 buttons
        private Core.SpriteTypeWrapper spriteChoiceCorrect; // The correct sprite
        /// <summary>
        /// Year of the current film as text, copied from column 0 of the table, which holds the
        /// year as a string.
        /// </summary>
        private Core.StringWrapper wordCorrect = new Core.StringWrapper();
        /// <summary>
        /// Row of the current film in wordChoicesFilm; it stays -1 until the first round is
        /// generated.
        /// </summary>
        private int wordCorrectIndex = -1;
        /// <summary>
        /// Fixed prompt set in LoadContent and drawn with SmallFont.
        /// </summary>
        private string questionString = "";
        /// <summary>
        /// Title of the current film. It stays empty until the first round, and Draw skips all text
        /// while it is empty.
        /// </summary>
        private string questionStringFilm = ""; 

        /// <summary>
        /// Measured sizes of the two strings; Draw uses half of each as the origin so the text is
        /// centred on its anchor point.
        /// </summary>
        private Microsoft.Xna.Framework.Vector2 questionStringSize;
        private Microsoft.Xna.Framework.Vector2 questionStringFilmSize;

        /// <summary>
        /// Upper limit for generated wrong years. A random year above it is rejected and also
        /// narrows the spread to the hard range.
        /// </summary>
        private int currentYear = 2011;
        

        // Array of films released and dates

        private string[,] wordChoicesFilm = 
        {
            { "1940", "His Girl Friday" },
        { "1940", "The Grapes of Wrath" },
        { "1940", "The Philadelphia Story" },
        { "1940", "The Great Dictator" },
        { "1940", "The Shop Around the Corner" },
        { "1941", "Citizen Kane" },
        { "1941", "The Lady Eve" },
        { "1941", "Sullivan's Travels" },
        { "1941", "The Maltese Falcon" },
        { "1941", "How Green Was My Valley" },
        { "1942", "Casablanca" },
        { "1942", "The Magnificent Ambersons" },
        { "1942", "To Be or Not to Be" },
        { "1942", "The Palm Beach Story" },
        { "1943", "The Life and Death of Colonel Blimp" },
        { "1944", "Double Indemnity" },
        { "1944", "Ivan the Terrible" },
        { "1944", "Meet Me in St. Louis" },
        { "1945", "Children of Paradise" },
        { "1945", "Rome, Open City" },
        { "1945", "Brief Encounter" },
        { "1946", "It's a Wonderful Life" },
        { "1946", "Notorious" },
        { "1946", "My Darling Clementine" },
        { "1946", "A Matter of Life and Death" },
        { "1947", "Out of the Past" },
        { "1947", "Monsieur Verdoux" },
        { "1948", "Bicycle Thieves" },
        { "1948", "Letter from an Unknown Woman" },
        { "1948", "The Treasure of the Sierra Madre" },
        { "1948", "The Red Shoes" },
        { "1948", "Red River" },
        { "1949", "The Third Man" },
        { "1949", "Late Spring" },
        { "1949", "Kind Hearts and Coronets" },
        { "1950", "Rashomon" },
        { "1950", "Sunset Boulevard" },
        { "1950", "All About Eve" },
        { "1950", "Orpheus" },
        { "1951", "The River" },
        { "1951", "Miracle in Milan" },
        { "1951", "Strangers on a Train" },
        { "1952", "Singin' in the Rain" },
        { "1952", "Ikiru" },
        { "1952", "The Quiet Man" },
        { "1952", "The Wages of Fear" },
        { "1953", "Tokyo Story" },
        { "1953", "Voyage in Italy" },
        { "1953", "The Band Wagon" },
        { "1954", "The Seven Samurai" },
        { "1954", "Rear Window" },
        { "1954", "La Strada" },
        { "1954", "Sansho the Bailiff" },
        { "1954", "On the Waterfront" },
        { "1955", "The Night of the Hunter" },
        { "1955", "Pather Panchali" },
        { "1955", "Floating Clouds" },
        { "1955", "Lola Montes" },
        { "1956", "The Searchers" },
        { "1956", "A Man Escaped" },
        { "1956", "Written on the Wind" },
        { "1956", "Aparajito" },
        { "1956", "Invasion of the Body Snatchers" },
        { "1957", "The Seventh Seal" },
        { "1957", "Wild Strawberries" },
        { "1957", "Sweet Smell of Success" },
        { "1957", "Nights of Cabiria" },
        { "1957", "Paths of Glory" },
        { "1958", "Vertigo" },
        { "1958", "Touch of Evil" },
        { "1958", "Ashes and Diamonds" },
        { "1959", "Some Like it Hot" },
        { "1959", "The 400 Blows" },
        { "1959", "North by Northwest" },
        { "1959", "Rio Bravo" },
        { "1959", "Pickpocket" },
        { "1960", "Psycho" },
        { "1960", "Exodus" },
        { "1960", "Spartacus" },
        { "1960", "La dolce vita" },
        { "1960", "Rocco and His Brothers" },
        { "1961", "West Side Story" },
        { "1961", "Judgment at Nuremberg" },
        { "1962", "Lawrence of Arabia" },
        { "1962", "To Kill a Mockingbird" },
        { "1962", "The Manchurian Candidate" },
        { "1962", "Ivan's Childhood" },
        { "1963", "The Birds" },
        { "1963", "Not on Your Life" },
        { "1963", "The Great Escape" },
        { "1964", "Woman in the Dunes" },
        { "1964", "A Hard Day's Night" },
        { "1964", "Dr. Strangelove" },
        { "1965", "The Sound of Music" },
        { "1965", "Doctor Zhivago" },
        { "1965", "For A Few Dollars More" },
        { "1966", "Persona" },
        { "1966", "Who's Afraid of Virginia Woolf?" },
        { "1966", "The Good, the Bad and the Ugly" },
        { "1966", "The Battle of Algiers" },
        { "1967", "Bonnie & Clyde" },
        { "1967", "The Graduate" },
        { "1967", "Cool Hand Luke" },
        { "1967", "In the Heat of the Night" },
        { "1968", "2001: A Space Odyssey" },
        { "1968", "Once Upon a Time in the West" },
        { "1968", "Rosemary's Baby" },
        { "1969", "Butch Cassidy and the Sundance Kid" },
        { "1969", "The Wild Bunch" },
        { "1970", "Patton" },
        { "1970", "M*A*S*H" },
        { "1970", "The Conformist" },
        { "1971", "The French Connection" },
        { "1971", "A Clockwork Orange" },
        { "1971", "The Last Picture Show" },
        { "1972", "The Godfather" },
        { "1972", "Aguirre, the Wrath of God" },
        { "1972", "The Discreet Charm of the Bourgeoisie" },
        { "1972", "Solaris" },
        { "1972", "Cries and Whispers" },
        { "1973", "The Exorcist" },
        { "1973", "Don't Look Now" },
        { "1973", "Badlands" },
        { "1973", "Mean Streets" },
        { "1973", "Amarcord" },
        { "1974", "A Woman Under the Influence" },
        { "1974", "The Godfather: Part II" },
        { "1974", "Chinatown" },
        { "1974", "The Conversation" },
        { "1974", "Celine and Julie Go Boating" },
        { "1975", "Jaws" },
        { "1975", "Barry Lyndon" },
        { "1975", "Monty Python and the Holy Grail" },
        { "1976", "Taxi Driver" },
        { "1976", "Network" },
        { "1976", "In the Realm of the Senses" },
        { "1976", "Kings of the Road" },
        { "1977", "Annie Hall" },
        { "1977", "Star Wars Episode IV : A New Hope" },
        { "1977", "Killer of Sheep" },
        { "1977", "Close Encounters of the Third Kind" },
        { "1977", "Providence" },
        { "1977", "Saturday Night Fever" },
        { "1978", "Halloween" },
        { "1978", "Dawn of the Dead" },
        { "1978", "The Tree of Wooden Clogs" },
        { "1978", "Days of Heaven" },
        { "1978", "The Deer Hunter" },
        { "1979", "Apocalypse Now" },
        { "1979", "Being There" },
        { "1979", "Life of Brian" },
        { "1979", "Alien" },
        { "1979", "Manhattan" },
        { "1979", "Stalker" },
        { "1980", "Star Wars Episode V: The Empire Strikes Back" },
        { "1980", "Raging Bull" },
        { "1980", "The Shining" },
        { "1980", "Berlin Alexanderplatz" },
        { "1980", "Kagemusha" },
        { "1981", "Raiders of the Lost Ark" },
        { "1981", "Das Boot" },
        { "1981", "Mad Max 2" },
        { "1981", "Reds" },
        { "1981", "Blow Out" },
        { "1982", "Blade Runner" },
        { "1982", "Tootsie" },
        { "1982", "Fitzcarraldo" },
        { "1982", "Fanny and Alexander" },
        { "1982", "E.T. the Extra-Terrestrial" },
        { "1983", "Sans Soleil" },
        { "1983", "L'Argent" },
        { "1983", "The King of Comedy" },
        { "1983", "The Right Stuff" },
        { "1984", "Indiana Jones and the Temple of Doom" },
        { "1984", "This is Spinal Tap" },
        { "1984", "Amadeus" },
        { "1984", "The Terminator" },
        { "1984", "Once Upon a Time in America" },
        { "1984", "Ghostbusters" },
        { "1985", "Come and See" },
        { "1985", "The Time to Live and the Time to Die" },
        { "1985", "Ran" },
        { "1985", "Brazil" },
        { "1985", "Shoah" },
        { "1986", "Blue Velvet" },
        { "1986", "Aliens" },
        { "1986", "The Sacrifice" },
        { "1986", "Ferris Bueller's Day Off" },
        { "1986", "Down by Law" },
        { "1987", "Wings of Desire" },
        { "1987", "The Dead" },
        { "1987", "Evil Dead II" },
        { "1987", "Where Is the Friend's Home?" },
        { "1987", "Full Metal Jacket" },
        { "1988", "The Decalogue" },
        { "1988", "My Neighbour Totoro" },
        { "1988", "Midnight Run" },
        { "1988", "Dead Ringers" },
        { "1988", "Cinema Paradiso" },
        { "1989", "Indiana Jones and the Last Crusade" },
        { "1989", "Do the Right Thing" },
        { "1989", "Close-Up" },
        { "1989", "Crimes and Misdemeanors" },
        { "1989", "A City of Sadness" },
        { "1989", "Time of the Gypsies" },
        { "1990", "GoodFellas" },
        { "1990", "An Angel at My Table" },
        { "1990", "Edward Scissorhands" },
        { "1990", "Miller's Crossing" },
        { "1990", "Dances with Wolves" },
        { "1991", "The Silence of the Lambs" },
        { "1991", "JFK" },
        { "1991", "A Brighter Summer Day" },
        { "1991", "Reservoir Dogs" },
        { "1991", "Thelma & Louise" },
        { "1992", "Unforgiven" },
        { "1992", "The Player" },
        { "1992", "Orlando" },
        { "1992", "The Long Day Closes" },
        { "1992", "Lessons of Darkness" },
        { "1993", "Schindler's List" },
        { "1993", "The Piano" },
        { "1993", "Groundhog Day" },
        { "1993", "Jurassic Park" },
        { "1993", "Three Colors: Blue" },
        { "1994", "Chungking Express" },
        { "1994", "Pulp Fiction" },
        { "1994", "The Usual Suspects" },
        { "1994", "The Shawshank Redemption" },
        { "1994", "The Lion King" },
        { "1994", "Three Colors: Red" },
        { "1995", "Fargo" },
        { "1995", "Braveheart" },
        { "1995", "Toy Story" },
        { "1995", "Heat" },
        { "1995", "A Moment of Innocence" },
        { "1995", "Underground" },
        { "1996", "Breaking the Waves" },
        { "1996", "Trainspotting" },
        { "1996", "Independence Day" },
        { "1996", "Crash" },
        { "1997", "Boogie Nights" },
        { "1997", "Taste of Cherry" },
        { "1997", "Titanic" },
        { "1997", "L.A. Confidential" },
        { "1997", "Mother and Son" },
        { "1998", "The Big Lebowski" },
        { "1998", "Beau travail" },
        { "1998", "The Thin Red Line" },
        { "1998", "Rushmore" },
        { "1998", "Saving Private Ryan" },
        { "1999", "The Matrix" },
        { "1999", "All About My Mother" },
        { "1999", "Fight Club" },
        { "1999", "Magnolia" },
        { "1999", "Eyes Wide Shut" },
        { "2000", "In the Mood for Love" },
        { "2000", "Platform" },
        { "2000", "Memento" },
        { "2001", "Mulholland Drive" },
        { "2001", "The Royal Tenenbaums" },
        { "2001", "The Lord of the Rings: The Fellowship of the Ring" },
        { "2001", "A Beautiful Mind" },
        { "2001", "Spirited Away" },
        { "2001", "A.I. Artificial Intelligence" },
        { "2002", "City of God" },
        { "2002", "Talk to Her" },
        { "2002", "Punch-Drunk Love" },
        { "2002", "The Lord of the Rings: The Two Towers" },
        { "2002", "Spider-Man" },
        { "2003", "Oldboy" },
        { "2003", "The Lord of the Rings: The Return of the King" },
        { "2003", "Pirates of the Caribbean: The Curse of the Black Pearl" },
        { "2003", "Finding Nemo" },
        { "2003", "Lost in Translation" },
        { "2003", "Elephant" },
        { "2004", "Eternal Sunshine of the Spotless Mind" },
        { "2004", "Million Dollar Baby" },
        { "2004", "Tropical Malady" },
        { "2004", "The Passion of the Christ" },
        { "2004", "Downfall" },
        { "2005", "The New World" },
        { "2005", "The Death of Mr. Lazarescu" },
        { "2005", "A History of Violence" },
        { "2005", "Walk the Line" },
        { "2005", "Star Wars: Episode III : Revenge of the Sith" },
        { "2006", "Pan's Labyrinth" },
        { "2006", "The Departed" },
        { "2006", "The Lives of Others" },
        { "2006", "The Prestige" },
        { "2006", "Casino Royale" },
        { "2007", "300" },
        { "2007", "There Will Be Blood" },
        { "2007", "Into the Wild" },
        { "2007", "No Country for Old Men" },
        { "2007", "The Bourne Ultimatum" },
        { "2008", "Indiana Jones and the Kingdom of the Crystal Skull" },
        { "2008", "The Dark Knight" },
        { "2008", "WALL-E" },
        { "2008", "Gran Torino" },
        { "2008", "Slumdog Millionaire" },
        { "2008", "The Wrestler" },
        { "2009", "Inglourious Basterds" },
        { "2009", "Up" },
        { "2009", "The Secret in Their Eyes" },
        { "2009", "Mary and Max" },
        { "2009", "District 9" },
        { "2009", "Avatar" },
        { "2010", "Toy Story 3" },
        { "2010", "Inception" },
        { "2010", "Winter's Bone" },
        { "2010", "Black Swan" },
        { "2010", "The Social Network" },
        { "2010", "The King's Speech" },
        { "2010", "True Grit" }

    };

        /// <summary>
        /// Builds the package that fires when the given sprite (the correct one) is selected while
        /// the game is in play. It then moves the pending game mode to round success and tints that
        /// sprite with the correct colour. Both conditions must hold for the actions to run.
        /// </summary>
        private Core.ConditionPackage createSelectedCorrectSpriteConditionPackage(Core.SpriteTypeWrapper sprite)
        {            
            Core.ConditionPackage cp = new Core.ConditionPackage("sprite selected success");
            cp.conditionsContainer.conditions.Add(new Core.TypeWrapperEqual("in play?", gameMode, new Core.GameModeWrapper(Core.GAME_MODE.GM_IN_PLAY)));
            // Tests the SS_SELECTED bit of the sprite's state against a bit array of SS_MAX bits
            // with only SS_SELECTED set.
            cp.conditionsContainer.conditions.Add(new Core.TypeWrapperOr("selected?", sprite.spriteState, Core.Helper.NewBitArrayWrapper((int)Core.SPRITE_STATE.SS_MAX, (int)Core.SPRITE_STATE.SS_SELECTED)));                        
            cp.actionsContainer.actions.Add(new Core.ActionAssignmentEquals(gameModeNew, new Core.GameModeWrapper(Core.GAME_MODE.GM_ROUND_SUCCESS)));
            cp.actionsContainer.actions.Add(new Core.ActionAssignmentEquals(sprite.colorTarget, new Core.ColorWrapper(ScreenManager.ColorCorrect)));            

            return cp;
        }

        /// <summary>
        /// Same trigger as the success package, but for a wrong sprite. It sets the pending mode to
        /// round failed, tints the chosen sprite with the incorrect colour and also tints the
        /// correct sprite. That way the player sees the right answer.
        /// </summary>
        private Core.ConditionPackage createSelectedIncorrectSpriteConditionPackage(Core.SpriteTypeWrapper sprite)
        {
            Core.ConditionPackage cp = new Core.ConditionPackage("sprite selected failure");
            cp.conditionsContainer.conditions.Add(new Core.TypeWrapperEqual("in play?", gameMode, new Core.GameModeWrapper(Core.GAME_MODE.GM_IN_PLAY)));
            cp.conditionsContainer.conditions.Add(new Core.TypeWrapperOr("selected?", sprite.spriteState, Core.Helper.NewBitArrayWrapper((int)Core.SPRITE_STATE.SS_MAX, (int)Core.SPRITE_STATE.SS_SELECTED)));
            cp.actionsContainer.actions.Add(new Core.ActionAssignmentEquals(gameModeNew, new Core.GameModeWrapper(Core.GAME_MODE.GM_ROUND_FAILED)));
            cp.actionsContainer.actions.Add(new Core.ActionAssignmentEquals(sprite.colorTarget, new Core.ColorWrapper(ScreenManager.ColorIncorrect)));
            // Reads spriteChoiceCorrect when the package is built. generateWordChoices therefore
            // must set the correct sprite before it creates any failure package, which its loop
            // does by handling the correct year first.
            cp.actionsContainer.actions.Add(new Core.ActionAssignmentEquals(spriteChoiceCorrect.colorTarget, new Core.ColorWrapper(ScreenManager.ColorCorrect)));     
            return cp;
        }



        /// <summary>
        /// Sets up the screen once. It blanks the help string, measures the prompt, and creates the
        /// answer sprites and their controller button indicators. It then starts the first round,
        /// which needs the sprites to exist already.
        /// </summary>
        public override void LoadContent()
        {
            base.LoadContent();

            // Clear the help string

            helpString.assignment_equals(new Core.StringWrapper(""));            
            questionString =  "When was this film released?";            
            // Measured with SmallFont because Draw renders the prompt with the same font.
            questionStringSize = ScreenManager.SmallFont.MeasureString(questionString);
        
            // One texture is shared by every answer sprite, and its width and height give each
            // sprite's size.
            Microsoft.Xna.Framework.Graphics.Texture2D textureDefault = ScreenManager.TextureManager.Get("choiceLong");
            

            for (int i = 0; i < choicesPerWord; i++)
            {
                // x is a quarter of the screen width times (i + 1), giving 25%, 50% and 75% for i
                // = 0, 1, 2. The middle button (i = 1) sits lower, at 80% of the height, while the
                // outer two sit at 65%.
                Microsoft.Xna.Framework.Vector2 position = new Microsoft.Xna.Framework.Vector2(Core.ScreenHelper.screenWidth * 0.25f + Core.ScreenHelper.screenWidth * 0.25f * i, 1 != i ? Core.ScreenHelper.screenHeight * 0.65f : Core.ScreenHelper.screenHeight * 0.80f);

                // Each answer starts selectable and visible, with semi-transparent white as both
                // its start and target colour. Its text is drawn in black with the small font.
                Core.SpriteCreation spriteCreation = new Core.SpriteCreation(position, Core.Helper.NewSpriteStateSelectableAndVisible(), ScreenManager.TextureManager, ScreenManager.SmallFont, Microsoft.Xna.Framework.Color.Black,
                    Core.SpriteCreation.DEFAULT_ALPHA_START, Core.SpriteCreation.DEFAULT_ALPHA_TARGET, Core.SpriteCreation.DEFAULT_ALPHA_TIME,
                    Core.SpriteCreation.DEFAULT_SCALE_START, Core.SpriteCreation.DEFAULT_SCALE_TARGET, 1000,
                    ScreenManager.ColorWhiteSemiTransparent, ScreenManager.ColorWhiteSemiTransparent, Core.SpriteCreation.DEFAULT_COLOR_TIME);

                

                // The placeholder text is replaced with a year in generateWordChoices before the
                // sprite is first used in a round.
                Core.SpriteTypeWrapper sprite = new Core.SpriteTypeWrapper(spriteCreation, new Core.StringWrapper("<undefined>"), textureDefault, 1.0f, textureDefault.Width, textureDefault.Height);
                

                // Gives the field the first sprite until generateWordChoices clears it and picks
                // the real correct sprite for the round.
                if (null == spriteChoiceCorrect)
                {
                    spriteChoiceCorrect = sprite;
                }

                spriteChoices.Add(sprite);

                // Registers the condition that links button slot i to this sprite, so the index
                // here must match the sprite's position in spriteChoices.
                ScreenManager.ConditionManager.Add(createXboxControllerSpriteCondition(i, sprite));

                // Create button input indicators

                Core.SpriteCreation buttonIndicatorCreation = new Core.SpriteCreation(new Microsoft.Xna.Framework.Vector2(position.X - Core.ScreenHelper.screenWidth * 0.195f, position.Y), Core.Helper.NewSpriteStateVisible(), ScreenManager.TextureManager, 
                ScreenManager.SmallFont, Microsoft.Xna.Framework.Color.White);

                Core.SpriteXBoxControl controlIndicator = new Core.SpriteXBoxControl(buttonIndicatorCreation, XboxControlFromIterator(i));

                // Add the indicators and choices

                ScreenManager.SpriteManager.Add(controlIndicator);
                // The indicator is added before the answer sprite.
                ScreenManager.SpriteManager.Add(sprite);
            }

            // Must come after the loop, because generateWordChoices indexes spriteChoices by slot.
            OnStartRound();
            
        }


        /// <summary>
        /// Adds nothing beyond the base unload.
        /// </summary>
        public override void UnloadContent()
        {
            base.UnloadContent();
        }


        /// <summary>
        /// Picks a film row and makes one correct year plus distinct random wrong years. It writes
        /// them into the answer sprites starting at a random slot and wrapping around. It registers
        /// the scoring conditions for each sprite and measures the title for drawing. The used-row
        /// list and the previous answer are shared with the base class and persist across rounds.
        /// </summary>
        private void generateWordChoices()
        {           

            // Unique words 

            // Start over if we've hit our limit for number of words to prevent recycling
            if (wordIndicesSelected.Count >= wordChoicesFilm.GetLength(0) / 2)
            {
                wordIndicesSelected.Clear();
            }

            // A row is rejected if it was last round's answer, was already used since the last
            // clear, or has a title of MAX_STR_LEN_QUESTION characters or more. Only if every row
            // is rejected does this loop never end.
            do
            {
                // Pick a word which hasn't been used and isn't too long, if the word is the same as the last round index then regenerate - avoids choosing the same word back to back
                wordCorrectIndex = this.ScreenManager.Rand.Next(wordChoicesFilm.GetLength(0));
            }
            while (wordCorrectIndex == previousRoundAnswerIndex || wordIndicesSelected.Contains(wordCorrectIndex) || wordChoicesFilm[wordCorrectIndex, 1].Length >= MAX_STR_LEN_QUESTION);

            // Recording the row here makes the next round reject it even right after the used list
            // is cleared.
            previousRoundAnswerIndex = wordCorrectIndex;
            wordIndicesSelected.Add(wordCorrectIndex);


            wordCorrect.assignment_equals(new Core.StringWrapper(wordChoicesFilm[wordCorrectIndex, 0]));    // The year was stored in the first instance of the 2 dimensional array as a string
            
            List<int> indices = new List<int>();

            // Add the correct index
            indices.Add( Convert.ToInt32( wordChoicesFilm[ wordCorrectIndex, 0 ] ) );

            int actualYear = Convert.ToInt32(wordCorrect.value_as_string());

            int yearRnd;
            
            // Read once into a local so the loop below can narrow it without changing the option.
            DIFFICULTY currentDifficulty = OptionsMenuScreen.currentDifficulty; // Sets how far the wrong years may lie from the actual one

            // Draws years until three distinct ones are held. Candidates that are duplicates,
            // including a repeat of the correct year, are skipped.
            do
            {                
                yearRnd = -1;

                switch (currentDifficulty)
                {
                    case DIFFICULTY.D_EASY:
                        // Rand.Next(50) gives 0 to 49, so the result is 25 below to 24 above. For
                        // a 1960 film that is 1935 to 1984.
                        yearRnd = actualYear - 25 + this.ScreenManager.Rand.Next(50);
                        break;
                    case DIFFICULTY.D_MEDIUM:
                        // Range is 10 below to 9 above the actual year.
                        yearRnd = actualYear - 10 + this.ScreenManager.Rand.Next(20);
                        break;
                    default:
                        // Hard, and any other difficulty, uses 5 below to 4 above. For a 2010 film
                        // that is 2005 to 2014, where draws above currentYear simply repeat.
                        yearRnd = actualYear - 5 + this.ScreenManager.Rand.Next(10);
                        break;
                }

                if (yearRnd <= this.currentYear)
                {
                    if (!indices.Contains(yearRnd))
                    {
                        indices.Add(yearRnd);
                    }
                }
                else
                {
                    // Too late a year, narrow the spread
                    currentDifficulty = DIFFICULTY.D_HARD;
                }
            }
            while (indices.Count < choicesPerWord);
  
            // Slot in spriteChoices that receives indices[0], the correct year.
            int rndIndex = this.ScreenManager.Rand.Next(choicesPerWord);   // Random slot for the correct choice

            // Cleared so the loop can use null to spot its first pass, which handles the correct
            // year.
            spriteChoiceCorrect = null;

            for (int i = 0; i < indices.Count; ++i)
            {                                
                // Slots are filled from rndIndex onward with wrap-around. With rndIndex = 2, the
                // correct year goes to slot 2, then the wrong years go to slots 0 and 1.
                Core.SpriteTypeWrapper spriteChoice = spriteChoices[rndIndex];

                spriteChoice.value().assignment_equals(new Core.StringWrapper(indices[i].ToString()));
                

                // Resets the state each round so a sprite selected last round can be chosen again.
                Core.Helper.SetSpriteStateSelectableAndVisible(spriteChoice.spriteState);

                // Both current and target colours are reset, so the previous round's correct or
                // incorrect tint does not fade out but disappears at once.
                spriteChoice.colorTarget.value = ScreenManager.ColorWhiteSemiTransparent;
                spriteChoice.color.value = ScreenManager.ColorWhiteSemiTransparent;
                
                // The first choice is the correct one
                if (null == spriteChoiceCorrect)
                {
                    // Only the first pass enters here, because indices[0] is the correct year.
                    spriteChoiceCorrect = spriteChoice;

                    // The round-score-zero package is tied to the correct sprite together with the
                    // success package.
                    ScreenManager.ConditionManager.Add(createRoundScoreZeroConditionPackage(spriteChoice));
                    ScreenManager.ConditionManager.Add(createSelectedCorrectSpriteConditionPackage(spriteChoice));                    
                }
                else 
                {
                    // Every other sprite gets a failure package that also points back at the
                    // correct sprite set above.
                    ScreenManager.ConditionManager.Add(createSelectedIncorrectSpriteConditionPackage(spriteChoice));                    
                }

                // Wrap around the choices
                ++rndIndex;

                // Wraps back to slot 0 after the last slot, so each slot is used exactly once.
                if (rndIndex == indices.Count)
                {
                    rndIndex = 0;
                }

            }

            // Find text sizes

            questionStringFilm = wordChoicesFilm[wordCorrectIndex, 1];
            // Measured with BigFont because Draw renders the title in that font.
            questionStringFilmSize = ScreenManager.BigFont.MeasureString(questionStringFilm);            
        }

        

        /// <summary>
        /// Adds nothing beyond the base update.
        /// </summary>
        public override void Update(Core.GameModelTime gameModelTime,
            bool otherScreenHasFocus, bool coveredByOtherScreen)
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

        /// <summary>
        /// Draws the prompt and the film title centred horizontally at 35% and 45% of the screen
        /// height. This happens after the base screen draws, so the text lands on top.
        /// </summary>
        public override void Draw(Core.GameModelTime gameModelTime)
        {
            base.Draw(gameModelTime);

            Microsoft.Xna.Framework.Graphics.SpriteBatch spriteBatch = this.ScreenManager.SpriteBatch;

            spriteBatch.Begin();
                                    
            // Nothing is drawn before the first round has set a title.
            if ("" != questionStringFilm)
            {
                // The origin is half the measured size, so the position given is the centre of the
                // text, not its top-left corner.
                spriteBatch.DrawString(this.ScreenManager.SmallFont, questionString, new Microsoft.Xna.Framework.Vector2(Core.ScreenHelper.screenWidth * 0.5f, Core.ScreenHelper.screenHeight * 0.35f), Microsoft.Xna.Framework.Color.Black, 0.0f, new Microsoft.Xna.Framework.Vector2(questionStringSize.X * 0.5f, questionStringSize.Y * 0.5f), ScreenManager.textScale, Microsoft.Xna.Framework.Graphics.SpriteEffects.None, 0.0f);
                spriteBatch.DrawString(this.ScreenManager.BigFont, questionStringFilm, new Microsoft.Xna.Framework.Vector2(Core.ScreenHelper.screenWidth * 0.5f, Core.ScreenHelper.screenHeight * 0.45f), Microsoft.Xna.Framework.Color.Black, 0.0f, new Microsoft.Xna.Framework.Vector2(questionStringFilmSize.X * 0.5f, questionStringFilmSize.Y * 0.5f), ScreenManager.textScale, Microsoft.Xna.Framework.Graphics.SpriteEffects.None, 0.0f);
            }

            spriteBatch.End();                        
        }


        /// <summary>
        /// Starts the next round only while rounds remain. When the count reaches zero, neither the
        /// base start nor a new question happens.
        /// </summary>
        protected override void OnStartRound()
        {
            if (0 == roundsLeftToPlay.value) return;

            base.OnStartRound();
        
            generateWordChoices();
        }

        // Return help string 
        public override string HelpMessage()
        {
            // The line break splits the help text over two lines.
            return "Name the year the film\nwas released";
        }

        public override string ToString()
        {
            return "General Knowledge: Films";
        }

        public override SUBGAME_TYPE SubGameType()
        {
            return SUBGAME_TYPE.ST_GENERAL_KNOWLEDGE_FILMS;
        }

        /// <summary>
        /// A lower difficulty gives a higher starting score: 20000 on easy, 10000 on medium, and
        /// 5000 on hard or any other value.
        /// </summary>
        public override int StartingScore()
        {
            switch (OptionsMenuScreen.currentDifficulty)
            {
                case DIFFICULTY.D_EASY: return 20000;
                case DIFFICULTY.D_MEDIUM: return 10000;
                default: return 5000;
            }
        }
        
    }
}
