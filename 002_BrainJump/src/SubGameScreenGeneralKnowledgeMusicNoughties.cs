/*
 * Runs a multiple-choice music round: one year is drawn, a song title from that year is shown, and
 * three buttons offer its artist plus two other artists from the same year. The constructor puts
 * the year tables into songsByYear, whose list index plus startYear is the year named in the
 * question. LoadContent creates the three buttons with their control icons once, then calls
 * OnStartRound, which calls generateWordChoices to fill the buttons and register condition
 * packages that stage a success or failure game mode and tint buttons when one is selected. Draw
 * prints the question and the title, and the buttons must exist before any round starts.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Core;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace BrainJump
{
    /// <summary>
    /// A SubGameScreen subclass that declares none of gameMode, gameModeNew, roundsLeftToPlay,
    /// acceptDPad, helpString or previousRoundAnswerIndex; it reads and writes these inherited
    /// members, and it also calls inherited helpers that build the controller and round-score
    /// condition packages. The three button sprites are made once in LoadContent and reused every
    /// round, while the answer, the button text, the question strings and the condition packages
    /// are built again by generateWordChoices each time a round starts.
    /// </summary>
    class SubGameScreenGeneralKnowledgeMusicNoughties : SubGameScreen
    {
        #region Song Data
        /// <summary>
        /// Row layout shared by every table: column 0 is the artist, which is the text put on a
        /// button, and column 1 is the title, which is drawn as the question. This table is added
        /// first in the constructor, so it is index 0 and is asked as 2000. Several artists have
        /// more than one row, such as the three Christina Aguilera rows; once one of them is on a
        /// button, the exact-match check on the words list keeps the others off. Trailing spaces,
        /// as in "Janet ", are kept and take part in that comparison and in the text shown.
        /// </summary>
        private string[,] songChoicesYear1 = { { "Aaliyah", "Try Again" },
                                               { "Christina Aguilera", "I Turn To You" },
                                               { "Christina Aguilera", "Come On Over Baby" },
                                               { "Christina Aguilera", "What A Girl Wants" },
                                               { "Alice DJ", "Better Off Alone" },
                                               { "Amber", "Sexual (Li La Di)" },
                                               { "Marc Anthony", "You Sang To Me" },
                                               { "Backstreet Boys", "The One" },
                                               { "Backstreet Boys", "Shape Of My Heart" },
                                               { "Backstreet Boys", "Show Me The Meaning Of Being Lonely" },
                                               { "Erykah Badu", "Bag Lady" },
                                               { "Baha Men", "Who Let The Dogs Out" },
                                               { "Barenaked Ladies", "Pinch Me" },
                                               { "BBMak", "Back Here" },
                                               { "Lou Bega", "Tricky Tricky" },
                                               { "Blaque", "Bring It All To Me" },
                                               { "Blink 182", "All The Small Things" },
                                               { "Bloodhound Gang", "The Bad Touch" },
                                               { "Bon Jovi", "It's My Life" },
                                               { "Toni Braxton", "He Wasn't Man Enough" },
                                               { "Mariah Carey Feat. 98 degrees and Joe", "Thank God I Found You" },
                                               { "Counting Crows", "Hanginaround" },
                                               { "Creed", "With Arms Wide Open" },
                                               { "Creed", "Higher" },
                                               { "Destiny's Child", "Independent Women" },
                                               { "Destiny's Child", "Say My Name" },
                                               { "Destiny's Child", "Jumpin' Jumpin'" },
                                               { "DMX", "Party Up! (Up In Here)" },
                                               { "Dream", "He Loves You Not" },
                                               { "Eiffel 65", "Blue (Da Ba Dee)" },
                                               { "Eminem", "The Real Slim Shady" },
                                               { "Evan & Jaron", "Crazy For This Girl" },
                                               { "Everclear", "Wonderful" },
                                               { "Lara Fabian", "I Will Love Again" },
                                               { "Filter", "Take A Picture" },
                                               { "Foo Fighters", "Learn To Fly" },
                                               { "Goo Goo Dolls", "Broadway" },
                                               { "Macy Gray", "I Try" },
                                               { "Faith Hill", "Breathe" },
                                               { "Faith Hill", "The Way You Love Me" },
                                               { "Enrique Iglesias", "Rhythm Divine" },
                                               { "Enrique Iglesias", "Be With You" },
                                               { "Janet ", "Doesn't Really Matter" },
                                               { "Joe", "I Wanna Know" },
                                               { "Montell Jordan", "Get It On Tonite" },
                                               { "Kandi", "Don't Think I'm Not" },
                                               { "Kenny G", "Auld Lang Syne" },
                                               { "Kid Rock", "Only God Knows Why" },
                                               { "Lonestar", "Amazed" },
                                               { "Jennifer Lopez Feat. Big Pun & Fat Joe", "Feelin' So Good" },
                                               { "Madonna", "American Pie" },
                                               { "Madonna", "Music" },
                                               { "Ricky Martin", "Shake Your Bon Bon" },
                                               { "Ricky Martin", "She Bangs" },
                                               { "matchbox twenty", "If You're Gone" },
                                               { "matchbox twenty", "Bent" },
                                               { "Mandy Moore", "I Wanna Be With You" },
                                               { "Debelah Morgan", "Dance With Me" },
                                               { "Samantha Mumba", "Gotta Tell You" },
                                               { "Mya", "Case of The Ex (Whatcha Gonna Do)" },
                                               { "'N Sync", "This I Promise You" },
                                               { "'N Sync", "It's Gonna Be Me" },
                                               { "'N Sync", "Bye Bye Bye" },
                                               { "Nelly", "(Hot S**t) Country Grammar" },
                                               { "Next", "Wifey" },
                                               { "Nine Days", "Absolutely (Story Of A Girl)" },
                                               { "98 degrees", "Give Me Just One Night (Una Noche)" },
                                               { "OutKast", "Ms. Jackson" },
                                               { "Pink", "Most Girls" },
                                               { "Pink", "There You Go" },
                                               { "Red Hot Chili Peppers", "Otherside" },
                                               { "Ruff Endz", "No More" },
                                               { "Santana Featuring Product G&B", "Maria Maria" },
                                               { "Savage Garden", "Crash And Burn" },
                                               { "Shaggy", "Dance & Shout" },
                                               { "Shaggy Featuring Ricardo 'RikRok' Ducent", "It Wasn't Me" },
                                               { "Jessica Simpson", "I Think I'm In Love With You" },
                                               { "Jessica Simpson Feat. Nick Lachey ", "Where You Are" },
                                               { "Sisqo", "Thong Song" },
                                               { "Sisqo", "Incomplete" },
                                               { "Sister Hazel", "Change Your Mind" },
                                               { "Smash Mouth", "Then The Morning Comes" },
                                               { "Sonique", "It Feels So Good" },
                                               { "soulDecision", "Faded" },
                                               { "Britney Spears", "From The Bottom Of My Heart" },
                                               { "Britney Spears", "Lucky" },
                                               { "Britney Spears", "Oops! I Did It Again" },
                                               { "Sting Featuring Cheb Mami", "Desert Rose" },
                                               { "Sugar Ray", "Falls Apart" },
                                               { "Third Eye Blind", "Deep Inside Of You" },
                                               { "Third Eye Blind", "Never Let You Go" },
                                               { "3 Doors Down", "Kryptonite" },
                                               { "TLC", "Dear Lie" },
                                               { "Vertical Horizon", "You're A God" },
                                               { "Vertical Horizon", "Everything You Want" },
                                               { "Westlife", "Swear It Again" }
                                             };

        /// <summary>
        /// Added second, so it is index 1 and is asked as 2001. Artists such as Destiny's Child and
        /// Janet fill several rows each, so the distractor loop may throw away several draws before
        /// it has two new names; each rejected draw just leads to another random row. The Aaron
        /// Tippin row has a trailing space on the artist and a leading space on the title; the
        /// title test ignores only case, not spacing, so that space is part of the comparison and
        /// of the drawn question.
        /// </summary>
        private string[,] songChoicesYear2 = { { "3 Doors Down", "Kryptonite" },
                                               { "Aaliyah", "Rock The Boat" },
                                               { "Aerosmith", "Jaded" },
                                               { "Christina Aguilera", "Genie In A Bottle" },
                                               { "B2K", "Uh Huh" },
                                               { "Mary J. Blige", "Family Affair" },
                                               { "Blu Cantrell", "Hit 'Em Up Style (Oops!)" },
                                               { "Mariah Carey", "Never Too Far" },
                                               { "Mariah Carey Feat. Cameo", "Loverboy" },
                                               { "Case", "Missing You" },
                                               { "City High", "What Would You Do?" },
                                               { "Corey", "Hush Little Lady" },
                                               { "Crazy Town", "Butterfly" },
                                               { "Creed", "With Arms Wide Open" },
                                               { "Creed", "My Sacrifice" },
                                               { "Craig David", "Fill Me In" },
                                               { "Destiny's Child", "Independent Women Part I" },
                                               { "Destiny's Child", "Survivor" },
                                               { "Destiny's Child", "Bootylicious" },
                                               { "Destiny's Child", "Emotion" },
                                               { "Dido", "Thank You" },
                                               { "Dream", "He Loves U Not" },
                                               { "Missy 'Misdemeanor' Elliott", "Get Ur Freak On" },
                                               { "Enya", "Only Time" },
                                               { "Eve Feat. Gwen Stefani", "Let Me Blow Ya Mind" },
                                               { "Nelly Furtado", "I'm Like A Bird" },
                                               { "Nelly Furtado", "Turn Off The Light" },
                                               { "Ginuwine", "Differences" },
                                               { "Lee Greenwood", "God Bless The USA" },
                                               { "Faith Hill", "The Way You Love Me" },
                                               { "Whitney Houston", "The Star Spangled Banner" },
                                               { "Enrique Iglesias", "Hero" },
                                               { "Incubus", "Drive" },
                                               { "Michael Jackson", "You Rock My World" },
                                               { "Jagged Edge", "Promise" },
                                               { "Jagged Edge With Nelly", "Where The Party At" },
                                               { "Janet", "All For You" },
                                               { "Janet", "Someone To Call My Lover" },
                                               { "Ja Rule Feat. Lil' Mo & Vita", "Put It On Me" },
                                               { "Ja Rule Feat. Case", "Livin' It Up" },
                                               { "Ja Rule Feat. Ashanti", "Always On Time" },
                                               { "Joe Feat. Mystikal", "Stutter" },
                                               { "Jonelle/Method", "Round & Round" },
                                               { "Alicia Keys", "Fallin'" },
                                               { "Alicia Keys", "A Woman's Worth" },
                                               { "Lenny Kravitz", "Again" },
                                               { "Lifehouse", "Hanging By A Moment" },
                                               { "Lil' J", "It's The Weekend" },
                                               { "Lil' Mo Feat. Fabolous", "Superwoman Part II" },
                                               { "Lil' Romeo", "My Baby" },
                                               { "Jennifer Lopez", "Love Don't Cost A Thing" },
                                               { "Jennifer Lopez Feat. Ja Rule", "I'm Real" },
                                               { "Madonna", "Don't Tell Me" },
                                               { "matchbox twenty", "If You're Gone" },
                                               { "Christin Millian", "AM to PM" },
                                               { "Moby Feat. Gwen Stefani", "South Side" },
                                               { "Mya", "Case Of The Ex (Whatcha Gonna Do)" },
                                               { "Natural", "Put Your Arms Around Me" },
                                               { "Nelly Feat. City Spud", "Ride Wit Me" },
                                               { "Nickelback", "How You Remind Me" },
                                               { "N'Sync", "Gone" },
                                               { "OutKast", "Ms. Jackson" },
                                               { "Pink", "Get The Party Started" },
                                               { "Elvis Presley", "America The Beautiful" },
                                               { "LeAnn Rimes", "Can't FIght The Moonlight" },
                                               { "Danie Rodriguez", "God Bless America" },
                                               { "Shaggy Feat. Ricardo 'RikRok' Ducent", "It Wasn't Me" },
                                               { "Shaggy Feat. Rayvon", "Angel" },
                                               { "Shakira", "Whenever Wherever" },
                                               { "Staind", "It's Been Awhile" },
                                               { "Strik 9ine", "Dansin Wit Wolvez" },
                                               { "Sugar Ray", "When It's Over" },
                                               { "Aaron Tippin ", " Where The Stars And Stripes And The Eagle Fly" },
                                               { "Toya", "I Do!!" },
                                               { "Train", "Drops Of Jupiter (Tell Me)" },
                                               { "Uncle Kracker", "Follow Me" },
                                               { "Usher", "You Remind Me" },
                                               { "Usher", "You Got It Bad" },
                                               { "Lee Ann Womack", "I Hope You Dance" }
                                             };

        /// <summary>
        /// Index 2, asked as 2002. The Puddle Of Mudd "Blurry" row appears twice; when one copy is
        /// the answer, the other copy is kept off the buttons twice over, once because its title
        /// equals the correct title and once because its artist text is already in the words list.
        /// Rows with long featuring credits are dropped from both answer and distractor duty
        /// whenever the artist is not shorter than MAX_STR_LEN_WORD_CHOICE.
        /// </summary>
        private string[,] songChoicesYear3 = { { "Aaliyah", "I Care 4 U" },
                                               { "Aaliyah", "Miss You" },
                                               { "Christina Aguilera", "Beautiful" },
                                               { "Ashanti", "Foolish" },
                                               { "Ashanti", "Happy" },
                                               { "Ashanti", "Baby" },
                                               { "Erykah Badu Featuring Common", "Love Of My Life (An Ode To Hip Hop)" },
                                               { "Daniel Bedingfield", "Gotta Get Thru This" },
                                               { "Big Tymers", "Still Fly" },
                                               { "Mary J. Blige", "No More Drama" },
                                               { "Puddle Of Mudd", "Blurry" },
                                               { "Michelle Branch", "All You Wanted" },
                                               { "Brandy", "What About Us" },
                                               { "Brandy", "Full Moon" },
                                               { "Busta Rhymes Featuring P. Diddy & Pharrell", "Pass The Courvoisier Part II" },
                                               { "The Calling ", "Wherever You Will Go" },
                                               { "Cam'ron Featuring Juelz Santana", "Oh Boy" },
                                               { "Vanessa Carlton", "A Thousand Miles" },
                                               { "City High Featuring Eve", "Caramel" },
                                               { "Kelly Clarkson", "A Moment Like This" },
                                               { "Clipse", "When The Last Time" },
                                               { "Creed", "My Sacrifice" },
                                               { "Creed", "One Last Breath" },
                                               { "Sheryl Crow", "Soak Up The Sun" },
                                               { "Craig David", "7 Days" },
                                               { "Default", "Wasting My Time" },
                                               { "P. Diddy Featuring Usher & Loon", "I Need A Girl (Part One)" },
                                               { "Dirty Vegas", "Days Go By" },
                                               { "The Dixie Chicks", "Long Time Gone" },
                                               { "The Dixie Chicks", "Landslide" },
                                               { "Eminem", "Without Me" },
                                               { "Eminem", "Cleaning Out My Closet" },
                                               { "Eminem", "Lose Yourself" },
                                               { "Faith Evans", "I Love You" },
                                               { "Eve Featuring Alicia Keys", "Gangsta Lovin'" },
                                               { "Fabolous Featuring P. Diddy & Jagged Edge", "Trade It All" },
                                               { "Fat Joe Featuring R. Kelly", "We Thuggin'" },
                                               { "Fat Joe Featuring Ashanti", "What's Luv?" },
                                               { "Five For Fighting", "Superman (It's Not Easy)" },
                                               { "Goo Goo Dolls", "Here Is Gone" },
                                               { "Enrique Iglesias", "Escape" },
                                               { "Michael Jackson", "Butterflies" },
                                               { "Jimmy Eat World", "The Middle" },
                                               { "Chad Kroeger Featuring Josey Scott", "Hero" },
                                               { "Avril Lavigne", "Complicated" },
                                               { "Avril Lavigne", "Sk8er Boi" },
                                               { "Avril Lavigne", "I'm With You" },
                                               { "Linkin Park", "In The End" },
                                               { "LL Cool J", "Luv U Better" },
                                               { "Jennifer Lopez Featuring Ja Rule", "Ain't It Funny" },
                                               { "Jennifer Lopez Featuring Nas", "I'm Gonna Be Alright" },
                                               { "Ludacris ", "Roll Out (My Business)" },
                                               { "Ludacris Featuring Mystikal & Infamous 2.0", " Move B***h" },
                                               { "Madonna", "Die Another Day" },
                                               { "Mario", "Just A Friend 2002" },
                                               { "Angie Martinez Featuring Lil' Mo & Sacario", "If I Could Go!" },
                                               { "John Mayer", "No Such Thing" },
                                               { "Kylie Minogue", "Can't Get You Out Of My Head" },
                                               { "Musiq", "halfcrazy" },
                                               { "Musiq", "Dontchange" },
                                               { "'N Sync Featuring Nelly", "Girlfriend" },
                                               { "Nelly", "Hot In Herre" },
                                               { "Nelly Featuring Kelly Rowland", "Dilemma" },
                                               { "Nickelback", "How You Remind Me" },
                                               { "Nivea Featuring Brian & Brandon Casey", "Don't Mess With My Man" },
                                               { "No Doubt Featuring Bounty Killer", "Hey Baby" },
                                               { "No Doubt", "Hella Good" },
                                               { "No Doubt Featuring Lady Saw", "Underneath It All" },
                                               { "N.O.R.E.", "Nothin'" },
                                               { "OutKast Featuring Killer Mike", "The Whole World" },
                                               { "Sean Paul", "Gimme The Light" },
                                               { "Pink", "Don't Let Me Get Me" },
                                               { "Pink", "Just Like A Pill" },
                                               { "Puddle Of Mudd", "Blurry" },
                                               { "Puddle Of Mudd", "She Hates Me" },
                                               { "LeAnn Rimes", "Can't Fight The Moonlight" },
                                               { "Santana Featuring Michelle Branch", "The Game Of Love" },
                                               { "Shakira", "Underneath Your Clothes" },
                                               { "Justin Timberlake", "Like I Love You" },
                                               { "Truth Hurts Featuring Rakim", "Addictive" },
                                               { "Tweet", "Oops (Oh My)" },
                                               { "2Pac", "Thugz Mansion" },
                                               { "Usher", "U Don't Have To Call" }
                                             };

        /// <summary>
        /// Index 3, asked as 2003. Titles such as " Get Low" and " All I Have" start with a space;
        /// if one is chosen, MeasureString includes that space in questionStringSinger's size, so
        /// the centring in Draw still uses the full string. "2Pac" and "Tupac Featuring The
        /// Notorious B.I.G." are different strings to the artist check, so both can share a round
        /// as separate buttons.
        /// </summary>
        private string[,] songChoicesYear4 = { { "Christina Aguilera", "Fighter" },
                                               { "Christina Aguilera Featuring Lil' Kim", "Can't Hold Us Down" },
                                               { "Clay Aiken", "This Is The Night" },
                                               { "Ashanti", "Rock Wit U (Awww Baby)" },
                                               { "Ashanti", "Rain On Me" },
                                               { "The Ataris", "The Boys Of Summer" },
                                               { "Avant", "Read Your Mind" },
                                               { "Baby Bash Featuring Frankie J", "Suga Suga" },
                                               { "Daniel Bedingfield", "If You're Not The One" },
                                               { "Beyonce Featuring Sean Paul", "Baby Boy" },
                                               { "Black Eyed Peas", "Where Is The Love?" },
                                               { "Michelle Branch", "Are You Happy Now?" },
                                               { "Bow Wow Featuring Baby", "Let's Get Down" },
                                               { "Chingy", "Right Thurr" },
                                               { "Chingy Featuring Ludacris & Snoop Dogg", "Holidae In" },
                                               { "Kelly Clarkson", "Miss Independent" },
                                               { "Eminem", "Superman" },
                                               { "Eminem", "Sing For The Moment" },
                                               { "Evanescence Featuring Paul McCoy", "Bring Me To Life" },
                                               { "Fabolous Featuring Mike Shorey & Lil' Mo", "Can't Let You Go" },
                                               { "Fabolous Featuring Tamia Or Ashanti", "Into You" },
                                               { "Field Mob", "Sick Of Being Lonely" },
                                               { "50 Cent", "In Da Club" },
                                               { "50 Cent", "Wanksta" },
                                               { "50 Cent Featuring Nate Dogg", "21 Questions" },
                                               { "50 Cent", "P.I.M.P." },
                                               { "Frankie J", "Don't Wanna Try" },
                                               { "Ginuwine Featuring Baby", "Hell Yeah" },
                                               { "Ginuwine", "In Those Jeans" },
                                               { "Good Charlotte", "Lifestyles Of The Rich And Famous" },
                                               { "Ja Rule Featuring Ashanti", "Mesmerize" },
                                               { "Jagged Edge", "Walked Outta Heaven" },
                                               { "Jewel", "Intuition" },
                                               { "Kelis", "Milkshake" },
                                               { "R. Kelly", "Ignition" },
                                               { "R. Kelly Featuring Big Tigger", "Snake" },
                                               { "R. Kelly", "Thoia Thoing" },
                                               { "R. Kelly", "Step In The Name Of Love" },
                                               { "Alicia Keys", "You Don't Know My Name" },
                                               { "Kid Rock Featuring Sheryl Crow", "Picture" },
                                               { "Murphy Lee Featuring Jermaine Dupri", "Wat Da Hook Gon Be" },
                                               { "Lil Jon & The East Side Boyz Featuring Ying Yang Twins", " Get Low" },
                                               { "Lil' Kim Featuring Mr. Cheeks", "The Jump Off" },
                                               { "Lil' Kim Featuring 50 Cent", "Magic Stick" },
                                               { "Jennifer Lopez Featuring LL Cool J ", " All I Have" },
                                               { "Maroon5", "Harder To Breathe" },
                                               { "matchbox twenty", "Unwell" },
                                               { "John Mayer", "Your Body Is A Wonderland" },
                                               { "Monica", "So Gone" },
                                               { "Jason Mraz", "The Remedy (I Won't Worry)" },
                                               { "Mya", "My Love Is Like...Wo" },
                                               { "Nas", "I Can" },
                                               { "Nickelback", "Someday" },
                                               { "No Doubt", "It's My Life" },
                                               { "OutKast", "Hey Ya!" },
                                               { "OutKast Featuring Sleepy Brown", "The Way You Move" },
                                               { "Sean Paul", "Get Busy" },
                                               { "Sean Paul", "Like Glue" },
                                               { "Pink", "Family Portrait" },
                                               { "Busta Rhymes & Mariah Carey Featuring The Flipmode Squad", "I Know What You Want" },
                                               { "Santana Featuring Alex Band Or Chad Kroeger", "Why Don't You & I" },
                                               { "Snoop Dogg Featuring Pharrell & Uncle Charlie Wilson", "Beautiful" },
                                               { "Ruben Studdard", "Flying Without Wings" },
                                               { "t.A.T.u.", "All The Things She Said" },
                                               { "3 Doors Down", "When I'm Gone" },
                                               { "3 Doors Down", "Here Without You" },
                                               { "Justin Timberlake", "Cry Me A River" },
                                               { "Justin Timberlake", "Rock Your Body" },
                                               { "Train", "Calling All Angels" },
                                               { "Trapt", "Headstrong" },
                                               { "Shania Twain", "Forever And For Always" },
                                               { "2Pac", "Thugz Mansion" },
                                               { "Tupac Featuring The Notorious B.I.G.", "Runnin (Dying To Live)" },
                                               { "Twista Featuring Kanye West & Jamie Foxx", "Slow Jamz" },
                                               { "Tyrese", "How You Gonna Act Like That" },
                                               { "Uncle Kracker Featuring Dobie Gray", "Drift Away" },
                                               { "Wayne Wonder", "No Letting Go" },
                                               { "Young BloodZ Featuring Lil Jon", "Damn!" }
                                             };

        /// <summary>
        /// Index 4, asked as 2004. The artist check compares whole strings, so "Usher", "Usher
        /// &amp; Alicia Keys" and "Usher Featuring Ludacris &amp; Lil Jon" all count as different
        /// names and can appear together; only the two rows whose artist is exactly "Usher" block
        /// each other. The title check is separate, so rows by different artists with different
        /// titles are never excluded on the artist's account.
        /// </summary>
        private string[,] songChoicesYear5 = { { "Clay Aiken", "Solitaire" },
                                               { "Akon Featuring Styles P.", "Locked Up" },
                                               { "Ashanti", "Only U" },
                                               { "Lloyd Banks", "On Fire" },
                                               { "Lloyd Banks Featuring Avant", "Karma" },
                                               { "Beyonce", "Naughty Girl" },
                                               { "Black Eyed Peas", "Let's Get It Started" },
                                               { "Ryan Cabrera", "On The Way Down" },
                                               { "Cassidy Featuring R. Kelly", "Hotel" },
                                               { "Chingy Featuring J. Weav", "One Call Away" },
                                               { "Chingy", "Balla Baby" },
                                               { "Ciara Featuring Petey Pablo", "Goodies" },
                                               { "Kelly Clarkson", "Breakaway" },
                                               { "Sheryl Crow", "The First Cut Is The Deepest" },
                                               { "Gavin DeGraw", "I Don't Want To Be" },
                                               { "Destiny's Child", "Lose My Breath" },
                                               { "Destiny's Child Featuring T.I. & Lil Wayne", "Soldier" },
                                               { "Dido", "White Flag" },
                                               { "D12", "My Band" },
                                               { "Eminem", "Just Lose It" },
                                               { "Evanescence", "My Immortal" },
                                               { "Fabolous", "Breathe" },
                                               { "Fantasia", "I Believe" },
                                               { "50 Cent", "Disco Inferno" },
                                               { "Finger Eleven", "One Thing " },
                                               { "The Game Featuring 50 Cent", "How We Do" },
                                               { "Green Day", "Boulevard Of Broken Dreams" },
                                               { "Anthony Hamilton", "Charlene" },
                                               { "Hoobastank", "The Reason" },
                                               { "Ja Rule Featuring R. Kelly & Ashanti", "Wonderful" },
                                               { "Alan Jackson", "Remember When" },
                                               { "Jadakiss Featuring Anthony Hamilton", "Why?" },
                                               { "Jadakiss Featuring Mariah Carey", "U Make Me Wanna" },
                                               { "JoJo", "Leave (Get Out)" },
                                               { "JoJo Featuring Bow Wow", "Baby It's You" },
                                               { "Juvenile Featuring Soulja Slim", "Slow Motion" },
                                               { "R. Kelly", "Happy People" },
                                               { "Alicia Keys", "If I Ain't Got You" },
                                               { "Alicia Keys Featuring Tony! Toni! Tone!", "Diary" },
                                               { "Avril Lavigne", "My Happy Ending" },
                                               { "Lil' Flip", "Game Over (Flip)" },
                                               { "Lil' Flip Featuring Lea", "Sunshine" },
                                               { "Lil Jon & The East Side Boyz Featuring Usher & Ludacris", "Lovers And Friends" },
                                               { "Lil Jon & The East Side Boyz Featuring Lil Scrappy", "What U Gon' Do" },
                                               { "Lil Wayne", "Go D.J." },
                                               { "Linkin Park", "Numb" },
                                               { "Linkin Park", "Breaking The Habit" },
                                               { "LL Cool J", "Headsprung" },
                                               { "Los Lonely Boys", "Heaven" },
                                               { "Ludacris", "Splash Waterfalls" },
                                               { "Ludacris", "Get Back" },
                                               { "Kevin Lyttle Featuring Spragga Benz", "Turn Me On" },
                                               { "Mario", "Let Me Love You" },
                                               { "Maroon5", "This Love" },
                                               { "Maroon5", "She Will Be Loved" },
                                               { "Christina Milian", "Dip It Low" },
                                               { "Monica", "U Should've Known Better" },
                                               { "Nelly Featuring Jaheim", "My Place" },
                                               { "Nelly Featuring Tim McGraw", "Over And Over" },
                                               { "OutKast", "Roses" },
                                               { "Sean Paul Featuring Sasha", "I'm Still In Love With You" },
                                               { "Seether Featuring Amy Lee", "Broken" },
                                               { "Ashlee Simpson", "Pieces Of Me" },
                                               { "Jessica Simpson", "With You" },
                                               { "Jessica Simpson", "Take My Breath Away" },
                                               { "Nina Sky Featuring Jabba", "Move Ya Body" },
                                               { "Snoop Dogg Featuring Pharrell", "Drop It Like It's Hot" },
                                               { "Britney Spears", "Toxic" },
                                               { "Britney Spears", "Everytime" },
                                               { "Ruben Studdard", "Sorry 2004" },
                                               { "Switchfoot", "Meant To Live" },
                                               { "Switchfoot", "Dare You To Move" },
                                               { "Terror Squad", "Lean Back" },
                                               { "Trick Daddy Featuring Lil Jon & Twista", "Let's Go" },
                                               { "Twista", "Overnight Celebrity" },
                                               { "Usher Featuring Ludacris & Lil Jon", "Yeah" },
                                               { "Usher", "Burn" },
                                               { "Usher", "Confessions Part II" },
                                               { "Usher & Alicia Keys", "My Boo" },
                                               { "Kanye West", "Through The Wire" },
                                               { "Kanye West Featuring Syleena Johnson", "All Falls Down" },
                                               { "Kanye West", "Jesus Walks" },
                                               { "Mario Winans Featuring Enya & P. Diddy", "I Don't Wanna Know" },
                                               { "Ying Yang Twins Featuring Lil Jon & The East Side Boyz", "Salt Shaker" },
                                               { "Young Buck", "Shorty Wanna Ride" }
                                             };

        /// <summary>
        /// Index 5, asked as 2005. "Inside Your Heaven" is listed for both Bo Bice and Carrie
        /// Underwood; if Bo Bice's row is the answer, Carrie Underwood's row has the same title and
        /// is refused as a distractor, since that button would also be right. Year tables are
        /// independent, so "Disco Inferno" here and in the 2004 table never meet in one round.
        /// </summary>
        private string[,] songChoicesYear6 = { { "Akon", "Lonely" },
                                               { "Baby Bash Featuring Akon", "Baby I'm Back" },
                                               { "Backstreet Boys", "Incomplete" },
                                               { "David Banner", "Play" },
                                               { "Natasha Bedingfield", "These Words" },
                                               { "Dierks Bentley", "Come A Little Closer" },
                                               { "Beyonce Featuring Slim Thug", "Check On It" },
                                               { "Bo Bice", "Inside Your Heaven" },
                                               { "The Black Eyed Peas", "Don't Phunk With My Heart" },
                                               { "The Black Eyed Peas", "My Hump" },
                                               { "The Black Eyed Peas", "Don't Lie" },
                                               { "James Blunt", "You're Beautiful" },
                                               { "Bow Wow Featuring Omarion", "Let Me Hold You" },
                                               { "Bow Wow Featuring Ciara", "Like You" },
                                               { "Chris Brown", "Run It" },
                                               { "Ryan Cabrera", "True" },
                                               { "Mariah Carey", "It's Like That" },
                                               { "Mariah Carey", "We Belong Together" },
                                               { "Mariah Carey", "Shake It Off" },
                                               { "Mariah Carey", "Don't Forget About Us" },
                                               { "Kelly Clarkson", "Since U Been Gone" },
                                               { "Kelly Clarkson", "Breakaway" },
                                               { "Kelly Clarkson", "Behind These Hazel Eyes" },
                                               { "Kelly Clarkson", "Because Of You" },
                                               { "The Click Five", "Just The Girl" },
                                               { "Coldplay", "Speed Of Sound" },
                                               { "Howie Day", "Collide" },
                                               { "Destiny's Child", "Girl" },
                                               { "Destiny's Child", "Cater 2 U" },
                                               { "D4L", "Laffy Taffy" },
                                               { "D.H.T.", "Listen To Your Heart" },
                                               { "Eminem", "Mockingbird" },
                                               { "Eminem", "When I'm Gone" },
                                               { "Fall Out Boy", "Sugar" },
                                               { "Fall Out Boy", "Dance Dance" },
                                               { "Fantasia", "Truth Is" },
                                               { "Fat Joe Featuring Nelly", "Get It Poppin'" },
                                               { "50 Cent featuring Olivia", "Candy Shop" },
                                               { "50 Cent", "Disco Inferno" },
                                               { "50 Cent", "Just A Lil Bit" },
                                               { "50 Cent Feat. Mobb Deep", "Outta Control (Remix)" },
                                               { "50 Cent", "Window Shopper" },
                                               { "Foo Fighters", "Best Of You" },
                                               { "Frankie J Featuring Baby Bash", "Obsession (No Es Amor)" },
                                               { "The Game Featuring 50 Cent", "How We Do" },
                                               { "The Game Featuring 50 Cent", "Hate It Or Love It" },
                                               { "Gorillaz", "Feel Good Inc." },
                                               { "Green Day", "Boulevard Of Broken Dreams" },
                                               { "Green Day", "Holiday" },
                                               { "Green Day", "Wake Me Up When September Ends" },
                                               { "Alicia Keyes", "Karma" },
                                               { "The Killers", "Mr. Brightside" },
                                               { "Lifehouse", "You And Me" },
                                               { "Lil Jon & The East Side Boyz Featuring Usher & Ludacris", "Lovers And Friends" },
                                               { "Jennifer Lopez", "Get Right" },
                                               { "Ludacris", "Number One Spot" },
                                               { "Ludacris Featuring Bobby Valentino", "Pimpin' All Over The World" },
                                               { "Madonna", "Hung Up" },
                                               { "Mario", "Let Me Love You" },
                                               { "John Mayer", "Daughters" },
                                               { "Jesse McCartney", "Beautiful Soul" },
                                               { "Missy Elliott Featuring Ciara & Fat Man Scoop", "Lose Control" },
                                               { "Natalie", "Goin' Crazy" },
                                               { "Nelly Featuring Jung Tru & King Jacob", "Errtime" },
                                               { "Joe Nichols", "Tequila Makes Her Clothes Fall Off" },
                                               { "Nickelback", "Photograph" },
                                               { "Papa Roach", "Scars" },
                                               { "Sean Paul", "We Be Burnin'" },
                                               { "Pretty Ricky", "Grind With Me" },
                                               { "Pretty Ricky", "Your Body" },
                                               { "The Pussycat Dolls Featuring Busta Rhymes", "Don't Cha" },
                                               { "Pussycat Dolls", "Stick witu" },
                                               { "Ray J", "One Wish" },
                                               { "Rihanna", "Pon de Replay" },
                                               { "Juelz Santana", "There It Go! (The Whistle Song)" },
                                               { "Shakira Feat. Alejandro Sanz", "La Tortura" },
                                               { "Ashlee Simpson", "Boyfriend" },
                                               { "Jessica Simpson", "These Boots Are Made For Walkin'" },
                                               { "Will Smith", "Switch" },
                                               { "Gwen Stefani Featuring Eve", "Rich Girl" },
                                               { "Gwen Stefani", "Hollaback Girl" },
                                               { "Gwen Stefani", "Cool" },
                                               { "Gwen Stefani", "Luxurious" },
                                               { "Rob Thomas", "Lonely No More" },
                                               { "3 Doors Down", "Let Me Go" },
                                               { "Three 6 Mafia Featuring Young Buck & Eightball & MJG", "Stay Fly" },
                                               { "Trillville Featuring Cutty", "Some Cut" },
                                               { "Trina Featuring Kelly Rowland", "Here We Go" },
                                               { "Twista Featuring Trey Songz", "Girl Tonite" },
                                               { "Carrie Underwood", "Inside Your Heaven" },
                                               { "Usher", "Caught Up" },
                                               { "Brooke Valentine Featuring Lil Jon & Big Boi", "Girlfight" },
                                               { "Bobby Valentino", "Slow Down" },
                                               { "Weezer", "Beverly Hills" },
                                               { "Kanye West Featuring Jamie Foxx", "Gold Digger" },
                                               { "Ying Yang Twins", "Wait (The Whisper Song)" },
                                               { "Young Jeezy Featuring Akon", "Soul Survivor" } 
                                             };

        /// <summary>
        /// Index 6, asked as 2006. Kelly Clarkson's "Walk Away" and Paula DeAnda's "Walk Away
        /// (Remember Me)" differ as whole strings, so the case-insensitive title test lets one be a
        /// distractor for the other. "What  Hurts The Most" holds two spaces and is compared and
        /// drawn with both.
        /// </summary>
        private string[,] songChoicesYear7 = { { "Christina Aguilera", "Ain't No Other Man" },
                                               { "Christina Aguilera", "Hurt" },
                                               { "Akon Featuring Eminem", "Smack That" },
                                               { "Akon Featuring Snoop Dogg", "I Wanna Love You" },
                                               { "Ashley Parker Angel", "Let U Go" },
                                               { "Rodney Atkins", "If You're Going Through Hell (Before The Devil Even Knows)" },
                                               { "Gnarls Barkley", "Crazy" },
                                               { "Natasha Bedingfield", "Unwritten" },
                                               { "Beyonce", "Irreplaceable" },
                                               { "Birdman & Lil Wayne", "Stuntin' Like My Daddy" },
                                               { "The Black Eyed Peas", "Pump It" },
                                               { "Mary J. Blige", "Be Without You" },
                                               { "Blue October", "Hate Me" },
                                               { "James Blunt", "You're Beautiful" },
                                               { "Bow Wow Featuring Chris Brown & Johnta Austin", "Shortie Like Mine" },
                                               { "Chris Brown", "Yo (Excuse Me Miss)" },
                                               { "Chris Brown Featuring Lil' Wayne", "Gimme That" },
                                               { "Chris Brown", "Say Goodbye" },
                                               { "Busta Rhymes", "Touch It" },
                                               { "Cascada", "Everytime We Touch" },
                                               { "Cassie", "Me & U" },
                                               { "Chamillionaire Featuring Krayzie Bone", "Ridin'" },
                                               { "Cherish Featuring Sean Paul Of The YoungBloodZ", "Do It To It" },
                                               { "Chingy Featuring Tyrese", "Pullin' Me Back" },
                                               { "Ciara", "Promise" },
                                               { "Ciara Featuring Chamillionaire", "Get Up" },
                                               { "Kelly Clarkson", "Walk Away" },
                                               { "Daddy Yankee", "Rompe" },
                                               { "Paula DeAnda Featuring Baby Bash", "Doing Too Much" },
                                               { "Paula DeAnda Featuring The DEY", "Walk Away (Remember Me)" },
                                               { "Dem Franchize Boyz Featuring Lil Peanut & Charlay", "Lean Wit It" },
                                               { "Diddy Featuring Nicole Scherzinger", "Come To Me" },
                                               { "Dixie Chicks", "Not Ready To Make Nice" },
                                               { "Eminem Featuring Nate Dogg", "Shake That" },
                                               { "Evanescence", "Call Me When You're Sober" },
                                               { "Fat Joe Featuring Lil Wayne", "Make It Rain" },
                                               { "Fergie", "London Bridge" },
                                               { "Fergie", "Fergalicious" },
                                               { "Field Mob Featuring Ciara", "So What" },
                                               { "Fort Minor", "Where'd You Go" },
                                               { "Jamie Foxx Featuring Ludacris", "Unpredictable" },
                                               { "The Fray", "Over My Head (Cable Car)" },
                                               { "The Fray", "How To Save A Life" },
                                               { "Nelly Furtado", "Say It Right" },
                                               { "Nelly Furtado Featuring Timbaland", "Promiscuous" },
                                               { "The Game", "Let's Ride" },
                                               { "Teddy Geiger", "For You I Will (Confidence)" },
                                               { "Taylor Hicks", "Do I Make You Proud" },
                                               { "Paris Hilton", "Stars Are Blind" },
                                               { "Hinder", "Lips Of An Angel" },
                                               { "Janet & Nelly", "Call On Me" },
                                               { "Jibbs", "Chain Hang Low" },
                                               { "JoJo", "Too Little Too Late" },
                                               { "Jim Jones", "We Fly High" },
                                               { "Danity Kane", "Show Stopper" },
                                               { "Kelis Featuring Too $hort", "Bossy" },
                                               { "The Killers", "When You Were Young" },
                                               { "Nick Lachey", "What's Left Of Me" },
                                               { "April Lavigne", "Keep Holding On" },
                                               { "Ludacris Featuring Pharrell", "Money Maker" },
                                               { "Ludacris Featuring Mary J. Blige", "Runaway Love" },
                                               { "John Mayer", "Waiting On The World To Change" },
                                               { "My Chemical Romance", "Welcome To The Black Parade" },
                                               { "Anna Nalick", "Breathe (2 AM)" },
                                               { "Nickelback", "Savin' Me" },
                                               { "Nickelback", "Far Away" },
                                               { "Panic! At The Disco", "I Write Sins Not Tragedies" },
                                               { "Brad Paisley", "She's Everything" },
                                               { "Sean Paul", "Temperature" },
                                               { "Sean Paul Featuring Keyshia Cole", "(When You Gonna) Give It Up To Me" },
                                               { "Pink", "Stupid Girls" },
                                               { "Daniel Powter", "Bad Day" },
                                               { "The Pussycat Dolls Featuring will.i.am", "Beep" },
                                               { "The Pussycat Dolls Featuring Snoop Dogg", "Buttons" },
                                               { "The Pussycat Dolls Featuring Timbaland", "Wait A Minute" },
                                               { "Rascal Flatts", "What  Hurts The Most" },
                                               { "Rascal Flatts", "Life Is A Highway" },
                                               { "Red Hot Chili Peppers", "Dani California" },
                                               { "Rihanna", "SOS" },
                                               { "Rihanna", "Unfaithful" },
                                               { "Santana Featuring Steven Tyler ", "Just Feel Better" },
                                               { "Shakira Feat. Wyclef Jean", "Hips Don't Lie" },
                                               { "Ashlee Simpson", "L.O.V.E." },
                                               { "Ashlee Simpson", "Invisible" },
                                               { "Jessica Simpson", "A Public Affair" },
                                               { "Snow Patrol", "Chasing Cars" },
                                               { "Bubba Sparxxx", "Ms. New Booty" },
                                               { "Staind", "Right Here" },
                                               { "Gwen Stefani", "Wind It Up" },
                                               { "Justin Timberlake", "SexyBack" },
                                               { "Justin Timberlake", "What Goes Around...Comes Around" },
                                               { "Justin Timberlake Featuring T.I.", "My Love" },
                                               { "KT Tunstall", "Black Horse & The Cherry Tree" },
                                               { "Carrie Underwood", "Before He Cheats" },
                                               { "Unk", "Walk It Out" },
                                               { "Weird Al Yankovic", "White & Nerdy" },
                                               { "The Wreckers", "Leave The Pieces" },
                                               { "Young Dro Featuring T.I.", "Shoulder Lean" },
                                               { "Young Jeezy", "I Luv It" },
                                               { "Yung Joc", "It's Goin' Down" },
                                               { "Yung Joc Featuring Brandy 'Ms. B.' Hambrick", "I Know You See It" }
                                             };

        /// <summary>
        /// Index 7, asked as 2007. Artists are compared only with artists and titles only with
        /// titles: if Taylor Swift's row titled "Tim McGraw" is the answer, the row whose artist is
        /// "Tim McGraw" is still allowed as a distractor, because its title "Last Dollar (Fly
        /// Away)" differs. Sean Kingston's three rows block one another once one of them is on a
        /// button.
        /// </summary>
        private string[,] songChoicesYear8 = { { "Akon", "Don't Matter" },
                                               { "Aly & AJ", "Potential Breakup Song " },
                                               { "Rodney Atkins", "Watching You" },
                                               { "Baby Boy Da Prince Featuring Lil Boosie", "The Way I Live" },
                                               { "Sara Bareilles", "Love Song" },
                                               { "Natasha Bedingfield Featuring Sean Kingston", "Love Like This" },
                                               { "Beyonce & Shakira", "Beautiful Liar" },
                                               { "Corbin Bleu", "Push It To The Limit" },
                                               { "Mary J. Blige", "Just Fine" },
                                               { "Augustana", "Boston" },
                                               { "Chris Brown", "With You" },
                                               { "Michael Buble", "Everything" },
                                               { "Colbie Cayat", "Bubbly" },
                                               { "Ciara", "Like A Boy" },
                                               { "Kelly Clarkson", "Never Again" },
                                               { "Daughtry", "It's Not Over" },
                                               { "Daughtry", "Home" },
                                               { "Daughtry", "Over You" },
                                               { "Diddy Featuring Keyshia Cole", "Last Night" },
                                               { "Fall Out Boy", "Thnks Fr Th Mmrs" },
                                               { "Fergie Featuring Ludacris", "Glamorous" },
                                               { "Fergie", "Big Girls Don't Cry" },
                                               { "Fergie", "Clumsy" },
                                               { "50 Cent Featuring Justin Timberlake & Timbaland", "Ayo Technology" },
                                               { "Finger Eleven", "Paralyzer" },
                                               { "Gym Class Heroes Featuring Patrick Stump", "Cupid's Chokehold" },
                                               { "Hellogoodbye", "Here (In Your Arms)" },
                                               { "High School Musical 2 Cast", "What Time Is It" },
                                               { "J. Holiday", "Bed" },
                                               { "Hurricane Chris", "A Bay Bay" },
                                               { "R. Kelly Duet With Usher", "Same Girl" },
                                               { "Alicia Keys", "No One" },
                                               { "Alicia Keys", "Like You'll Never See Me Again" },
                                               { "Sean Kingston", "Take You There" },
                                               { "Avril Lavigne", "Girlfriend" },
                                               { "Avril Lavigne", "When You're Gone" },
                                               { "Sean Kingston", "Beautiful Girls" },
                                               { "Sean Kingston", "Me Love" },
                                               { "Lil Mama", "Lip Gloss" },
                                               { "Linkin Park", "What I've Done" },
                                               { "Lloyd Featuring Lil' Wayne", "You" },
                                               { "Lloyd", "Get It Shawty" },
                                               { "Maroon 5", "Makes Me Wonder" },
                                               { "Maroon 5", "Wake Up Call" },
                                               { "matchbox twenty", "How Far We've Come" },
                                               { "John Mayer", "Waiting On The World To Change" },
                                               { "Taylor Swift", "Tim McGraw" },
                                               { "Tim McGraw", "Last Dollar (Fly Away)" },
                                               { "Mims", "This Is Why I'm Hot" },
                                               { "Nickelback", "If Everyone Cared" },
                                               { "Nickelback", "Rockstar" },
                                               { "Omarion", "Ice Box" },
                                               { "Pink", "U + Ur Hand" },
                                               { "Pink", "Who Knew" },
                                               { "Plain White T's", "Hey There Delilah" },
                                               { "Playaz Circle Featuring Lil Wayne", "Duffle Bag Boy" },
                                               { "Plies Featuring Akon", "Hypnotized" },
                                               { "Pretty Ricky", "On The Hotline" },
                                               { "The Red Hot Chili Peppers", "Snow ((Hey Oh))" },
                                               { "The Red Jumpsuit Apparatus", "Face Down" },
                                               { "Rich Boy Featuring Polow Da Don", "Throw Some D's" },
                                               { "Rihanna & Sean Paul", "Break It Off" },
                                               { "Rihanna", "Shut Up And Drive" },
                                               { "Rihanna", "Don't Stop The Musik" },
                                               { "Shop Boyz", "Party Like A Rockstar" },
                                               { "Snoop Dogg Featuring R. Kelly", "That's That" },
                                               { "Soulja Boy Tell'em", "Crank That (Soulja Boy)" },
                                               { "Jordin Sparks", "Tattoo" },
                                               { "Gwen Stefani Featuring Akon", "The Sweet Escape" },
                                               { "Stone Sour", "Through Glass" },
                                               { "Taylor Swift", "Our Song" },
                                               { "Taylor Swift", "Teardrops On My Guitar" },
                                               { "Robin Thicke", "Lost Without U" },
                                               { "Timbaland Featuring Nelly Furtado & Justin Timberlake", "Give It To Me" },
                                               { "Justin Timberlake", "Summer Love" },
                                               { "Justin Timberlake", "LoveStoned" },
                                               { "Justin Timberlake Duet With Beyoce", "Until The End Of Time" },
                                               { "Timbaland Featuring Keri Hilson", "The Way I Are" },
                                               { "Timbaland Featuring OneRepublic", "Apologize" },
                                               { "Trey Songz", "Can't Help But Wait" },
                                               { "KT Tunstall", "Suddenly I See" },
                                               { "Carrie Underwood", "I'll Stand By You" },
                                               { "Unk", "2 Step" },
                                               { "Kanye West", "Stronger" },
                                               { "The White Stripes", "Icky Thump" },
                                               { "Amy Winehouse", "Rehab" },
                                               { "Elliott Yamin", "Wait For You" },
                                               { "Young Jeezy Featuring R. Kelly", "Go Getta" },
                                               { "Yung Berg Featuring Junior", "Sexy Lady" } 
                                             };

        /// <summary>
        /// Index 8, asked as 2008. "All Summer Long" is listed for Kid Rock and for The Rock
        /// Heroes, so whichever of those rows is the answer, the other is excluded by the title
        /// test. "Usher  Featuring Young Jeezy" holds a double space and is therefore a different
        /// string from any single-spaced spelling.
        /// </summary>
        private string[,] songChoicesYear9 = { { "Trace Adkins", "You're Gonna Miss This" },
                                               { "Christina Aguilera", "Keeps Gettin' Better" },
                                               { "Akon", "Right Now (Na Na Na)" },
                                               { "David Archuleta", "Imagine" },
                                               { "David Archuleta", "Crush" },
                                               { "David Banner Featuring Chris Brown", "Get Like Me" },
                                               { "Sara Bareilles", "Love Song" },
                                               { "Natasha Bedingfield", "Pocketful Of Sunshine" },
                                               { "Beyonce", "Single Ladies (Put A Ring On It)" },
                                               { "Beyonce", "If I Were A Boy" },
                                               { "Chris Brown", "Forever" },
                                               { "Buckcherry", "Sorry" },
                                               { "Colbie Caillat", "Bubbly" },
                                               { "Colbie Caillat", "Realize" },
                                               { "Mariah Carey", "Touch My Body" },
                                               { "Mariah Carey", "Bye Bye" },
                                               { "Coldplay", "Viva La Vida" },
                                               { "Keyshia Cole", "I Remember" },
                                               { "Keyshia Cole", "Heaven Sent" },
                                               { "David Cook", "The Time Of My Life" },
                                               { "David Cook", "Dream Big" },
                                               { "David Cook", "I Still Haven't Found What I'm Looking For" },
                                               { "David Cook", "The World I Know" },
                                               { "David Cook", "Light On" },
                                               { "Miley Cyrus", "See You Again" },
                                               { "Miley Cyrus", "7 Things" },
                                               { "Daughtry", "Feels Like Tonight" },
                                               { "Gavin DeGraw", "In Love With A Girl" },
                                               { "Duffy", "Mercy" },
                                               { "Estelle Featuring Kanye West", "American Boy" },
                                               { "Fall Out Boy", "I Don't Care" },
                                               { "Lupe Fiasco Featuring Matthew Santos", "Superstar" },
                                               { "The Fray", "You Found Me" },
                                               { "The Game Featuring Lil Wayne", "My Life" },
                                               { "Montgomery Gentry", "Roll With Me" },
                                               { "J. Holiday", "Suffocate" },
                                               { "Jennifer Hudson", "Spotlight" },
                                               { "Alan Jackson", "Good Time" },
                                               { "Jonas Brothers", "Burnin' Up" },
                                               { "Jonas Brothers", "Tonight" },
                                               { "Jim Jones & Ron Browz featuring Juelz Santana", "Pop Champagne" },
                                               { "Danity Kane", "Damaged" },
                                               { "Kardinal Offishall Featuring Akon", "Dangerous" },
                                               { "Kid Rock", "All Summer Long" },
                                               { "The Killers", "Human" },
                                               { "Sean Kingston", "Take You There" },
                                               { "Lady GaGa Featuring Colby O'Donis", "Just Dance" },
                                               { "John Legend Featuring Andre 3000", "Green Light" },
                                               { "Leona Lewis", "Bleeding Love" },
                                               { "Leona Lewis", "Better In Time" },
                                               { "Lil Wayne", "A Mili" },
                                               { "Lil Wayne Featuring Static Major", "Lollopop" },
                                               { "Lil Wayne featuring Bobby valentino & Kidd kidd", "Mrs. Officer" },
                                               { "Linkin Park", "Shadow Of The Day" },
                                               { "Madonna Featuring Justin Timberlake", "4 Minutes" },
                                               { "John Mayer", "Say" },
                                               { "Jesse McCartney", "Leavin'" },
                                               { "Metro Station", "Shake It" },
                                               { "M.I.A.", "Paper Planes" },
                                               { "Jason Mraz", "I'm Yours" },
                                               { "Yael Naim", "New Soul" },
                                               { "New Kids On The Block", "Summertime" },
                                               { "Nickelback", "Gotta Be Somebody" },
                                               { "O.A.R.", "Shattered (Turn The Car Around)" },
                                               { "Colby O'Donis Featuring Akon", "What You Got" },
                                               { "OneRepublic", "Stop And Stare" },
                                               { "James Otto", "Just Got Started Lovin' You" },
                                               { "Brad Paisley", "I'm Still A Guy" },
                                               { "Paramore", "Decode" },
                                               { "Katy Perry", "I Kissed A Girl" },
                                               { "Katy Perry", "Hot N Cold" },
                                               { "Pink", "So What" },
                                               { "Pitbull Featuring Lil Jon", "krazy" },
                                               { "The Pussycat Dolls", "When I Grow Up" },
                                               { "Ray J. & Yung Berg", "Sexy Can I" },
                                               { "Flo Rida Featuring Timbaland", "Elevator" },
                                               { "Flo Rida Featuring will.i.am", "In The Ayer" },
                                               { "Rihanna", "Take A Bow" },
                                               { "Rihanna", "Disturbia" },
                                               { "Rihanna", "Rehab" },
                                               { "The Rock Heroes", "All Summer Long" },
                                               { "Gavin Rossdale", "Love Remains The Same" },
                                               { "Darius Rucker", "Don't Think I Don't Think About it" },
                                               { "Kevin Rudolf Featuring Lil Wayne", "Let It Rock" },
                                               { "Santana Featuring Chad Kroeger", "Into The Night" },
                                               { "Saving Abel", "Addicted" },
                                               { "Secondhand Serenade", "Fall For You" },
                                               { "Shwayze", "Corona And Lime" },
                                               { "Snoop Dogg", "Sensual Seduction" },
                                               { "Jordin Sparks Duet With Chris Brown", "No Air" },
                                               { "Jordin Sparks", "One Step At A Time" },
                                               { "Britney Spears", "Piece Of Me" },
                                               { "Britney Spears", "Womanizer" },
                                               { "Britney Spears", "Circus" },
                                               { "Sugarland", "All I Want To Do" },
                                               { "Jazmine Sullivan", "Need U Bad" },
                                               { "Taylor Swift", "Our Song" },
                                               { "Taylor Swift", "Love Story" },
                                               { "Taylor Swift", "White Horse" },
                                               { "3 Doors Down", "It's Not My Time" },
                                               { "Carrie Underwood", "Last Name" },
                                               { "Usher  Featuring Young Jeezy", "Love In This Club" },
                                               { "Usher Featuring Beyonce & Lil Wayne", "Love In This Club Part II" },
                                               { "V.I.C.", "Get Silly" },
                                               { "Kanye West", "Love Lockdown" },
                                               { "Kanye West", "Heartless" },
                                               { "Young Jeezy Featuring Kanye West", "Put On" },
                                               { "Zac Brown Band", "Chicken Fried" }
                                             };

        /// <summary>
        /// Added last in the constructor, so it is index 9 and asked as 2009; with ten tables in
        /// the list, Rand.Next(10) reaches this one at its highest value. Multi-row artists such as
        /// Lady Gaga, Beyonce and Kelly Clarkson block each other after one is placed, while the
        /// two Kate Perry rows and any Katy Perry rows count as different names.
        /// </summary>
        private string[,] songChoicesYear10 = { { "Jason Aldean", "She's Country" },
                                                { "Jason Aldean", "Big Green Tractor" },
                                                { "Kris Allen", "Live Like We're Dying"},
                                                { "Dierks Bentley", "Sideways" },
                                                { "Beyonce", "Diva" },
                                                { "Beyonce", "Halo" },
                                                { "Beyonce", "Ego" },
                                                { "Beyonce", "Sweet Dreams" },
                                                { "Justin Bieber", "One Time" },
                                                { "Justin Bieber", "One Less Lonely Girl" },
                                                { "Justin Bieber", "Love Me" },
                                                { "The Black Eyed Peas", "Boom Boom Pow" },
                                                { "The Black Eyed Peas", "I Gotta Feeling" },
                                                { "The Black Eyed Peas", "Meet Me Halfway" },
                                                { "Boys Like Girls", "Love Drunk" },
                                                { "Breaking Benjamin", "I Will Not Bow" },
                                                { "Luke Bryan", "Do I" },
                                                { "Colbie Caillat", "Fallin' For You" },
                                                { "Mariah Carey", "Obsessed" },
                                                { "Mariah Carey", "I Want To Know What Love Is" },
                                                { "Cascada", "Evacuate The Dancefloor" },
                                                { "Chamillionaire", "Good Morning" },
                                                { "Kenny Chesney", "Out Last Night" },
                                                { "Kenny Chesney With Dave Matthews", "I'm Alive" },
                                                { "Ciara Featuring Justin Timberlake", "Love Sex Magic" },
                                                { "Kelly Clarkson", "My Life Would Suck Without You" },
                                                { "Kelly Clarkson", "I Do Not Hook Up" },
                                                { "Kelly Clarkson", "Already Gone" },
                                                { "Billy Currington", "People Are Crazy" },
                                                { "Miley Cyrus", "The Climb" },
                                                { "Miley Cyrus", "Hoedown Throwdown" },
                                                { "Miley Cyrus", "Party In The U.S.A." },
                                                { "Daughtry", "No Surprise" },
                                                { "The Dave Matthews Band", "Funny The Way It Is" },
                                                { "Kristinia Debarge", "Goodbye" },
                                                { "Jason Derulo", "Whatcha Say" },
                                                { "Dorrough", "Ice Cream Paint Job" },
                                                { "Drake", "Best I Ever Had" },
                                                { "Disney's Friends For Change", "Send It On" },
                                                { "Eminem", "We Made You" },
                                                { "The Fray", "You Found Me" },
                                                { "The Fray", "Never Say Never" },
                                                { "Glee Cast", "Somebody To Love" },
                                                { "Glee Cast Featuring Mark Salling", "Sweet Caroline" },
                                                { "Glee Cast Featuring Chris Colfer & Lea Michele", "Defying Gravity" },
                                                { "Selena Gomez & The Scene", "Naturally" },
                                                { "Green Day", "Know Your Enemy" },
                                                { "Green Day", "21 Guns" },
                                                { "David Guetta Featuring Akon", "Sexy Chick" },
                                                { "Iyaz", "Replay" },
                                                { "Jesse James", "Wanted" },
                                                { "Jeremih", "Birthday Sex" },
                                                { "Jonas Brothers", "Paranoid" },
                                                { "Toby Keith", "American Ride" },
                                                { "Ke$ha", "TiK ToK" },
                                                { "Alicia Keys", "Try Sleeping With A Broken Heart" },
                                                { "Kid Cudi", "Day 'N' Nite" },
                                                { "Kings Of Leon", "Use Somebody" },
                                                { "Sean Kingston", "Fire Burning" },
                                                { "Lady Antebellum", "I Run To You" },
                                                { "Lady Antebellum", "Need You Now" },
                                                { "Lady Gaga", "Poker Face" },
                                                { "Lady Gaga", "LoveGame" },
                                                { "Lady Gaga", "Paparazzi" },
                                                { "Lady Gaga", "Bad Romance" },
                                                { "Adam Lambert", "Time For Miracles" },
                                                { "Miranda Lambert", "White Liar" },
                                                { "Leona Lewis", "Happy" },
                                                { "Lil Wayne", "Prom Queen" },
                                                { "Lil Wayne", "Hot Revolver" },
                                                { "Linkin Park", "New Divide" },
                                                { "LMFAO", "La La La" },
                                                { "Maxwell", "Pretty Wings" },
                                                { "John Mayer", "Who Says" },
                                                { "Tim McGraw", "Southern Voice" },
                                                { "Justin Moore", "Small Town USA" },
                                                { "Muse", "Uprising" },
                                                { "Matt Nathanson", "Come On Get Higher" },
                                                { "New Boyz", "You're A Jerk" },
                                                { "Nickelback", "If Today Was Your Last Day" },
                                                { "Orianthi", "According To You" },
                                                { "Owl City", "Fireflies" },
                                                { "Brad Paisley", "Then" },
                                                { "Brad Paisley", "Welcome To The Future" },
                                                { "Kate Perry", "Thinking Of You" },
                                                { "Kate Perry", "Waking Up In Vegas" },
                                                { "Pink", "Sober" },
                                                { "Pink", "Please Don't Leave Me" },
                                                { "Pink", "Funhouse" },
                                                { "Pitbull", "I Know You Want Me (Calle Ocho)" },
                                                { "Pitbull", "Hotel Room Service" },
                                                { "Pleasure P", "Boyfriend #2" },
                                                { "The Pussycat Dolls", "I Hate This Part" },
                                                { "A R Rahman & The Pussycat Dolls Featuring Nicole Scherzinger", "Jai Ho! (You Are My Destiny)" },
                                                { "Rascal Flatts", "Here Comes Goodbye" },
                                                { "Rascal Flatts", "Summer Nights" },
                                                { "Reba", "Consider Me Gone" },
                                                { "Flo Rida", "Right Round" },
                                                { "Flo Rida Featuring Wynter", "Sugar" },
                                                { "Rihanna", "Russian Roulette" },
                                                { "Rihanna Featuring Jeezy", "Hard" },
                                                { "Darius Rucker", "It Won't Be Like This or Long" },
                                                { "Darius Rucker", "Alright" },
                                                { "Kevin Rudolph Featuring Rick Ross", "Welcome To The World" },
                                                { "Asher Roth", "I Love College" },
                                                { "Jay Sean Featuring Lil Wayne", "Down" },
                                                { "Jay Sean Featuring Sean Paul & Lil Jon", "Do You Remember" },
                                                { "Shakira", "She Wolf" },
                                                { "Shakira Featuring lil Wayne", "Give It Up To Me" },
                                                { "Shinedown", "Second Chance" },
                                                { "Shinedown", "If You Only Knew" },
                                                { "Soulja Boy Tell'em", "Turn My Swag On" },
                                                { "Soulja Boy Tell'em Featuring Sammie", "Kiss Me Thru The Phone" },
                                                { "Jordin Sparks", "Battlefield" },
                                                { "Britney Spears", "If U Seek Amy" },
                                                { "Sugarland", "It Happens" },
                                                { "Taylor Swift", "You Belong With Me" },
                                                { "Taylor Swift", "Jump Then Fall" },
                                                { "Rob Thomas", "Her Diamonds" },
                                                { "T.I. Featuring Justin Timberlake", "Dead And Gone" },
                                                { "The Ting Tings", "That's Not My Name" },
                                                { "Trey Songz Featuring Drake", "I Invented Sex" },
                                                { "Trey Songz Featuring Fabolous", "Say Aah" },
                                                { "Uncle Cracker", "Smile" },
                                                { "Carrie Underwood Featuring Randy Travis", "I Told You So" },
                                                { "Carrie Underwood", "Cowboy Casanova" },
                                                { "Keith Urban", "Kiss A Girl" },
                                                { "Keith Urban", "Only You Can Love Me This Way" },
                                                { "Usher", "Papers" },
                                                { "The Veronicas", "Untouched" },
                                                { "Chris Young", "Gettin' You Home (The Black Dress Song)" },
                                                { "Young Money", "Every Girl" },
                                                { "Young Money Featuring Lloyd", "BedRock" },
                                                { "The Zac Brown Band", "Whatever It Is" },
                                                { "The Zac Brown Band", "Toes" }
                                              };

        /// <summary>
        /// Same artist-then-title row layout as the tables above.
        /// </summary>
        private string[,] songChoicesYear11 = { { "Jason Aldean", "The Truth" },
                                                { "Jason Aldean", "My Kinda Party" },
                                                { "Artists For Haiti", "We Are The World" },
                                                { "Rodney Atkins", "Farmer's Daughter" },
                                                { "The Band Perry", "If I Die Young" },
                                                { "Sara Bareilles", "King Of Anything" },
                                                { "Justin Bieber", "Somebody To Love" },
                                                { "The Black Eyed Peas", "Imma Be" },
                                                { "The Black Eyed Peas", "Rock That Body" },
                                                { "The Black Eyed Peas", "The Time (Dirty Bit)" },
                                                { "Lee Brice", "Love Like Crazy" },
                                                { "Chris Brown", "Yeah 3X" },
                                                { "Luke Bryan", "Rain Is A Good Thing" },
                                                { "Michael Buble", "Haven't Met You Yet" },
                                                { "Cali Swag District", "Teach Me How To Dougie" },
                                                { "Kenny Chesney", "The Boys Of Fall" },
                                                { "Kenny Chesney", "Somewhere With You" },
                                                { "Coldplay", "Christmas Lights" },
                                                { "Easton Corbin", "A Little More Country Than That" },
                                                { "Taio Cruz", "Dynamite" },
                                                { "Billy Currington", "Pretty Good At Drinkin' Beer" },
                                                { "Miley Cyrus", "Can't Be Tamed" },
                                                { "Daughtry", "Life After You" },
                                                { "Daughtry", "September" },
                                                { "Jason Derulo", "In My Head" },
                                                { "Jason Derulo", "Ridin' Solo" },
                                                { "Drake", "Find Your Love" },
                                                { "Drake", "Over" },
                                                { "Eminem", "Not Afraid" },
                                                { "Florence + The Machine", "Dog Days Are Over" },
                                                { "Glee Cast", "Toxic" },
                                                { "Glee Cast", "The Only Exception" },
                                                { "Glee Cast", "Empire State Of Mind" },
                                                { "Selena Gomez & The Scene", "Naturally" },
                                                { "Selena Gomez & The Scene", "Round & Round" },
                                                { "Selena Gomez & The Scene", "A Year Without Rain" },
                                                { "Cee Lo Green", "F**k You (Forget You)" },
                                                { "Iyaz", "Solo" },
                                                { "Michael Jackson Duet With Akon", "Hold My Hand" },
                                                { "Jaron And The Long Road To Love", "Pray For You" },
                                                { "Jack Johnson", "You And Your Heart" },
                                                { "Ke$ha", "Your Love Is My Drug" },
                                                { "Ke$ha", "Take It Off" },
                                                { "Ke$ha", " We R Who We R" },
                                                { "Wiz Khalifa", "Black And Yellow" },
                                                { "Sean Kingston & Justin Bieber", "Eenie Meenie" },
                                                { "La Roux", "Bulletproof" },
                                                { "Lady Antebellum", "American Honey" },
                                                { "Lady Gaga", "Alejandro" },
                                                { "Cee Lo Green", "F**k You (Forget You)" },
                                                { "Adam Lambert", "Whataya Want From Me" },
                                                { "Adam Lambert", "If I Had You" },
                                                { "Miranda Lambert", "The House That Built Me" },
                                                { "Linkin Park", "The Catalyst" },
                                                { "Ludacris", "How Low" },
                                                { "Maroon 5", "Misery" },
                                                { "Bruno Mars", "Just The Way You Are" },
                                                { "Bruno Mars", "Grenade" },
                                                { "Edward Maya & Vika Jigulina", "Stereo Love" },
                                                { "John Mayer", "Heartbreak Warfare" },
                                                { "John Mayer", "Half Of My Heart" },
                                                { "Tim McGraw", "Felt Good On My Lips" },
                                                { "Nicki Minaj", "Your Love" },
                                                { "Nicki Minaj", "Right Thru Me" },
                                                { "Monica", "Everything To Me" },
                                                { "Nelly", "Just A Dream" },
                                                { "Neon Trees", "Animal" },
                                                { "Joe Nichols", "Gimmie That Girl" },
                                                { "Nickelback", "This Afternoon" },
                                                { "One Republic", "All The Right Moves" },
                                                { "One Republic", "Secrets" },
                                                { "Brad Paisley", "Water" },
                                                { "Paramore", "The Only Exception" },
                                                { "Christina Perri", "Jar Of Hearts" },
                                                { "Katy Perry", "Teenage Dream" },
                                                { "Katy Perry", "Not Like The Movies" },
                                                { "Kate Perry", "Firework" },
                                                { "Pink", "Glitter In The Air" },
                                                { "Pink", "Raise Your Glass" },
                                                { "Mike Posner", "Cooler Than Me" },
                                                { "Mike Posner", "Please Don't Go" },
                                                { "Rascal Flatts", "Why Wait" },
                                                { "The Ready Set", "Love Like Woe" },
                                                { "Rihanna", "Rude Boy" },
                                                { "Rihanna", "Only Girl (In The World)" },
                                                { "Darius Rucker", "Come Back Song" },
                                                { "The Script", "Breakeven" },
                                                { "Blake Shelton", "All About Tonight" },
                                                { "Shinedown", "If You Only Knew" },
                                                { "Shontelle", "Impossible" },
                                                { "Snoop Dogg", "I Wanna Rock" },
                                                { "Soulja Boy Tell'em", "Pretty Boy Swag" },
                                                { "Spose", "I'm Awesome" },
                                                { "Sugarland", "Stuck Like Glue" },
                                                { "Taylor Swift", "Today Was A Fairytale" },
                                                { "Taylor Swift", "Fearless" },
                                                { "Taylor Swift", "Mean" },
                                                { "Taylor Swift", "Back To December" },
                                                { "Taylor Swift", "Speak Now" },
                                                { "Train", "If It's Love" },
                                                { "Trey Songz", "Neighbors Know My Name" },
                                                { "Trey Songz", "Can't Be Friends" },
                                                { "Josh Turner", "Why Don't We Just Dance" },
                                                { "Uncle Cracker", "Smile" },
                                                { "Carrie Underwood", "Temporary Home" },
                                                { "Carrie Underwood", "Undo It" },
                                                { "Usher", "There Goes My Baby" },
                                                { "will.i.am & Nicki Minaj", "Check It Out" },
                                                { "Willow", "Whip My Hair" },
                                                { "Kanye West", "Power" },
                                                { "Yolanda Be Cool & Dcup", "We No Speak Americano" },
                                                { "Chris Young", "The Man I Want To Be" },
                                                { "Zac Brown Band", "Highway 20 Ride" },
                                                { "Zac Brown Band", "Free" }
                                              };

        #endregion

        /// <summary>
        /// Year of list index 0; the question adds the drawn index to it, so index 9 reads as 2009.
        /// Changing this value shifts every year printed without touching the tables or their
        /// order.
        /// </summary>
        private int startYear = 2000;
        /// <summary>
        /// Year tables in the order the constructor adds them; the position in this list is the
        /// year offset from startYear. generateWordChoices reads only from this list, draws a year
        /// with Rand.Next(Count) and a row with Rand.Next of the table's row count.
        /// </summary>
        private List<string[,]> songsByYear = new List<string[,]>();
        /// <summary>
        /// The three answer buttons in creation order: slot 0 on the left, slot 1 in the centre and
        /// lower, slot 2 on the right. generateWordChoices indexes it from 0 to 2, so it has to
        /// hold all three sprites before the first round is generated.
        /// </summary>
        private List<SpriteTypeWrapper> spriteChoices = new List<SpriteTypeWrapper>();
        /// <summary>
        /// Button that shows the right artist for the current round. LoadContent points it at slot
        /// 0 only so it is set before any round; generateWordChoices clears it and then sets it to
        /// whichever slot receives words[0]. The failure packages read this field when they are
        /// built, so it must already hold this round's correct button at that point.
        /// </summary>
        private SpriteTypeWrapper spriteChoiceCorrect = null;
        private StringWrapper wordCorrect = new StringWrapper();
        /// <summary>
        /// Question line naming the year, drawn in SmallFont above the title; questionStringSize
        /// holds its measured size for centring.
        /// </summary>
        private string questionString = "";

        /// <summary>
        /// Holds the song title from column 1 of the answer row, drawn in BigFont below the
        /// question. It stays empty until the first question is generated, and Draw uses that
        /// emptiness to skip both lines of text.
        /// </summary>
        private string questionStringSinger = "";
        /// <summary>
        /// Unscaled sizes returned by MeasureString, recomputed each time the matching string
        /// changes; Draw uses half of each as the origin, which centres the text on its position.
        /// </summary>
        private Vector2 questionStringSize;
        private Vector2 questionStringSingerSize;

        /// <summary>
        /// Gathers the year tables into songsByYear after base() has run; the add order below fixes
        /// which year each table is labelled with, and no sprites or content are touched here.
        /// </summary>
        public SubGameScreenGeneralKnowledgeMusicNoughties()
            : base()
        {
            // First table added becomes index 0, which the question reports as startYear, 2000.
            songsByYear.Add(songChoicesYear1);
            songsByYear.Add(songChoicesYear2);
            songsByYear.Add(songChoicesYear3);
            songsByYear.Add(songChoicesYear4);
            songsByYear.Add(songChoicesYear5);
            songsByYear.Add(songChoicesYear6);
            songsByYear.Add(songChoicesYear7);
            songsByYear.Add(songChoicesYear8);
            songsByYear.Add(songChoicesYear9);
            // Tenth and last table added, index 9; the list now has Count 10, so the year draw is
            // Rand.Next(10), giving 0 to 9 and questions from 2000 through 2009.
            songsByYear.Add(songChoicesYear10);
        }

        // preconditions - current sprite state
        // postconditions - game mode changed, sprite color changed
        private ConditionPackage createSelectedCorrectSpriteConditionPackage(SpriteTypeWrapper sprite)
        {
            // Package for the button that holds the right artist: its conditions and actions are
            // filled below and the whole package is returned for ScreenManager.ConditionManager,
            // which decides when to test it and apply the actions. The text passed to the
            // constructor is the package's label.
            ConditionPackage cp = new ConditionPackage("sprite selected success");
            // Compares the shared gameMode wrapper with GM_IN_PLAY, so the test is tied to the
            // round being live rather than to the selection alone.
            cp.conditionsContainer.conditions.Add(new TypeWrapperEqual("in play?", gameMode, new GameModeWrapper(GAME_MODE.GM_IN_PLAY)));
            // Tests this sprite's state bits against a bit array built from SS_MAX and
            // SS_SELECTED; the same test appears in the failure package, so success and failure
            // differ only in their actions.
            cp.conditionsContainer.conditions.Add(new TypeWrapperOr("selected?", sprite.spriteState, Helper.NewBitArrayWrapper((int)SPRITE_STATE.SS_MAX, (int)SPRITE_STATE.SS_SELECTED)));
            // Writes GM_ROUND_SUCCESS into gameModeNew, not into gameMode; the change is staged in
            // the separate wrapper, and turning it into the current mode is left to the base
            // class.
            cp.actionsContainer.actions.Add(new ActionAssignmentEquals(gameModeNew, new GameModeWrapper(GAME_MODE.GM_ROUND_SUCCESS)));
            // Only colorTarget changes here; the reset in generateWordChoices sets both color and
            // colorTarget back to semi-transparent white for the next round.
            cp.actionsContainer.actions.Add(new ActionAssignmentEquals(sprite.colorTarget, new ColorWrapper(ScreenManager.ColorCorrect)));
            return cp;
        }

        private ConditionPackage createSelectedIncorrectSpriteConditionPackage(SpriteTypeWrapper sprite)
        {
            // Package for each wrong button: the same two tests as the success package, but the
            // actions stage GM_ROUND_FAILED, tint the chosen button with ColorIncorrect and tint
            // the correct button with ColorCorrect so the answer is revealed.
            ConditionPackage cp = new ConditionPackage("sprite selected failure");
            cp.conditionsContainer.conditions.Add(new TypeWrapperEqual("in play?", gameMode, new GameModeWrapper(GAME_MODE.GM_IN_PLAY)));
            cp.conditionsContainer.conditions.Add(new TypeWrapperOr("selected?", sprite.spriteState, Helper.NewBitArrayWrapper((int)SPRITE_STATE.SS_MAX, (int)SPRITE_STATE.SS_SELECTED)));
            // Staged in gameModeNew, as in the success package, so the same base-class step
            // applies the failed mode.
            cp.actionsContainer.actions.Add(new ActionAssignmentEquals(gameModeNew, new GameModeWrapper(GAME_MODE.GM_ROUND_FAILED)));
            // Marks the button that was selected, which is the sprite this package was built for.
            cp.actionsContainer.actions.Add(new ActionAssignmentEquals(sprite.colorTarget, new ColorWrapper(ScreenManager.ColorIncorrect)));
            // Dereferences spriteChoiceCorrect while the package is being built, so the field must
            // hold this round's correct button first; generateWordChoices meets this by building
            // the success package in the first pass of its loop and failure packages only in later
            // passes.
            cp.actionsContainer.actions.Add(new ActionAssignmentEquals(spriteChoiceCorrect.colorTarget, new ColorWrapper(ScreenManager.ColorCorrect)));
            return cp;
        }

        /// <summary>
        /// Builds three answer slots, each with a control icon to its left, registers them with the
        /// sprite and condition managers, and then starts the first round. base.LoadContent runs
        /// first, and OnStartRound comes last because generateWordChoices writes into the three
        /// sprites made here.
        /// </summary>
        public override void LoadContent()
        {
            base.LoadContent();

            // Sets the inherited help text to an empty string; HelpMessage still returns its own
            // prompt.
            helpString.assignment_equals(new StringWrapper(""));

            // One texture is shared by all three buttons, and its width and height become each
            // wrapper's size arguments.
            Texture2D choiceTexture = ScreenManager.TextureManager.Get("choiceLong");

            // The loop variable is the slot number from 0 to 2; it decides the position, the
            // controller condition and the control icon of each slot.
            for (int iterator = 0; iterator < 3; ++iterator)
            {
                // X steps by a quarter of the screen width and the middle slot sits lower: at 1280
                // by 720 the centres are (320, 468), (640, 576) and (960, 468), since 0.65 times
                // 720 is 468 and 0.8 times 720 is 576.
                Vector2 spritePosition = new Vector2(ScreenHelper.screenWidth * 0.25f + (iterator * ScreenHelper.screenWidth * 0.25f), iterator != 1 ? ScreenHelper.screenHeight * 0.65f : ScreenHelper.screenHeight * 0.8f);

                // Choice sprites start selectable and visible, use SmallFont with black text, and
                // start and end in ColorWhiteSemiTransparent, the same color generateWordChoices
                // resets them to each round.
                SpriteCreation spriteCreationChoice = new SpriteCreation(spritePosition, Helper.NewSpriteStateSelectableAndVisible(), ScreenManager.TextureManager, ScreenManager.SmallFont, Color.Black, SpriteCreation.DEFAULT_ALPHA_START, SpriteCreation.DEFAULT_ALPHA_TARGET, SpriteCreation.DEFAULT_ALPHA_TIME, SpriteCreation.DEFAULT_SCALE_START, SpriteCreation.DEFAULT_SCALE_TARGET, 1000, ScreenManager.ColorWhiteSemiTransparent, ScreenManager.ColorWhiteSemiTransparent, SpriteCreation.DEFAULT_COLOR_TIME);
                // Starts with the text "<undefined>", which generateWordChoices replaces with an
                // artist name when a round is generated.
                SpriteTypeWrapper spriteChoice = new SpriteTypeWrapper(spriteCreationChoice, new StringWrapper("<undefined>"), choiceTexture, 1.0f, choiceTexture.Width, choiceTexture.Height);
                // True only on the first pass, so slot 0 becomes spriteChoiceCorrect and the field
                // is set before any round is built.
                if (null == spriteChoiceCorrect)
                {
                    spriteChoiceCorrect = spriteChoice;
                }
                // Appended in loop order, so the list position equals the slot number used for
                // position and control.
                spriteChoices.Add(spriteChoice);
                // Registers the inherited controller condition for this slot number and sprite;
                // this happens once per slot at load time, while the round packages are added
                // again every round.
                ScreenManager.ConditionManager.Add(createXboxControllerSpriteCondition(iterator, spriteChoice));

                #region Add sprites
                // Add the control sprite
                SpriteCreation spriteCreationControlS = new SpriteCreation(new Vector2(spritePosition.X - ScreenHelper.screenWidth * 0.195f, spritePosition.Y), Helper.NewSpriteStateVisible(), ScreenManager.TextureManager, ScreenManager.SmallFont, Color.White);
                // The icon sits 0.195 screen widths left of its button at the same height, which
                // is 249.6 pixels at width 1280, so slot 0's icon is at x 70.4.
                // XboxControlFromIterator picks the control from the same slot number the
                // controller condition above uses.
                SpriteXBoxControl spriteControl = new SpriteXBoxControl(spriteCreationControlS, XboxControlFromIterator(iterator));
                ScreenManager.SpriteManager.Add(spriteControl);
                #endregion

                // Added after its control icon in each pass, so the sprite manager receives icon
                // and button in turn for slots 0, 1 and 2.
                ScreenManager.SpriteManager.Add(spriteChoice);
            }

            // Runs after all three buttons exist; if no rounds are left, OnStartRound returns and
            // the question text stays empty.
            OnStartRound();
        }

        /// <summary>
        /// Defers entirely to the base unload and adds no teardown of its own.
        /// </summary>
        public override void UnloadContent()
        {
            base.UnloadContent();
        }

        /// <summary>
        /// Builds one question: draws a year different from the previous round's, draws an answer
        /// row whose artist and title both fit their limits, collects two distractor artists from
        /// the same year, spreads the three names over the buttons from a random starting slot,
        /// registers one success and two failure packages, and prepares the question strings and
        /// their sizes.
        /// </summary>
        private void generateWordChoices()
        {
            // choose an year
            int yearMax = songsByYear.Count;
            // Starting from the previous value only gives the variable something before the
            // do-while; the loop replaces it on its first pass.
            int yearIndex = previousRoundAnswerIndex;
            do
            {
                // Redraws while the result equals the last round's year, so consecutive rounds
                // never share a year; with ten tables each draw repeats with a chance of 1 in 10.
                // If previousRoundAnswerIndex lies outside 0 to 9, the first draw is always kept.
                yearIndex = ScreenManager.Rand.Next(yearMax);
            } while (yearIndex == previousRoundAnswerIndex);
            // Saved in the inherited field so the next round's draw can avoid this year.
            previousRoundAnswerIndex = yearIndex;

            // Length of a two-dimensional array counts every element, rows times columns; with two
            // columns, halving gives the row count, so a table of 80 rows has Length 160 and
            // songMax 80, and Rand.Next(songMax) yields row 0 to 79.
            int songMax = songsByYear[yearIndex].Length / 2;

            // choose a song that has valid length
            int singerCorrect = -1;
            bool ok = false;
            do
            {
                // Draws any row of the chosen year and keeps drawing until both strings fit; the
                // artist limit matches the one distractors must meet, and the title limit applies
                // because this row's title is the one drawn as the question.
                singerCorrect = ScreenManager.Rand.Next(songMax);
                ok = true;
                // Both tests use strict less-than, so an artist or title whose length equals its
                // limit is rejected just like a longer one.
                ok &= songsByYear[yearIndex][singerCorrect, 0].Length < MAX_STR_LEN_WORD_CHOICE;
                ok &= songsByYear[yearIndex][singerCorrect, 1].Length < MAX_STR_LEN_SONG_CHOICE;
            } while (!ok);

            // Parallel lists: singerChoices holds row indexes and words holds artist text, with
            // index 0 of both being the correct answer; the spreading loop below relies on
            // words[0] being correct.
            List<int> singerChoices = new List<int>();
            List<string> words = new List<string>();
            singerChoices.Add(singerCorrect);
            // Added first so words[0] is the right artist, which later becomes
            // spriteChoiceCorrect.
            words.Add(songsByYear[yearIndex][singerCorrect, 0]);
            // random, distinct choices from this years choices until there are 3
            do
            {
                // Distractors come from the same year's table. A drawn row is kept only if it is a
                // different row, its title differs from the answer's title ignoring case, its
                // artist text is not already chosen, and that artist is short enough; otherwise
                // another row is drawn until three names are held.
                int choice = ScreenManager.Rand.Next(songMax);
                string songWord = songsByYear[yearIndex][choice, 0];
                // another artist of the same song title would be right too
                if (!singerChoices.Contains(choice) && !songsByYear[yearIndex][choice, 1].Equals(songsByYear[yearIndex][singerCorrect, 1], StringComparison.OrdinalIgnoreCase))
                {
                    // List.Contains uses ordinal, case-sensitive string equality here, so "Usher"
                    // blocks only another exact "Usher", while different case, extra spaces or
                    // added credits count as new names.
                    if (!words.Contains(songWord))
                    {
                        // Only the artist length is checked for distractors, because their titles
                        // are never shown.
                        if (songWord.Length < MAX_STR_LEN_WORD_CHOICE)
                        {
                            singerChoices.Add(choice);
                            words.Add(songWord);
                        }
                    }
                }
            } while (singerChoices.Count < 3);

            // Random starting slot for the correct artist. With three names and a start of 1,
            // words[0] goes to slot 1, words[1] to slot 2, the index then wraps to 0 and words[2]
            // goes to slot 0, so the answer can sit in any slot.
            int indexSprite = ScreenManager.Rand.Next(singerChoices.Count);

            // Cleared so that the first slot filled below becomes the correct one; the null test
            // in the loop depends on this reset.
            spriteChoiceCorrect = null;
            for (int iterator = 0; iterator < singerChoices.Count; ++iterator)
            {
                // Picks the slot by the rotating index, not by the loop counter, which keeps the
                // random placement while still walking words in order.
                SpriteTypeWrapper s = spriteChoices[indexSprite];
                // Puts this word's artist text on the button, replacing last round's text or the
                // "<undefined>" text set in LoadContent.
                s.value().assignment_equals(new StringWrapper(words[iterator]));
                // Puts the button's state bits back to selectable and visible for the new round,
                // with the same helper family LoadContent used when the buttons were created.
                Helper.SetSpriteStateSelectableAndVisible(s.spriteState);
                // Both the current color and colorTarget go back to semi-transparent white, so
                // neither keeps the ColorCorrect or ColorIncorrect tint that last round's package
                // actions wrote into colorTarget.
                s.colorTarget.value = ScreenManager.ColorWhiteSemiTransparent;
                s.color.value = ScreenManager.ColorWhiteSemiTransparent;
                
                // Null only on the first pass, which handles words[0], so the correct button is
                // recorded and given its packages before any failure package needs it.
                if (null == spriteChoiceCorrect)
                {
                    spriteChoiceCorrect = s;
                    // Two packages are tied to the correct button each round: the inherited
                    // round-score-zero package and the success package built above.
                    ScreenManager.ConditionManager.Add(createRoundScoreZeroConditionPackage(spriteChoiceCorrect));
                    ScreenManager.ConditionManager.Add(createSelectedCorrectSpriteConditionPackage(spriteChoiceCorrect));
                }
                else
                {
                    // Every other button gets a failure package, which also captures the correct
                    // button so it can be tinted as the answer.
                    ScreenManager.ConditionManager.Add(createSelectedIncorrectSpriteConditionPackage(s));
                }

                // Advances to the next slot and wraps at the number of choices, so three passes
                // touch three different slots.
                indexSprite++;
                if (indexSprite == singerChoices.Count) { indexSprite = 0; }
            }

            // The year is startYear plus the drawn index; drawing index 3 gives "Who released this
            // song in 2003?".
            questionString = "Who released this song in " + (startYear + yearIndex).ToString() + "?";
            // Measured with SmallFont, the same font Draw uses for this line, so the origin
            // derived from it centres the text.
            questionStringSize = ScreenManager.SmallFont.MeasureString(questionString);

            // Title from column 1 of the answer row; this is the string Draw's emptiness check
            // looks at.
            questionStringSinger = songsByYear[yearIndex][singerCorrect, 1];
            // Measured with BigFont to match the font Draw uses for the title.
            questionStringSingerSize = ScreenManager.BigFont.MeasureString(questionStringSinger);
        }

        /// <summary>
        /// Adds nothing to the base update; round changes are driven by OnStartRound and the
        /// condition packages.
        /// </summary>
        public override void Update(GameModelTime gameModelTime, bool otherScreenHasFocus, bool coveredByOtherScreen)
        {
            base.Update(gameModelTime, otherScreenHasFocus, coveredByOtherScreen);
        }

        /// <summary>
        /// Input handling is passed to the base handler, which this screen does not extend with
        /// selection logic of its own.
        /// </summary>
        public override void HandleInput(InputState input)
        {
            base.HandleInput(input);

            if (0 == acceptDPad.value) // in play?
            {
            }
        }

        /// <summary>
        /// Lets the base draw first, then draws the question and title in a separate sprite batch
        /// so the text lands on top of whatever the base rendered before it.
        /// </summary>
        public override void Draw(GameModelTime gameModelTime)
        {
            base.Draw(gameModelTime);

            SpriteBatch spriteBatch = ScreenManager.SpriteBatch;
            // A default Begin is enough here because only two strings are drawn in this batch.
            spriteBatch.Begin();

            // Empty only before the first question is generated, so nothing is printed until a
            // round exists.
            if (questionStringSinger != "")
            {
                // The origin is half the unscaled measured size, so the text is centred on its
                // position at any textScale; at 1280 by 720 with a measured width of 400, the
                // centre is (640, 252) and at scale 1 the line spans x 440 to 840.
                spriteBatch.DrawString(ScreenManager.SmallFont, questionString, new Vector2(ScreenHelper.screenWidth * 0.5f, ScreenHelper.screenHeight * 0.35f), Color.Black, 0.0f, new Vector2(questionStringSize.X * 0.5f, questionStringSize.Y * 0.5f), ScreenManager.textScale, SpriteEffects.None, 0.0f);
                // Title drawn larger at 0.45 of the screen height, below the question at 0.35; at
                // height 720 that places it at y 324 against the question's 252.
                spriteBatch.DrawString(ScreenManager.BigFont, questionStringSinger, new Vector2(ScreenHelper.screenWidth * 0.5f, ScreenHelper.screenHeight * 0.45f), Color.Black, 0.0f, new Vector2(questionStringSingerSize.X * 0.5f, questionStringSingerSize.Y * 0.5f), ScreenManager.textScale, SpriteEffects.None, 0.0f);
            }

            // Ends the batch so both strings are flushed before the frame continues.
            spriteBatch.End();
        }

        /// <summary>
        /// Starts a new round only while rounds remain: the base round setup runs first and a new
        /// question is generated after it.
        /// </summary>
        protected override void OnStartRound()
        {
            // With no rounds left, neither the base setup nor a new question happens, and the last
            // question strings stay in place for Draw.
            if (0 == roundsLeftToPlay.value) { return; }

            // Runs before generateWordChoices, so whatever per-round setup the base performs
            // happens before this round's packages are registered.
            base.OnStartRound();
            // Fills the buttons, registers this round's packages and sets the question text.
            generateWordChoices();
        }

        /// <summary>
        /// Fixed prompt for this sub-game, separate from the helpString that LoadContent sets to
        /// empty.
        /// </summary>
        public override string HelpMessage()
        {
            return "Who released the song?";
        }

        /// <summary>
        /// Display name of this sub-game; the decade it names matches startYear.
        /// </summary>
        public override string ToString()
        {
            return "General Knowledge: Music 2000's";
        }

        /// <summary>
        /// Tag that identifies this screen among the sub-game types.
        /// </summary>
        public override SUBGAME_TYPE SubGameType()
        {
            return SUBGAME_TYPE.ST_GENERAL_KNOWLEDGE_MUSIC_NOUGHTIES;
        }

        /// <summary>
        /// Starting score by difficulty: easy gives 20000, medium 10000, and any other setting
        /// 5000, so easier settings begin with more points.
        /// </summary>
        public override int StartingScore()
        {
            switch (OptionsMenuScreen.currentDifficulty)
            {
                case DIFFICULTY.D_EASY:
                    return 20000;
                case DIFFICULTY.D_MEDIUM:
                    return 10000;
                default:
                    // Covers every difficulty other than easy and medium, including any value
                    // added to DIFFICULTY later.
                    return 5000;
            }
        }
    }
}
