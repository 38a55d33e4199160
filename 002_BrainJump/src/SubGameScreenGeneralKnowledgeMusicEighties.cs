/*
 * Runs a multiple-choice quiz round: it shows a song title from one of ten tables, one per year,
 * and the player picks which of three artists released it that year. The constructor puts the ten
 * tables into songsByYear in year order. LoadContent then builds three answer sprites, each with a
 * controller-button icon, and calls OnStartRound, which calls generateWordChoices. That method
 * picks a year and a song, fills the sprites with the correct artist and two others in rotated
 * order, registers condition packages that turn a selection into success or failure, and caches
 * the question text that Draw renders.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Core;
using System;
using System.Collections.Generic;


namespace BrainJump
{
    /// <summary>
    /// Quiz screen built on SubGameScreen. It also uses members it does not declare:
    /// previousRoundAnswerIndex, MAX_STR_LEN_WORD_CHOICE, MAX_STR_LEN_SONG_CHOICE,
    /// roundsLeftToPlay, gameMode, gameModeNew, helpString and acceptDPad. Their values are set
    /// outside the code shown here, so the length limits and round counts that affect which songs
    /// can be picked are not visible in this class.
    /// </summary>
    class SubGameScreenGeneralKnowledgeMusicEighties : SubGameScreen
    {
        /// <summary>
        /// Answer pool for songsByYear index 0, so its question is labelled startYear + 0. Each row
        /// is {artist, title}: column 0 becomes the text on an answer sprite and column 1 is the
        /// title shown large as the question. Rows must keep exactly two columns, because
        /// generateWordChoices counts songs as Length / 2. An artist may appear on many rows; the
        /// distractor check only stops the same artist string from showing twice in one round.
        /// </summary>
        private string[,] songChoicesYear1 = {
            {"Air Supply","Lost In Love"},
            {"Air Supply", "All Out Of Love"},
            {"Air Supply", "Every Woman In The World"},
            {"Ambrosia", "Biggest Part Of Me"},
            {"Ambrosia", "You're The Only Woman (You And I)"},
            {"Pat Benatar", "Hit Me With Your Best Shot"},
            {"George Benson", "Give Me The Night"},
            {"Blondie", "Call Me"},
            {"Blondie", "The Tide Is High"},
            {"Boz Scaggs", "Breakdown Dead Ahead"},
            {"Boz Scaggs", "Look What You've Done To Me"},
            {"The Brothers Johnson", "Stomp!"},
            {"Rocky Burnette", "Tired Of Toein' The Line"},
            {"Irene Cara", "Fame"},
            {"Kim Carnes", "More Love"},
            {"The Charlie Daniels Band", "In America"},
            {"Christopher Cross", "Ride Like The Wind"},
            {"Christopher Cross", "Sailing"},
            {"Christopher Cross", "Never Be The Same"},
            {"Devo", "Whip It"},
            {"Neil Diamond", "Love On The Rocks"},
            {"The Doobie Brothers", "Real Love"},
            {"Charlie Dore", "Pilot Of The Airwaves"},
            {"Dr. Hook", "Sexy Eyes"},
            {"Robbie Dupree", "Steal Away"},
            {"Robbie Dupree", "Hot Rod Hearts"},
            {"The Eagles", "The Long Run"},
            {"The Eagles", "I Can't Tell You Why"},
            {"The Electric Light Orchestra", "I'm Alive"},
            {"The Electric Light Orchestra", "All Over The World"},
            {"Fleetwood Mac", "Sara"},
            {"Dan Fogelberg", "Longer"},
            {"Steve Forbert", "Romeo's Tune"},
            {"Genesis", "Misunderstanding"},
            {"Andy Gibb", "Desire"},
            {"Larry Graham", "One In A Million You"},
            {"Daryl Hall & John Oates", "You've Lost That Lovin' Feeling"},
            {"Heart", "Tell It Like It Is"},
            {"Rupert Holmes", "Him"},
            {"Jermaine Jackson", "Let's Get Serious"},
            {"Michael Jackson", "Off The Wall"},
            {"Michael Jackson", "She's Out Of My Life"},
            {"The Jacksons", "Lovely One"},
            {"Jefferson Starship", "Jane"},
            {"Billy Joel", "You May Be Right"},
            {"Billy Joel", "It's Still Rock And Roll To Me"},
            {"Elton John", "Little Jeannie"},
            {"Carole King", "One Fine Day"},
            {"Kool & The Gang", "Too Hot"},
            {"Johnny Lee", "Lookin' For Love"},
            {"John Lennon", "(Just Like) Starting Over"},
            {"Lipps Inc.", "Funkytown"},
            {"Kenny Loggins", "This Is It"},
            {"Kenny Loggins", "I'm Alright"},
            {"The Manhattans", "Shining Star"},
            {"Benny Mardones", "Into The Night"},
            {"Paul McCartney", "Coming Up"},
            {"Bette Midler", "The Rose"},
            {"Stephanie Mills", "Never Knew Love Like This Before"},
            {"Anne Murray", "Daydream Believer"},
            {"The Nitty Gritty Dirt Band ", "An American Dream"},
            {"Gary Numan", "Cars"},
            {"Tom Petty & The Heartbreakers", "Don't Do Me Like That"},
            {"Tom Petty & The Heartbreakers", "Refugee"},
            {"Pink Floyd", "Another Brick In The Wall"},
            {"The Pointer Sisters", "He's So Shy"},
            {"Billy Preston & Syreeta", "With You I'm Born Again"},
            {"The Pretenders", "Brass In Pocket"},
            {"Prince", "I Wanna Be Your Lover"},
            {"Pure Prairie League", "Let Me Love You Tonight"},
            {"Queen", "Crazy Little Thing Called Love"},
            {"Queen", "Another One Bites The Dust"},
            {"Eddie Rabbitt", "Drivin' My Life Away"},
            {"Cliff Richard", "Dreaming"},
            {"Smokey Robinson", "Cruisin'"},
            {"Kenny Rogers", "Coward Of The County"},
            {"Kenny Rogers", "Lady"},
            {"Kenny Rogers & Kim Carnes", "Don't Fall In Love With A Dreamer"},
            {"The Rolling Stones", "Emotional Rescue"},
            {"Linda Ronstadt", "How Do I Make You"},
            {"Linda Ronstadt", "Hurt So Bad"},
            {"Diana Ross", "Upside Down"},
            {"Diana Ross", "I'm Comin' Out"},
            {"Diana Ross", "It's My Turn"},
            {"Jimmy Ruffin", "Hold On To My Love"},
            {"Leo Sayer", "More Than I Can Say"},
            {"Bob Seger & The Silver Bullet Band", "Fire Lake"},
            {"Bob Seger & The Silver Bullet Band", "Against The Wind"},
            {"Bob Seger & The Silver Bullet Band", "You'll Accomp'ny Me"},
            {"Shalamar", "The Second Time Around"},
            {"Carly Simon", "Jesse"},
            {"Paul Simon", "Late In The Evening"},
            {"The S.O.S. Band", "Take Your Time (Do It Right) (Pt. 1)"},
            {"The Spinners", "Cupid/I've Loved You For A Long Time"},
            {"Bruce Springsteen", "Hungry Heart"},
            {"Rod Stewart", "Passion"},
            {"Barbra Streisand", "Woman In Love"},
            {"Barbra Streisand & Barry Gibb", "Guilty"},
            {"Donna Summer", "On The Radio"},
            {"Donna Summer", "The Wanderer"},
            {"Supertramp", "Dreamer"},
            {"Al Thomson", "Take A Little Rhythm"},
            {"Pete Townshend", "Let My Love Open The Door"},
            {"Dionne Warwick", "Deja Vu"},
            {"Stevie Wonder", "Master Blaster (Jammin')"}
        };

        /// <summary>
        /// Pool for songsByYear index 1, labelled startYear + 1. A title or artist that also
        /// appears in another table has no effect, because each round draws all three choices from
        /// one table only. Within this table, a row whose title matches the correct title, ignoring
        /// case, is never used as a wrong choice, even when its artist differs.
        /// </summary>
        private string[,] songChoicesYear2 = {
            {"Abba", "The Winner Takes It All"},
            {"Air Supply", "Every Woman In The World"},
            {"Air Supply", "The One That You Love"},
            {"Air Supply", "Here I Am (Just When You Thought I Was Over You)"},
            {"The Alan Parsons Project", "Games People Play"},
            {"The Alan Parsons Project", "Time"},
            {"Marty Balin", "Hearts"},
            {"The Beach Boys", "The Beach Boys Medley"},
            {"George Benson", "Turn Your Love Around"},
            {"Blondie", "Rapture"},
            {"Gary U.S. Bonds", "This Little Girl"},
            {"Lindsey Buckingham", "Trouble"},
            {"Kim Carnes", "Bette Davis Eyes"},
            {"The Carpenters", "Touch Me When We're Dancing"},
            {"Champaign", "How 'Bout Us"},
            {"Eric Clapton", "I Can't Stand It"},
            {"The Climax Blues Band", "I Love You"},
            {"The Commodores", "Lady You Bring Me Up"},
            {"The Commodores", "Oh No"},
            {"Christopher Cross", "Arthur's Theme (Best That You Can Do)"},
            {"Pablo Cruise", "Cool Love"},
            {"Neil Diamond", "Hello Again"},
            {"Neil Diamond", "America"},
            {"Neil Diamond", "Yesterday's Songs"},
            {"Sheena Easton", "Morning Train (9 To 5)"},
            {"Sheena Easton", "Modern Girl"},
            {"Sheena Easton", "For Your Eyes Only"},
            {"The Electric Light Orchestra", "Hold On Tight"},
            {"Dan Fogelberg", "Same Old Lang Syne"},
            {"Dan Fogelberg", "Hard To Say"},
            {"Foreigner", "Urgent"},
            {"Foreigner", "Waiting For A Girl Like You"},
            {"The Four Tops", "When She Was My Girl"},
            {"Franke & The Knockouts", "Sweetheart"},
            {"Andy Gibb", "Time Is Time"},
            {"Terry Gibbs", "Somebody's Knockin'"},
            {"The Greg Kihn Band", "The Breakup Song (They Don't Write 'Em)"},
            {"Daryl Hall & John Oats", "Kiss On My List "},
            {"Daryl Hall & John Oats", "You Make My Dreams"},
            {"Daryl Hall & John Oats", "Private Eyes"},
            {"Daryl Hall & John Oats", "I Can't Go For That (No Can Do)"},
            {"George Harrison", "All Those Years Ago"},
            {"J. Geils Band", "Centerfold"},
            {"Rick James", "Super Freak"},
            {"Al Jarreau", "We're In This Love Together"},
            {"Journey", "Who's Crying Now"},
            {"Journey", "Don't Stop Believing"},
            {"Kool & The Gang", "Celebration"},
            {"John Lennon", "Woman"},
            {"John Lennon", "Watching The Wheels"},
            {"The Little River Band", "The Night Owls"},
            {"Manhattan Transfer", "The Boy From New York City"},
            {"Barry Manilow", "I Made It Through The Rain"},
            {"Barry Manilow", "The Old Songs"},
            {"Don McLean", "Crying"},
            {"Delbert McClinton", "Giving It Up For Your Love"},
            {"Ronnie Milsap", "(There's) No Gettin' Over Me"},
            {"The Moody Blues", "Gemini Dream"},
            {"Juice Newton", "Queen Of Hearts"},
            {"Juice Newton", "The Sweetest Thing (I've Ever Known)"},
            {"Julie Newton", "Angel Of The Morning"},
            {"Stevie Nicks", "Leather And Lace"},
            {"The Oak Ridge Boys", "Elvira"},
            {"Dolly Parton", "9 To 5"},
            {"The Pointer Sisters", "Slow Hand"},
            {"The Police", "Don't Stand So Close To Me"},
            {"The Police", "Every Little Thing She Does Is Magic"},
            {"Quarterflash", "Harden My Heart"},
            {"Eddie Rabbit", "I Love A Rainy Night"},
            {"Eddie Rabbit", "Step By Step"},
            {"Smokey Robinson", "Being With You"},
            {"Kenny Rogers", "I Don't Need You"},
            {"Kenny Rogers", "Share Your Love"},
            {"The Rolling Stones", "Start Me Up"},
            {"Diana Ross", "Why Do Fools Fall In Love"},
            {"Santana", "Winning"},
            {"Boz Scaggs", "Miss Sun"},
            {"John Schneider", "It's Now Or Never"},
            {"Bob Seger & The Silver Bullet Band", "Tryin' To Live My Life Without You"},
            {"REO Speedwagon", "Keep On Loving You"},
            {"REO Speedwagon", "Take It On the Run"},
            {"Rick Springfield", "Jessie's Girl"},
            {"Rick Springfield", "I've Done Everything For You"},
            {"Stars On 45", "Stars On 45 (Medley)"},
            {"Steely Dan", "Hey Nineteen"},
            {"Rod Stewart", "Young Turks"},
            {"Barbra Streisand", "Comin' In And Out Of Your Life"},
            {"Styx", "The Best Of Times"},
            {"Styx", "Too Much Time On My Hands"},
            {"Taste Of Honey", "Sukiyaki"},
            {"Tierra", "Together"},
            {"Gino Vannelli", "Living Inside Myself"},
            {"Grover Washington Jr.", "Just The Two Of Us"},
            {"Steve Winwood", "While You See A Chance"},
            {"Stevie Wonder", "I Ain't Gonna Stand For It"},
            {"Gary Wright", "Really Wanna Know You"}
        };

        /// <summary>
        /// Pool for songsByYear index 2. A row whose artist string is at least
        /// MAX_STR_LEN_WORD_CHOICE characters long can be neither the answer nor a wrong choice. A
        /// row whose title is at least MAX_STR_LEN_SONG_CHOICE long can never be the question, but
        /// its artist can still appear as a wrong choice if the artist passes the word limit.
        /// </summary>
        private string[,] songChoicesYear3 = {
            {"38 Special", "Caught Up In You"},
            {"Air Supply", "Sweet Dreams"},
            {"Air Supply", "Even The Nights Are Better"},
            {"The Alan Parsons Project", "Eye In The Sky"},
            {"America", "You Can Do Magic"},
            {"Asia", "Heat Of The Moment"},
            {"Toni Basil", "Mickey"},
            {"The Beatles", "The Beatles Movie Medley"},
            {"Pat Benatar", "Shadows Of The Night"},
            {"Laura Branigan", "Gloria"},
            {"Jackson Browne", "Somebody's Baby"},
            {"The Cars", "Shake It Up"},
            {"Charlene", "I've Never Been To Me"},
            {"Chicago", "Hard To Say I'm Sorry"},
            {"Clash", "Rock The Casbah"},
            {"Joe Cocker & Jennifer Warnes", "Up Where We Belong"},
            {"John Cougar", "Hurts So Good"},
            {"John Cougar", "Jack & Diane"},
            {"Paul Davis", "Cool Night"},
            {"Paul Davis", "'65 Love Affair"},
            {"The Dazz Band", "Let It Whip"},
            {"Neil Diamond", "Heartlight"},
            {"Sheena Easton", "You Could Have Been With Me"},
            {"Roberta Flack", "Making Love"},
            {"Fleetwood Mac", "Hold Me"},
            {"Fleetwood Mac", "Gypsy"},
            {"Flock Of Seagulls", "I Ran (So Far Away)"},
            {"Dan Fogelberg", "Leader Of The Band"},
            {"Glenn Frey", "The One You Love"},
            {"Marvin Gaye", "Sexual Healing"},
            {"Greg Guidry", "Goin' Down"},
            {"Van Halen", "(Oh) Pretty Woman"},
            {"Daryl Hall & John Oates", "Did It In A Minute"},
            {"Daryl Hall & John Oates", "Maneater"},
            {"Don Henley", "Dirty Laundry"},
            {"Bertie Higgins", "Key Largo"},
            {"The Human League", "Don't You Want Me"},
            {"Joe Jackson", "Steppin' Out"},
            {"Joan Jett & The Blackhearts", "I Love Rock 'n' Roll"},
            {"Joan Jett & The Blackhearts", "Crimson And Clover"},
            {"Elton John", "Empty Garden (Hey Hey Johnny)"},
            {"Elton John", "Blue Eyes"},
            {"Quincy Jones/James Ingram", "One Hundred Ways"},
            {"Journey", "Open Arms"},
            {"Kool & The Gang", "Get Down On It"},
            {"Huey Lewis & The News", "Do You Believe In Love"},
            {"The Little River Band", "Take It Easy On Me"},
            {"The Little River Band", "Man On Your Mind"},
            {"Melissa Manchester", "You Should Hear How She Talks About You"},
            {"Paul McCartney", "Take It Away"},
            {"Paul McCartney & Stevie Wonder", "Ebony And Ivory"},
            {"Paul McCartney & Michael Jackson", "The Girl Is Mine"},
            {"Michael McDonald", "I Keep Forgettin' (Everytime You're Near)"},
            {"Men At Work", "Who Can It Be Now? "},
            {"Men At Work", "Down Under"},
            {"Ronnie Milsap", "Any Day Now"},
            {"Eddie Money", "Think I'm In Love"},
            {"The Motels", "Only The Lonely"},
            {"Willie Nelson", "Always On My Mind"},
            {"Juice Newton", "Love's Been A Little Bit Hard On Me"},
            {"Juice Newton", "Break It To Me Gently"},
            {"Stevie Nicks", "Edge Of Seventeen (Just Like The White Winged Dove)"},
            {"The Oak Ridge Boys", "Bobbie Sue"},
            {"Ray Parker Jr.", "The Other Woman"},
            {"The Pointer Sisters", "Should I Do It"},
            {"The Pointer Sisters", "American Music"},
            {"The Police", "Spirits In The Material World"},
            {"Quarterflash", "Find Another Fool"},
            {"Queen", "Body Language"},
            {"Eddie Rabbitt", "Someone Could Lose A Heart Tonight"},
            {"Eddie Rabbitt", "You And I"},
            {"REO Speedwagon", "Keep The Fire Burnin'"},
            {"Lionel Richie", "Truly"},
            {"Kenny Rogers", "Through The Years"},
            {"Kenny Rogers", "Love Will Turn You Around"},
            {"The Rolling Stones", "Waiting On A Friend"},
            {"Diana Ross", "Mirror Mirror"},
            {"Diana Ross", "Muscles"},
            {"The Royal Philharmonic Orchestra", "Hooked On Classics"},
            {"Santana", "Hold On"},
            {"Soft Cell", "Tainted Love"},
            {"Rick Springfield", "Don't Talk To Strangers"},
            {"Steel Breeze", "You Don't Want Me Anymore"},
            {"The Steve Miller Band", "Abracadabra"},
            {"The Stray Cats", "Rock This Town"},
            {"Donna Summer", "Love Is In Control (Finger On The Trigger)"},
            {"Supertramp", "It's Raining Again"},
            {"Survivor", "Eye Of The Tiger"},
            {"Sylvia", "Nobody"},
            {"Toto", "Rosanna"},
            {"Dionne Warwick", "Heartbreaker"},
            {"Deniece Williams", "It's Gonna Take A Miracle"},
            {"Stevie Wonder", "That Girl"},
            {"Stevie Wonder", "Do I Do"}
        };

        /// <summary>
        /// Pool for songsByYear index 3. Artist strings are matched by plain string equality when
        /// wrong choices are kept distinct. Every character, including spaces and letter case,
        /// therefore counts both for that match and for the MAX_STR_LEN_WORD_CHOICE length test.
        /// </summary>
        private string[,] songChoicesYear4 = {
            {"Adam Ant", "Goody Two Shoes"},
            {"Bryan Adams", "Straight From The Heart"},
            {"After The Fire", "Der Kommissar"},
            {"Air Supply", "Making Love Out Of Nothing At All"},
            {"Asia", "Don't Cry"},
            {"Patti Austin With James Ingram", "Baby Come To Me"},
            {"Pat Benatar", "Love Is A Battlefield"},
            {"David Bowie", "Let's Dance"},
            {"David Bowie", "China Girl"},
            {"David Bowie", "Modern Love"},
            {"Laura Branigan", "Solitaire"},
            {"Laura Branigan", "How Am I Supposed To Live With You"},
            {"Jackson  Browne", "Lawyers In Love"},
            {"Peabo Bryson & Roberta Flack", "Tonight I Celebrate My Love"},
            {"Irene Cara", "Flashdance....What A Feeling"},
            {"Irene Cara", "Why Me"},
            {"Phil Collins", "You Can't Hurry Love"},
            {"Christopher Cross", "All Right"},
            {"Culture Club", "Do You Really Want To Hurt Me"},
            {"Culture Club", "Time (Clock Of The Heart)"},
            {"Culture Club", "I'll Tumble 4 Ya"},
            {"Culture Club", "Church Of The Poison Mind"},
            {"Def Leppard", "Photograph"},
            {"Dexy's Midnight Runners", "Come On Eileen"},
            {"Thomas Dolby", "She Blinded Me With Science"},
            {"Duran Duran", "Hungry Like The Wolf"},
            {"Duran Duran", "Rio"},
            {"Duran Duran", "Is There Something I Should Know"},
            {"Duran Duran", "Union Of The Snake"},
            {"Sheena Easton", "Telefone (Long Distance Love Affair)"},
            {"The Eurythmics", "Sweet Dreams (Are Made Of This)"},
            {"Fixx", "One Thing Leads To Another"},
            {"Frida", "I Know There's Something Going On"},
            {"Golden Earring", "Twilight Zone"},
            {"Eddy Grant", "Electric Avenue"},
            {"The Greg Kihn Band", "Jeopardy"},
            {"Sammy Hagar", "Your Love Is Druving Me Crazy"},
            {"Daryl Hall & John Oates", "One On One"},
            {"Daryl Hall & John Oates", "Family Man"},
            {"Daryl Hall & John Oates", "Say It Isn't So"},
            {"The Human League", "(Keep Feeling) Fascination"},
            {"Michael Jackson", "Billie Jean"},
            {"Michael Jackson", "Beat It"},
            {"Michael Jackson", "Wanna Be Startin' Something"},
            {"Michael Jackson", "Human Nature"},
            {"Michael Jackson", "P.Y.T. (Pretty Young Thing)"},
            {"Billy Joel", "Allentown"},
            {"Billy Joel", "Tell Her About It"},
            {"Billy Joel", "Uptown Girl"},
            {"Elton John", "I'm Still Standing"},
            {"Elton John", "I Guess That's Why They Call It The Blues"},
            {"Journey", "Separate Ways (Worlds Apart)"},
            {"Journey", "Faithfully"},
            {"Kajagoogoo", "Too Shy"},
            {"The Kinks", "Come Dancing"},
            {"Huey Lewis & The News", "Heart And Soul"},
            {"The Little River Band", "The Other Guy"},
            {"Kenny Loggins", "Heart To Heart"},
            {"Loverboy", "Hot Girls In Love"},
            {"Madness", "Our House"},
            {"Paul McCartney &Michael Jackson", "Say Say Say"},
            {"John Cougar Mellencamp", "Crumblin' Down"},
            {"Men At Work", "Overkill"},
            {"Men At Work", "It's A Mistake"},
            {"Men Without Hats", "The Safety Dance"},
            {"Sergio Mendes", "Never Gonna Let You Go"},
            {"The Motels", "Suddenly Last Summer "},
            {"Musical Youth", "Pass The Dutchie"},
            {"Naked Eyes", "There's Always Something There To Remind Me"},
            {"Stevie Nicks", "Stand Back"},
            {"Stevie Nicks", "If Anyone Falls"},
            {"The Police", "Every Breath You Take"},
            {"The Police", "King Of Pain"},
            {"The Police", "Synchronicity II"},
            {"The Pretenders", "Back On The Chain Gang"},
            {"Prince & The Revolution", "Little Red Corvette"},
            {"Prince & The Revolution", "1999"},
            {"Prince & The Revolution", "Delirious"},
            {"Quarterflash", "Take Me To Heart"},
            {"Quiet Riot", "Cum On Feel The Noize"},
            {"Lionel Richie", "You Are"},
            {"Lionel Richie", "My Love"},
            {"Lionel Richie", "All Night Long (All Day)"},
            {"Kenny Rogers/Sheena Easton", "We've Got Tonight"},
            {"Kenny Rogers/Dolly Parton", "Islands In The Stream"},
            {"The Rolling Stones", "Undercover Of The Night"},
            {"The Romantics", "Talking In Your Sleep"},
            {"Peter Schilling", "Major Tom (Coming Home)"},
            {"Bob Seger & The Silver Bullet Band", "Shame On The Moon"},
            {"Bob Seger & The Silver Bullet Band", "Even Now"},
            {"Michael Sembello", "Maniac"},
            {"Spandau Ballet", "True"},
            {"Rick Springfield", "Affair Of The Night"},
            {"Frank Stallone", "Far From Over"},
            {"Rod Stewart", "Baby Jane"},
            {"The Stray Cats", "Stray Cat Strut"},
            {"The Stray Cats", "(She's) Sexy + 17"},
            {"Styx", "Mr. Roboto"},
            {"Styx", "Don't Let It End"},
            {"Donna Summer", "She Works Hard For The Money"},
            {"Taco", "Puttin' On The Ritz"},
            {"Talking Heads", "Burning Down The House"},
            {"Toto", "I Won't Hold You Back"},
            {"The Tubes", "She's A Beauty"},
            {"Bonnie Tyler", "Total Eclipse Of The Heart"},
            {"Matthew Wilder", "Break My Stride"},
            {"Yes", "Owner Of A Lonely Heart"}
        };

        /// <summary>
        /// Pool for songsByYear index 4. Rows can be added or removed without touching any other
        /// code: generateWordChoices reads the row count from the array at run time, and the year
        /// label depends only on the table's position in songsByYear.
        /// </summary>
        private string[,] songChoicesYear5 = {
            {"Bryan Adams", "Run To You"},
            {"Bananarama", "Cruel Summer"},
            {"Pat Benatar", "We Belong"},
            {"David Bowie", "Blue Jean"},
            {"Laura Branigan", "Self Control"},
            {"Peabo  Bryson", "If Ever You're In My Arms Again"},
            {"John Cafferty & The Beaver Brown Band", "On The Dark Side"},
            {"Irene Cara", "Breakdance"},
            {"The Cars", "You Might Think"},
            {"The Cars", "Magic"},
            {"The Cars", "Drive"},
            {"Chicago", "Stay The Night"},
            {"Chicago", "Hard Habit To Break"},
            {"Chicago", "You're The Inspiration"},
            {"Phil Collins", "Against All Odds (Take A Look At Me Now)"},
            {"Christopher Cross", "Think Of Laura"},
            {"Culture Club", "Karma Chameleon"},
            {"Culture Club", "Miss Me Blind"},
            {"Culture Club", "It's A Miracle"},
            {"Dennis Deyoung", "Desert Moon"},
            {"Duran Duran", "New Moon On Monday"},
            {"Duran Duran", "The Reflex"},
            {"Duran Duran", "The Wild Boys"},
            {"Sheena Easton", "Strut"},
            {"The Eurythmics", "Here Comes The Rain Again"},
            {"Fixx", "Are We Ourselves?"},
            {"Dan Fogelberg", "The Language Of Love"},
            {"Van Halen", "Jump"},
            {"Van Halen", "I'll Wait"},
            {"Van Halen", "Panama"},
            {"Daryl Hall & John Oates", "Adult Education"},
            {"Daryl Hall & John Oates", "Out Of Touch"},
            {"Dan Hartman", "I Can Dream About You"},
            {"Corey Heart", "Sunglasses At Night"},
            {"The Honeydrippers", "Sea Of Love"},
            {"Billy Idol", "Eyes Without A Face"},
            {"Julio Iglesias & Willie Nelson", "To All The Girls I've Loved Before"},
            {"Jermaine Jackson", "Dynamite"},
            {"Joe Jackson", "You Can't Get What You Want (Till You Know What You Want)"},
            {"Michael Jackson", "Thriller"},
            {"The Jacksons", "State Of Shock"},
            {"Billy Joel", "An Innocent Man"},
            {"Billy Joel", "The Longest Time"},
            {"Elton John", "Sad Songs (Say So Much)"},
            {"Jump 'N The Saddle", "The Curly Shuffle"},
            {"Chaka Khan", "I Feel For You"},
            {"Kool & The Gang", "Joanna"},
            {"Kool & The Gang", "Tonight"},
            {"Cyndi Lauper", "Girls Just Want To Have Fun"},
            {"Cyndi Lauper", "Time After Time"},
            {"Cyndi Lauper", "She Bop"},
            {"Cyndi Lauper", "All Through The Night"},
            {"John Lennon", "Nobody Told Me"},
            {"Julian Lennon", "Valotte"},
            {"Huey Lewis & The News", "I Want A New Drug"},
            {"Huey Lewis & The News", "The Heart Of Rock 'n' Roll"},
            {"Huey Lewis & The News", "If This Is It "},
            {"Kenny Loggins", "Footloose"},
            {"Madonna", "Borderline"},
            {"Madonna", "Lucky Star"},
            {"Madonna", "Like A Virgin"},
            {"Paul McCartney", "No More Lonely Nights"},
            {"Christine McVie", "Got A Hold On Me"},
            {"John Cougar Mellencamp", "Pink Houses"},
            {"Nena", "99 Luftballons"},
            {"New Edition", "Cool It Now"},
            {"Night Ranger", "Sister Christian"},
            {"Billy Ocean", "Caribbean Queen (No More Love On The Run)"},
            {"Ollie & Jerry", "Breakin'...There's No Stopping Us"},
            {"Ray Parker Jr.", "I Still Can't Get Over You"},
            {"Ray Parker Jr.", "Ghostbusters"},
            {"The Pointer Sisters", "Automatic"},
            {"The Pointer Sisters", "Jump (For My Love)"},
            {"The Pointer Sisters", "I'm So Excited"},
            {"The Police", "Wrapped Around Your Finger"},
            {"Prince", "When Doves Cry"},
            {"Prince & The Revolution", "Let's Go Crazy"},
            {"Prince & The Revolution", "Purple Rain"},
            {"Ratt", "Round And Round"},
            {"Mike Reno & Ann Wilson", "Almost Paradise...Love Theme From Footloose"},
            {"Lionel Richie", "Running With The Night"},
            {"Lionel Richie", "Hello"},
            {"Lionel Richie", "Stuck On You"},
            {"Lionel Richie", "Penny Lover"},
            {"Rockwell", "Somebody's Watching Me"},
            {"Scandal  featuring Patty Smyth", "The Warrior"},
            {"Shannon", "Let The Music Play"},
            {"Sheila E", "The Glamorous Life"},
            {"Rick Springfield", "Love Somebody"},
            {"Bruce Springsteen", "Dancing In The Dark"},
            {"Bruce Springsteen", "Cover Me"},
            {"Bruce Springsteen", "Born In The U.S.A."},
            {"Billy Squier", "Rock Me Tonite"},
            {"Rod Stewart", "Infatuation"},
            {"Rod Stewart", "Some Guys Have All The Luck"},
            {"Survivor", "I Can't Hold Back"},
            {"The Thompson Twins", "Hold Me Now"},
            {"The Thompson Twins", "Doctor! Doctor!"},
            {"Tina Turner", "What Love Got To Do With It"},
            {"Tina Turner", "Better Be Good To Me"},
            {"Dwight Twilley", "Girls"},
            {"Tracey Ullman ", "They Don't Know"},
            {"Jack Wagner", "All I Need"},
            {"John Waite", "Missing You"},
            {"Deniece Williams", "Let's Hear It For The Boy"},
            {"Peter Wolf", "Lights Out"},
            {"Stevie Wonder", "I Just Called To Say I Love You"},
            {"Weird Al Yankovic", "Eat It"},
            {"ZZ Top", "Legs"}
        };

        /// <summary>
        /// Pool for songsByYear index 5. The distractor loop only ends after it finds two more rows
        /// with distinct, short-enough artists whose titles differ from the question. Every table
        /// must therefore hold at least three distinct artists that pass the length limit and do
        /// not all share one title.
        /// </summary>
        private string[,] songChoicesYear6 = {
            {"ABC", "Be Near Me"},
            {"Bryan Adams", "Somebody"},
            {"Bryan Adams", "Heaven"},
            {"Bryan Adams", "Summer Of '69"},
            {"Bryan Adams", "One Night Love Affair"},
            {"Animotion", "Obsession"},
            {"Arcadia", "Election Day"},
            {"Ashford & Simpson", "Solid"},
            {"Philip Bailey & Phil Collins", "Easy Lover"},
            {"Band Aid", "Do They Know It's Christmas"},
            {"Pat Benatar", "Invincible (Theme From 'The Legend Of Billie Jean')"},
            {"Kim Carnes", "Crazy In The Night (Barking At Airplanes)"},
            {"The Cars", "Tonight She Comes"},
            {"Chicago", "Along Comes A Woman"},
            {"Phil Collins", "One More Night"},
            {"Phil Collins", "Sussudio"},
            {"Phil Collins", "Don't Lose My Number"},
            {"Phil Collins & Marilyn Martin", "Separate Lives"},
            {"The Commodores", "Nightshift"},
            {"Dead Or Alive", "You Spin Me Round (Like A Record)"},
            {"DeBarge", "Rhythm Of The Night"},
            {"DeBarge", "Who's Holding Donna Now"},
            {"Depeche Mode", "People Are People"},
            {"Dire Straits", "Money For Nothing"},
            {"Dire Straits", "Walk Of Life"},
            {"Duran Duran", "A View To Kill"},
            {"Sheena Easton", "Sugar Walls"},
            {"Eurythmics", "Would I Lie To You?"},
            {"Harold Faltermeyer", "Axel F"},
            {"John Fogerty", "The Old Man Down The Road"},
            {"Foreigner", "I Want To Know What Love Is"},
            {"Foreigner", "That Was Yesterday"},
            {"Frankie Goes To Hollywood", "Relax"},
            {"Aretha Franklin", "Freeway Of Love"},
            {"Aretha Franklin", "Who's Zoomin' Who"},
            {"Glenn Frey", "The Heat Is On"},
            {"Glenn Frey", "Smuggler's Blues"},
            {"Glenn Frey", "You Belong To The City"},
            {"Giuffria", "Call To The Heart"},
            {"Godley & Creme", "Cry"},
            {"Daryl Hall & John Oates", "Method Of Modern Love"},
            {"Jan Hammer", "Miami Vice Theme"},
            {"Paul Hardcastle", "19"},
            {"Corey Hart", "Never Surrender"},
            {"Murray Head", "One Night In Bangkok"},
            {"Heart", "What About Love"},
            {"Heart", "Never"},
            {"Don Henley", "The Boys Of Summer"},
            {"Don Henley", "All She Wants To Do Is Dance"},
            {"Whitney Houston", "You Give Good Love"},
            {"Whitney Houston", "Saving All My Love For You"},
            {"Freddie Jackson", "You Are My Lady"},
            {"Jermaine Jackson", "Do What You Do"},
            {"Mick Jagger", "Just Another Night"},
            {"Mick Jagger & David Bowie", "Dancing In The Street"},
            {"Billy Joel", "You're Only Human (Second Wind)"},
            {"Howard Jones", "Things Can Only Get Better"},
            {"Journey", "Only The Young"},
            {"Katrina & The Waves", "Walking On Sunshine"},
            {"Klymaxx", "I Miss You"},
            {"Kool & The Gang", "Misled"},
            {"Kool & The Gang", "Fresh"},
            {"Kool & The Gang", "Cherish"},
            {"Cyndi Lauper", "The Goonies 'R' Good Enough"},
            {"Julian Lennon", "Too Late For Goodbyes"},
            {"Huey Lewis & The News", "The Power Of Love"},
            {"Loverboy", "Lovin' Every Minute Of It"},
            {"Madonna", "Material Girl"},
            {"Madonna", "Crazy For You"},
            {"Madonna", "Angel"},
            {"Madonna", "Dress You Up"},
            {"Teena Marie", "Lovergirl"},
            {"Mary Jane Girls", "In My House"},
            {"John Cougar Mellencamp", "Lonely Ol' Night"},
            {"John Cougar Mellencamp", "Small Town"},
            {"Motley Crue", "Smokin' In The Boys Room"},
            {"Mr. Mister", "Broken Wings"},
            {"Eddie Murphy", "Party All The Time"},
            {"New Edition", "Mr. Telephone Man"},
            {"Stevie Nicks", "Talk To Me"},
            {"Night Ranger", "Sentimental Street"},
            {"Billy Ocean", "Loverboy"},
            {"Billy Ocean", "Suddenly"},
            {"Ray Parker Jr.", "Jamie"},
            {"John Parr", "St. Elmo's Fire (Man In Motion)"},
            {"Tom Petty & The Heartbreakers", "Don't Come Around Here No More"},
            {"The Pointer Sisters", "Neutron Dance"},
            {"The Pointer Sisters", "Dare Me"},
            {"Power Station", "Some Like It Hot"},
            {"Power Station", "Get It On (Bang A Gong)"},
            {"Prince & The Revolution", "I Would Die 4 You"},
            {"Prince & The Revolution", "Raspberry Beret"},
            {"Prince & The Revolution", "Pop Life"},
            {"Ready For The World", "Oh Sheila"},
            {"REO Speedwagon", "Can't Fight This Feeling"},
            {"Diana Ross", "Missing You"},
            {"David Lee Roth", "California Girls"},
            {"Sade", "Smooth Operator"},
            {"Scritti Politti", "Perfect Way"},
            {"Simple Minds", "Don't You (Forget About Me)"},
            {"Simple Minds", "Alive & Kicking"},
            {"Bruce Springsteen", "I'm On Fire"},
            {"Bruce Springsteen", "Glory Days"},
            {"Bruce Springsteen", "I'm Goin' Down"},
            {"Starship", "We Built This City"},
            {"Sting", "If You Love Somebody Set Them Free"},
            {"Sting", "Fortress Around Your Heart"},
            {"Survivor", "High On You"},
            {"Survivor", "The Search Is Over"},
            {"Survivor", "Burning Heart"},
            {"Tears For Fears", "Everybody Wants To Rule The World"},
            {"Tears For Fears", "Shout"},
            {"Tears For Fears", "Head Over Heels"},
            {"The Thompson Twins", "Lay Your Hands On Me"},
            {"Til Tuesday", "Voices Carry"},
            {"Tina Turner", "Private Dancer"},
            {"Tina Turner", "We Don't Need Another Hero (Thunderdome)"},
            {"USA For Africa", "We Are The World"},
            {"Dionne Warwick & Friends", "That's What Friends Are For"},
            {"Wham! feat. George Michael", "Careless Whisper"},
            {"Wham!", "Freedom"},
            {"Stevie Wonder", "Part Time Lover"},
            {"Paul Young", "Everytime You Go Away"},
            {"Paul Young", "I'm Gonna Tear Your Playhouse Down"},
            {"ZZ Top", "Sleeping Bag"}
        };

        /// <summary>
        /// Pool for songsByYear index 6, labelled startYear + 6. It follows the same {artist,
        /// title} layout as the other tables; the same title may appear under different artists,
        /// and such rows exclude each other as wrong choices for one another.
        /// </summary>
        private string[,] songChoicesYear7 = {
            {"Gregory Abbott", "Shake You Down"},
            {"Bryan Adams & Tina Turner", "It's Only Love"},
            {"Anita Baker", "Sweet Love"},
            {"Bananarama", "Venus"},
            {"The Bangles", "Manic Monday"},
            {"The Bangles", "Walk Like An Egyptian"},
            {"Berlin", "Take My Breath Away"},
            {"Bon Jovi", "You Give Love A Bad Name"},
            {"Boston", "Amanda"},
            {"Boys Don't Cry", "I Wanna Be A Cowboy"},
            {"James Brown", "Living In America"},
            {"Cameo", "Word Up"},
            {"Belinda Carlisle", "Mad About You"},
            {"Peter Cetera", "Glory Of Love"},
            {"Peter Cetera & Amy Grant", "The Next Time I Fall"},
            {"Wang Chung", "Everybody Have Fun Tonight"},
            {"Phil Collins", "Take Me Home"},
            {"Culture Club", "Move Away"},
            {"El DeBarge", "Who's Johnny"},
            {"Double", "The Captain Of Her Heart"},
            {"Dream Academy", "Life In A Northern Town"},
            {"Duran Duran", "Notorious"},
            {"The Eurythmics", "Missionary Man"},
            {"The Fabulous Thunderbirds", "Tuff Enuff"},
            {"Falco", "Rock Me Amadeus"},
            {"Force M.D.'s", "Tender Love"},
            {"Sly Fox", "Let's Go All The Way"},
            {"Peter Gabriel", "Sledgehammer"},
            {"Genesis", "Invisible Touch"},
            {"Genesis", "Throwing It All Away"},
            {"Genesis", "Land Of Confusion"},
            {"Glass Tiger", "Don't Forget Me (When I'm Gone)"},
            {"GTR", "When The Heart Rules The Mind"},
            {"Van Halen", "Why Can't This Be Love"},
            {"Daryl Hall", "Dreamtime"},
            {"Heart", "These Dreams"},
            {"Heart", "Nothin' At All"},
            {"Bruce Hornsby & The Range", "The Way It Is"},
            {"Whitney Houston", "How Will I Know"},
            {"Whitney Houston", "Greatest Love Of All"},
            {"Human League", "Human"},
            {"Billy Idol", "To Be A Lover"},
            {"INXS", "What You Need"},
            {"Janet Jackson", "What Have You Done For Me Lately"},
            {"Janet Jackson", "Nasty"},
            {"Janet Jackson", "When I Think Of You"},
            {"Janet Jackson", "Control"},
            {"Jermaine Jackson", "I Think It's Love"},
            {"The Jets", "Crush On You"},
            {"Billy Joel", "Modern Woman"},
            {"Billy Joel", "A Matter Of Trust"},
            {"Elton John", "Nikita"},
            {"Don Johnson", "Heartbeat"},
            {"Howard Jones", "No One Is To Blame"},
            {"Oran 'Juice' Jones", "The Rain"},
            {"Journey", "Be Good To Yourself"},
            {"Ben E. King", "Stand By Me"},
            {"Klymaxx", "Man Size Love"},
            {"Kool & The Gang", "Victory"},
            {"Patti Labelle & Michael McDonald", "On My Own"},
            {"Cyndi Lauper", "True Colors"},
            {"Level 42", "Something About You"},
            {"Huey Lewis & The News", "Stuck With You"},
            {"Huey Lewis & The News", "Hip To Be Square"},
            {"Lisa Lisa & Cult Jam With Full Force", "All Cried Out"},
            {"Kenny Loggins", "Danger Zone"},
            {"Gloria Loring & Carl Anderson", "Friends And Lovers"},
            {"Loverboy", "This Could Be The Night"},
            {"Loverboy", "Heaven In Your Eyes"},
            {"Madonna", "Live To Tell"},
            {"Madonna", "Papa Don't Preach"},
            {"Madonna", "True Blue"},
            {"Paul McCartney", "Spies Like Us"},
            {"Michael McDonald", "Sweet Freedom"},
            {"John Cougar Mellencamp", "R.O.C.K. In The U.S.A. (A Salute To '60s Rock)"},
            {"Miami Sound Machine", "Conga"},
            {"Miami Sound Machine", "Bad Boy"},
            {"Miami Sound Machine", "Words Get In The Way"},
            {"George Michael", "A Different Corner"},
            {"Mike + The Mechanics", "Silent Running (On Dangerous Ground)"},
            {"Mike + The Mechanics", "All I Need Is A Miracle"},
            {"Eddie Money", "Take Me Home Tonight"},
            {"The Moody Blues", "Your Wildest Dreams"},
            {"Mr. Mister", "Kyrie"},
            {"Mr. Mister", "Is It Love"},
            {"Robbie Nevil", "C'Est La Vie"},
            {"Stevie Nicks", "I Can't Wait"},
            {"Nu Shooz", "I Can't Wait"},
            {"Billy Ocean", "There'll Be Sad Songs (To Make You Cry)"},
            {"Billy Ocean", "Love Zone"},
            {"Orchestral Manoeuvres In The Dark", "If You Leave"},
            {"Jeffrey Osborne", "You Should Be Mine (The Woo Woo Song)"},
            {"Outfield", "Your Love"},
            {"Robert Palmer", "Addicted To Love"},
            {"Robert Palmer", "I Didn't Mean To Turn You On"},
            {"The Pet Shop Boys", "West End Girls"},
            {"The Pet Shop Boys", "Opportunities (Let's Make Lots Of Money)"},
            {"The Pretenders", "Don't Get Me Wrong"},
            {"Prince & The Revolution", "Kiss"},
            {"Regina", "Baby Love"},
            {"Lionel Richie", "Dancing On The Ceiling"},
            {"Lionel Richie", "Love Will Conquer All"},
            {"The Rolling Stones", "Harlem Shuffle"},
            {"Run D.M.C.", "Walk This Way"},
            {"Sade", "The Sweetest Taboo"},
            {"Bob Seger & The Silver Bullet Band", "American Storm"},
            {"Bob Seger & The Silver Bullet Band", "Like A Rock"},
            {"Sheila E", "A Love Bizarre"},
            {"Simple Minds", "Sanctify Yourself"},
            {"Simply Red", "Holding Back The Years"},
            {"Bruce Springsteen", "My Hometown"},
            {"Bruce Springsteen", "War"},
            {"Stacey Q", "Two Of Hearts"},
            {"Atlantic Starr", "Secret Lovers"},
            {"Starship", "Sara"},
            {"Jermaine Stewart", "We Don't Have To Take Our Clothes Off"},
            {"Rod Stewart", "Love Touch"},
            {"Survivor", "Is This Love"},
            {"The Thompson Twins", "King For A Day"},
            {"The Timex Social Club", "Rumors"},
            {"Toto", "I'll Be Over You"},
            {"Tina Turner", "Typical Male"},
            {"Wham!", "I'm Your Man"},
            {"Wham!", "The Edge Of Heaven"},
            {"Steve Winwood", "Higher Love"},
            {"Stevie Wonder", "Go Home"}
        };

        /// <summary>
        /// Pool for songsByYear index 7, labelled startYear + 7. Which table is used is chosen
        /// uniformly by index, not weighted by size. A larger table therefore does not make its
        /// year come up more often; it only widens the set of songs within that year.
        /// </summary>
        private string[,] songChoicesYear8 = {
            {"ABC", "When Smokey Sings"},
            {"Bryan Adams", "Heat Of The Night"},
            {"Aerosmith", "Dude (Looks Like A Lady)"},
            {"Herb Alpert", "Diamonds"},
            {"Atlantic Starr", "Always"},
            {"Bananarama", "I Heard A Rumour"},
            {"The Bangles", "Walking Down Your Street"},
            {"The Beastie Boys", "(You Gotta) Fight For Your Right (To Party)"},
            {"Bon Jovi", "Livin' On A Prayer"},
            {"Bon Jovi", "Wanted Dead Or Alive"},
            {"Boston", "We're Ready"},
            {"Breakfast Club", "Right On Track"},
            {"Belinda Carlisle", "Heaven Is A Place On Earth"},
            {"Chicago", "Will You Still Love Me"},
            {"Wang Chung", "Let's Go"},
            {"Cinderella", "Nobody's Fool"},
            {"Club Nouveau", "Lean On Me"},
            {"Natalie Cole", "Jump Start"},
            {"Crowded House", "Don't Dream It's Over"},
            {"Crowded House", "Something So Strong"},
            {"Cutting Crew", "(I Just) Died In Your Arms"},
            {"Cutting Crew", "I've Been In Love Before"},
            {"Taylor Dayne", "Tell It To My Heart"},
            {"Dead Or Alive", "Brand New Lover"},
            {"Chris De Burgh", "Lady In Red"},
            {"Gloria Estefan & The Miami Sound Machine", "Rhythm Is Gonna Get You"},
            {"Europe", "The Final Countdown"},
            {"Europe", "Carrie"},
            {"Expose", "Come Go With Me"},
            {"Expose", "Point Of No Return"},
            {"Expose", "Let Me Be The One"},
            {"Fat Boys & Beach Boys", "Wipeout"},
            {"Fleetwood Mac", "Big Love"},
            {"Fleetwood Mac", "Little Lies"},
            {"Samantha Fox", "Touch Me (I Want Your Body)"},
            {"Aretha Franklin & George Michael", "I Knew You Were Waiting For Me"},
            {"Peter Gabriel", "Big Time"},
            {"Genesis", "Tonight Tonight Tonight"},
            {"Genesis", "In Too Deep"},
            {"Georgia Satellites", "Keep Your Hands To Yourself"},
            {"Debbie Gibson", "Only In My Dreams"},
            {"Debbie Gibson", "Shake Your Love"},
            {"Glass Tiger", "Someday"},
            {"L.L. Cool J", "I Need Love"},
            {"Lou Gramm", "Midnight Blue"},
            {"The Grateful Dead", "Touch Of Grey"},
            {"George Harrison", "Got My Mind Set On You"},
            {"Heart", "Alone"},
            {"Heart", "Who Will You Run To"},
            {"Dan Hill (with Vonda Shepard)", "Can't We Try"},
            {"Bruce Hornsby & The Range", "Mandolin Rain"},
            {"Bruce Hornsby & The Range", "Every Little Kiss"},
            {"Whitney Houston", "I Wanna Dance With Somebody (Who Loves Me)"},
            {"Whitney Houston", "Didn't We Almost Have It All"},
            {"Whitney Houston", "So Emotional"},
            {"Billy Idol", "Mony Mony"},
            {"INXS", "Need You Tonight"},
            {"Janet Jackson", "Let's Wait Awhile"},
            {"Michael Jackson", "I Just Can't Stop Loving You"},
            {"Michael Jackson", "Bad"},
            {"Michael Jackson", "The Way You Make Me Feel"},
            {"The Jets", "You Got It All"},
            {"The Jets", "Cross My Broken Heart"},
            {"Elton John", "Candle In The Wind (Live)"},
            {"Kenny G", "Songbird"},
            {"Kool & The Gang", "Stone Love"},
            {"Cyndi Lauper", "Change Of Heart"},
            {"Cyndi Lauper", "What's Going On"},
            {"Level 42", "Lessons In Love"},
            {"Levert", "Casanova"},
            {"Huey Lewis & The News", "Jacob's Ladder"},
            {"Huey Lewis & The News", "I Know What I Like"},
            {"Huey Lewis & The News", "Doing It All For My Baby"},
            {"Lisa Lisa & Cult Jam", "Head To Toe"},
            {"Lisa Lisa & Cult Jam", "Lost In Emotion"},
            {"Kenny Loggins", "Meet Me Halfway"},
            {"Los Lobos", "La Bamba"},
            {"Madonna", "Open Your Heart"},
            {"Madonna", "La Isla Bonita"},
            {"Madonna", "Who's That Girl"},
            {"Madonna", "Causing A Commotion"},
            {"Richard Marx", "Don't Mean Nothing"},
            {"Richard Marx", "Should've Known Better"},
            {"Glenn Medeiros", "Nothing's Gonna Change My Love For You"},
            {"Bill Medley & Jennifer Warnes", "(I've Had) The Time Of My Life"},
            {"John Cougar Mellencamp", "Paper In Fire"},
            {"John Cougar Mellencamp", "Cherry Bomb"},
            {"George Michael", "I Want Your Sex"},
            {"George Michael", "Faith"},
            {"Eddie Money", "I Wanna Go Back"},
            {"Motley Crue", "Girls Girls Girls"},
            {"Robbie Nevil", "Wot's It To Ya"},
            {"The Nylons", "Kiss Him Goodbye"},
            {"The Pet Shop Boys", "It's A Sin"},
            {"Poison", "Talk Dirty To Me"},
            {"Poison", "I Won't Forget You"},
            {"Pretty Poison", "Catch Me I'm Falling"},
            {"Prince", "Sign 'O' The Times"},
            {"Prince", "U Got The Look"},
            {"Pseudo Echo", "Funky Town"},
            {"Ready For The World", "Love You Down"},
            {"R.E.M.", "The One I Love"},
            {"Lionel Richie", "Ballerina Girl"},
            {"Smokey Robinson", "Just To See Her"},
            {"Smokey Robinson", "One Heartbeat"},
            {"Linda Ronstadt & James Ingram", "Somewhere Out There"},
            {"Bob Seger & The Silver Bullet Band", "Shakedown"},
            {"Bruce Springsteen", "Brilliant Disguise"},
            {"Sting", "We'll Be Together"},
            {"Starship", "Nothing's Gonna Stop Us Now"},
            {"Starship", "It's Not Over ('Til It's Over)"},
            {"Swing Out Sister", "Breakout "},
            {"System", "Don't Disturb The Groove"},
            {"T'Pau", "Heart And Soul"},
            {"Tiffany", "I Think We're Alone Now"},
            {"Tina Turner", "What You Get Is What You See"},
            {"U2", "With Or Without You"},
            {"U2", "I Still Haven't Found What I'm Looking For"},
            {"U2", "Where The Streets Have No Names"},
            {"Luther Vandross", "Stop To Love"},
            {"Suzanne Vega", "Luka"},
            {"Billy Vera & The Beaters", "At This Moment"},
            {"Dionne Warwick & Jeffrey Osborne", "Love Power"},
            {"Jody Watley", "Looking For A New Love"},
            {"Jody Watley", "Don't You Want Me"},
            {"The Whispers", "Rock Steady"},
            {"Whitesnake", "Here I Go Again"},
            {"Whitesnake", "Is This Love"},
            {"Kim Wilde", "You Keep Me Hangin' On"},
            {"Bruce Willis", "Respect Yourself"},
            {"Steve Winwood", "The Finer Things"},
            {"Steve Winwood", "Back In The High Life Again"},
            {"Steve Winwood", "Valerie"}
        };

        /// <summary>
        /// Pool for songsByYear index 8, labelled startYear + 8. A row can be the question only if
        /// both its artist and its title are shorter than their limits, so very long titles here
        /// are only ever used for their artists as wrong choices.
        /// </summary>
        private string[,] songChoicesYear9 = {
            {"Aerosmith", "Angel"},
            {"Al B. Sure!", "Nite And Day"},
            {"Rick Astley", "Never Gonna Give You Up"},
            {"Rick Astley", "Together Forever"},
            {"Rick Astley", "It Would Take A Strong Strong Man"},
            {"Anita Baker", "Giving You The Best That I Got"},
            {"The Bangles", "Hazy Shade Of Winter"},
            {"The Bangles", "In Your Room"},
            {"The Beach Boys", "Kokomo"},
            {"Michael Bolton", "(Sittin' On) The Dock Of The Bay"},
            {"Bon Jovi", "Bad Medicine"},
            {"Boy Meets Girl", "Waiting For A Star To Fall"},
            {"Boys Club", "I Remember Holding You"},
            {"Breathe", "Hands To Heaven"},
            {"Breathe", "How Can I Fall"},
            {"Bobby Brown", "Don't Be Cruel"},
            {"Bobby Brown", "My Prerogative"},
            {"Belinda Carlisle", "I Get Weak"},
            {"Belinda Carlisle", "Circle In The Sand"},
            {"Paul Carrack", "Don't Shed A Tear"},
            {"Eric Carmen", "Hungry Eyes"},
            {"Eric Carmen", "Make Me Lose Control"},
            {"Peter Cetera", "One Good Woman"},
            {"Tracy Chapman", "Fast Car"},
            {"Cheap Trick", "The Flame"},
            {"Cheap Trick", "Don't Be Cruel"},
            {"Cher", "I Found Someone"},
            {"Cher", "We All Sleep Alone"},
            {"Chicago", "I Don't Wanna Live Without Your Love"},
            {"Chicago", "Look Away"},
            {"Cinderella", "Don't Know What You Got (Till It's Gone)"},
            {"Natalie Cole", "I LIve For Your Love"},
            {"Natalie Cole", "Pink Cadillac"},
            {"Phil Collins", "Groovy Kind Of Love"},
            {"Phil Collins", "Two Hearts"},
            {"The Contours", "Do You Love Me"},
            {"D.J. Jazzy Jeff & Fresh Prince", "Parents Just Don't Understand"},
            {"D.J. Jazzy Jeff & Fresh Prince", "A Nightmare On My Street"},
            {"Terence Trent D'Arby", "Wishing Well"},
            {"Terence Trent D'Arby", "Sign Your Name"},
            {"Taylor Dayne", "Prove Your Love"},
            {"Taylor Dayne", "I'll Always Love You"},
            {"Taylor Dayne", "Don't Rush Me"},
            {"Deele", "Two Occasions"},
            {"Def Leppard", "Hysteria"},
            {"Def Leppard", "Pour Some Sugar On Me"},
            {"Def Leppard", "Love Bites"},
            {"Def Leppard", "Armageddon It"},
            {"Duran Duran", "I Don't Want Your Love"},
            {"Escape Club", "Wild Wild West"},
            {"Gloria Estefan & The Miami Sound Machine", "Can't Stay Away From You"},
            {"Gloria Estefan & The Miami Sound Machine", "Anything For You"},
            {"Expose", "Seasons Change"},
            {"Fleetwood Mac", "Everywhere"},
            {"Lita Ford", "Kiss Me Deadly"},
            {"Foreigner", "Say You Will"},
            {"Foreigner", "I Don't Want To LIve Without You"},
            {"Samantha Fox", "Naughty Girls (Need Love Too)"},
            {"Glenn Frey", "True Love"},
            {"Giant Steps", "Another Lover"},
            {"Debbie Gibson", "Out Of The Blue"},
            {"Debbie Gibson", "Foolish Beat"},
            {"Guns N' Roses", "Sweet Child O' Mine"},
            {"Guns N' Roses", "Welcome To The Jungle"},
            {"Daryl Hall & John Oates", "Everything Your Heart Desires"},
            {"Heart", "There's The Girl"},
            {"Bruce Hornsby & The Range", "The Valley Road"},
            {"Whitney Houston", "Where Do Broken Hearts Go"},
            {"Whitney Houston", "Love Will Save The Day"},
            {"Whitney Houston", "One Moment In Time"},
            {"Icehouse", "Electric Blue"},
            {"Information Society", "What's On Your Mind (Pure Energy)"},
            {"INXS", "Devil Inside"},
            {"INXS", "New Sensation"},
            {"INXS", "Never Tear Us Apart"},
            {"Michael Jackson", "Man In The Mirror"},
            {"Michael Jackson", "Dirty Diana"},
            {"Michael Jackson", "Another Part Of Me"},
            {"Joan Jett & The Blackhearts", "I Hate Myself For Loving You"},
            {"The Jets", "Rocket 2 U"},
            {"The Jets", "Make It Real"},
            {"Elton John", "I Don't Wanna Go On With You Like That"},
            {"Johnny Hates Jazz", "Shattered Dreams"},
            {"Johnny Kemp", "Just Got Paid"},
            {"Gladys Knight & The Pips", "Love Overboard"},
            {"Huey Lewis & The News", "Perfect World"},
            {"Kenny Loggins", "Nobody's Fool"},
            {"M/A/R/R/S", "Pump Up The Volume"},
            {"Richard Marx", "Endless Summer Nights"},
            {"Richard Marx", "Hold On To The Nights"},
            {"Bobby McFerrin", "Don't Worry Be Happy"},
            {"George Michael", "Father Figure"},
            {"George Michael", "One More Try"},
            {"George Michael", "Monkey"},
            {"George Michael", "Kissing A Fool"},
            {"Eddie Money", "Walk On Water"},
            {"New Edition", "If It Isn't Love"},
            {"New Kids On The Block", "Please Don't Go Girl"},
            {"Billy Ocean", "Get Outta My Dreams Get Into My Car"},
            {"Orchestral Manoeuvres In The Dark", "Dreaming"},
            {"Robert Palmer", "Simply Irresistible"},
            {"The Pebbles", "Girlfriend"},
            {"The Pebbles", "Mercedes Baby"},
            {"The Pet Shop Boys", "Always On My Mind"},
            {"The Pet Shop Boys/Dusty Springfield", "What Have I Done To Deserve This"},
            {"Poison", "Nothin' But A Good Time"},
            {"Poison", "Every Rose Has Its Thorn"},
            {"Prince", "I Could Never Take The Place Of Your Man"},
            {"Prince", "Alphabet Street"},
            {"Roger", "I Want To Be Your Man"},
            {"David Lee Roth", "Just Like Paradise"},
            {"Brenda Russell & Joe Esposito", "Piano In The Dark"},
            {"Bruce Springsteen", "Tunnel Of Love"},
            {"Bruce Springsteen", "One Step Up"},
            {"Brenda K. Starr", "I Still Believe "},
            {"Rod Stewart", "Lost In You"},
            {"Rod Stewart", "Forever Young"},
            {"Sting", "Be Still my Beating Heart"},
            {"Patrick Swayze (With Wendy Fraser)", "She's Like The Wind"},
            {"Keith Sweat", "I Want Her"},
            {"Tiffany", "Could've Been"},
            {"Tiffany", "I Saw Him Standing There"},
            {"U2", "Desire"},
            {"UB40", "Red Red Wine"},
            {"Van Halen", "When It's Love"},
            {"Van Halen", "Finish What Ya Started"},
            {"Jody Watley", "Some Kind Of Lover"},
            {"When In Rome", "The Promise"},
            {"White Lion", "Wait"},
            {"Jane Wiedlin", "Rush Hour"},
            {"Will To Power", "Baby I Love Your Way/Freebird Medley"},
            {"Steve Winwood", "Roll With It"},
            {"Steve Winwood", "Don't You Know What The Night Can Do"}
        };

        /// <summary>
        /// Pool for songsByYear index 9, the last one added, labelled startYear + 9. An eleventh
        /// table would need its own Add call in the constructor. songsByYear.Count would then
        /// become 11 and the year labels would run one further, with no other change needed.
        /// </summary>
        private string[,] songChoicesYear10 = {
            {"Paula Abdul", "Straight Up"},
            {"Paula Abdul", "Forever Your Girl"},
            {"Paula Abdul", "Cold Hearted"},
            {"Paula Abdul", "(It's Just) The Way You Love Me"},
            {"Aerosmith", "Love In An Elevator"},
            {"Animotion", "Room To Move"},
            {"Rick Astley", "She Wants To Dance With Me"},
            {"Babyface", "It's No Crime"},
            {"Bad English", "When I See You Smile"},
            {"The Bangles", "Eternal Flame"},
            {"The Bee Gees", "One"},
            {"The Belle Stars", "Iko Iko"},
            {"Michael Bolton", "How Am I Supposed To Live Without You"},
            {"Bon Jovi", "Born To Be My Baby"},
            {"Bon Jovi", "I'll Be There For You"},
            {"Bon Jovi", "Lay Your Hands On Me"},
            {"Bon Jovi", "Living In Sin"},
            {"Boys", "Dial My Heart"},
            {"Breathe", "Don't Tell Me Lies"},
            {"Edie Brickell & The New Bohemians", "What I Am"},
            {"Bobby Brown", "Roni"},
            {"Bobby Brown", "Every Little Sheep"},
            {"Bobby Brown", "On Our Own"},
            {"Bobby Brown", "Rock Wit'cha"},
            {"Belinda Carlisle", "Leave A Light On"},
            {"Cher", "If I Could Turn Back Time"},
            {"Cher", "Just Like Jesse James"},
            {"Cher & Peter Cetera", "After All"},
            {"Neneh Cherry", "Buffalo Stance"},
            {"Neneh Cherry", "Kisses On the Wind"},
            {"Chicago", "You're Not Alone"},
            {"Natalie Cole", "Miss You Like Crazy"},
            {"Phil Collins", "Another Day In Paradise"},
            {"Alice Cooper", "Poison"},
            {"The Cure", "Love Song"},
            {"Michael Damian", "Rock On"},
            {"Taylor Dayne", "With Every Beat Of My Heart"},
            {"Def Leppard", "Rocket"},
            {"Dino", "I Like It"},
            {"The Doobie Brothers", "The Doctor"},
            {"Sheena Easton", "The Lover In Me"},
            {"Gloria Estefan", "Don't Wanna Lose You"},
            {"Gloria Estefan", "Get On Your Feet"},
            {"Deon Estus", "Heaven Help Me"},
            {"Expose", "What You Don't Know"},
            {"Expose", "When I Looked At Him"},
            {"Fine Young Cannibals", "She Drives Me Crazy"},
            {"Fine Young Cannibals", "Good Thing"},
            {"Fine Young Cannibals", "Don't Look Back"},
            {"Lita Ford (& Ozzy Osbourne)", "Close My Eyes Forever"},
            {"Samantha Fox", "I Wanna Have Some Fun"},
            {"Debbie Gibson", "Lost In Your Eyes"},
            {"Debbie Gibson", "Electric Youth"},
            {"Great White", "Once Bitten Twice Shy"},
            {"Guns N' Roses", "Paradise City"},
            {"Guns N' Roses", "Patience"},
            {"Jimmy Hamen With Synch", "Where Are You Now"},
            {"Don Henley", "The End Of The Innocence"},
            {"Information Society", "Walking Away"},
            {"Janet Jackson", "Miss You Much"},
            {"Janet Jackson", "Rhythm Nation"},
            {"Michael Jackson", "Smooth Criminal"},
            {"The Jeff Healey Band", "Angel Eyes"},
            {"Billy Joel", "We Didn't Start The Fire"},
            {"Elton John", "Healing Hands"},
            {"Howard Jones", "Everlasting Love"},
            {"Kix", "Don't Close Your Eyes"},
            {"Kon Kan", "I Beg Your Pardon"},
            {"L.L. Cool J", "I'm That Type Of Guy"},
            {"Cyndi Lauper", "I Drove All Night"},
            {"Annie Lennox & Al Green", "Put A Little Love In Your Heart"},
            {"Living Colour", "Cult Of Personality"},
            {"Love And Rockets", "So Alive"},
            {"Madonna", "Like A Prayer"},
            {"Madonna", "Express Yourself"},
            {"Madonna", "Cherish"},
            {"Martika", "Toy Soldiers"},
            {"Richard Marx", "Satisfied"},
            {"Richard Marx", "Right Here Waiting"},
            {"Richard Marx", "Angelia"},
            {"Bette Middler", "Wings Beneath My Wings"},
            {"Mike + The Mechanics", "The Living Years"},
            {"Milli Vanilli", "Girl You Know It's True"},
            {"Milli Vanilli", "Baby Don't Forget My Number"},
            {"Milli Vanilli", "Girl I'm Gonna Miss You"},
            {"Milli Vanilli", "Blame It On The Rain"},
            {"Motley Crue", "Dr. Feelgood"},
            {"New Kids On The Block", "You Got It (The Right Stuff)"},
            {"New Kids On The Block", "I'll Be Loving You (Forever)"},
            {"New Kids On The Block", "Hangin' Tough"},
            {"New Kids On The Block", "Cover Girl"},
            {"New Kids On The Block", "Didn't I (Blow Your Mind)"},
            {"New Kids On The Block", "This One's For The Children"},
            {"Roy Orbison", "You Got It"},
            {"Donny Osmond", "Soldier Of Love"},
            {"Donny Osmond", "Sacred Emotions"},
            {"Tom Petty", "I Won't Back Down"},
            {"Poison", "Your Mama Don't Dance"},
            {"Prince", "Batdance"},
            {"R.E.M.", "Stand"},
            {"The Rolling Stones", "Mixed Emotions"},
            {"Linda Ronstadt (featuring Aaron Neville)", "Don't Know Much"},
            {"Roxette", "The Look"},
            {"Roxette", "Listen To YOur Heart"},
            {"Sheriff", "When I'm With You"},
            {"Simply Red", "If You Don't Know Me By Now"},
            {"Skid Row", "18 And Life"},
            {"Soul lI Soul", "Keep On Movin'"},
            {"Soul II Soul Feat. Caron Wheeler", "Back To Life"},
            {"Starship", "It's Not Enough"},
            {"Rod Stewart", "My Heart Can't Tell You No"},
            {"Rod Stewart", "Crazy About Her"},
            {"Donna Summer", "This Time I Know It's For Real"},
            {"Surface", "Shower Me With YOur Love"},
            {"Tears For Fears", "Sowing The Seeds Of Love"},
            {"Technotronic Featuring Felly", "Pump Up The Jam"},
            {"Thirty Eight Special", "Second Chance"},
            {"Tiffany", "All This Time"},
            {"Tone Loc", "Wild Thing"},
            {"Tone Loc", "Funky Cold Medina"},
            {"U2", "Angel Of Harlem"},
            {"Warrant", "Heaven"},
            {"Was (Not Was)", "Walk The Dinosaur"},
            {"Waterfront", "Cry"},
            {"Jody Watley", "Real Love"},
            {"Jody Watley", "Everything"},
            {"Jody Watley With Eric B & Rakim", "Friends"},
            {"Karyn White", "The Way You Love Me"},
            {"Karyn White", "Superwoman"},
            {"Karyn White", "Secret Rendezvous"},
            {"White Lion", "When The Children Cry"},
            {"Vanessa Williams", "Dreamin'"},
            {"Ann Wilson & Robin Zander", "Surrender To Me"},
            {"Steve Winwood", "Holding On"},
            {"Young M.C.", "Bust A Move"}
        };

        /// <summary>
        /// Base year for the question text. generateWordChoices adds the chosen table index to it,
        /// so index 0 reads as startYear and index 9 as startYear + 9. It affects only the printed
        /// label, not which songs are picked.
        /// </summary>
        private int startYear = 1980;

        /// <summary>
        /// The ten tables in year order. The list holds references to the same arrays as the
        /// fields, and a table's position is its year offset, so the order of the Add calls in the
        /// constructor decides which year each table is labelled with.
        /// </summary>
        private List<string[,]> songsByYear;

        /// <summary>
        /// The three answer sprites, created once in LoadContent and reused every round.
        /// generateWordChoices only rewrites their text, state and colours, so the count must stay
        /// three to match the three choices it produces.
        /// </summary>
        private List<SpriteTypeWrapper> spriteChoices;
        /// <summary>
        /// The sprite that holds this round's correct artist. Failure packages read it when they
        /// are built so they can tint the correct answer, so it must point at the current round's
        /// correct sprite before any failure package is created.
        /// </summary>
        private SpriteTypeWrapper spriteChoiceCorrect;

       
        private StringWrapper wordCorrect;

        /// <summary>
        /// Prompt line holding the year, for example "Who released this song in " followed by
        /// startYear + index. It is rebuilt and measured once per round, so Draw never measures
        /// text each frame.
        /// </summary>
        private string questionString;
        /// <summary>
        /// Holds column 1 of the correct row, which is the song title shown in the big font,
        /// whatever its name says. It is empty until the first round is generated, and Draw uses
        /// that emptiness to skip drawing the question.
        /// </summary>
        private string questionStringSinger;
        /// <summary>
        /// Measured sizes of the two question strings, cached with them. Draw uses half of each as
        /// the text origin so both lines are centred on their anchor points.
        /// </summary>
        private Vector2 questionStringSize;
        private Vector2 questionStringSingerSize;

        /// <summary>
        /// Builds the collections and registers the tables. Field initializers run before the
        /// constructor body, so the ten song arrays are already filled when they are added to
        /// songsByYear here.
        /// </summary>
        public SubGameScreenGeneralKnowledgeMusicEighties()
        {
            songsByYear = new List<string[,]>();
            spriteChoices = new List<SpriteTypeWrapper>();
            wordCorrect = new StringWrapper();

            // Empty strings, not null, matter here: Draw tests questionStringSinger != "". A null
            // value would pass that test and hand a null string to SpriteBatch.DrawString before
            // any round had been generated.
            questionString = "";
            questionStringSinger = "";

            // Add order fixes year labels: songChoicesYear1 lands at index 0, songChoicesYear10 at
            // index 9. Reordering these lines would relabel tables without moving any song data.
            songsByYear.Add(songChoicesYear1);
            songsByYear.Add(songChoicesYear2);
            songsByYear.Add(songChoicesYear3);
            songsByYear.Add(songChoicesYear4);
            songsByYear.Add(songChoicesYear5);
            songsByYear.Add(songChoicesYear6);
            songsByYear.Add(songChoicesYear7);
            songsByYear.Add(songChoicesYear8);
            songsByYear.Add(songChoicesYear9);
            songsByYear.Add(songChoicesYear10);
        }

        /// <summary>
        /// Builds the package for the sprite holding the right answer. It holds two conditions, the
        /// game being in play and the sprite's state tested against a selected mask, and two
        /// actions that move the game to round success and tint that sprite with the correct
        /// colour.
        /// </summary>
        private ConditionPackage createSelectedCorrectSpriteConditionPackage(SpriteTypeWrapper sprite)
        {
            ConditionPackage ret = new ConditionPackage("sprite selected success");
            // Compares gameMode with GM_IN_PLAY, which ties the package to active play. The
            // actions write gameModeNew, not gameMode, so the check reads one field while the
            // result is written to another.
            ret.conditionsContainer.conditions.Add(new TypeWrapperEqual("in play?", gameMode, new GameModeWrapper(GAME_MODE.GM_IN_PLAY)));
            // The mask comes from Helper.NewBitArrayWrapper sized by SS_MAX with the SS_SELECTED
            // position given. TypeWrapperOr tests the sprite's state against it, which is how a
            // selection of this particular sprite is detected.
            ret.conditionsContainer.conditions.Add(new TypeWrapperOr("selected?", sprite.spriteState, Helper.NewBitArrayWrapper((int)SPRITE_STATE.SS_MAX, (int)SPRITE_STATE.SS_SELECTED)));



            // Requests the success mode through gameModeNew; only this package, attached to the
            // correct sprite, ever requests GM_ROUND_SUCCESS.
            ret.actionsContainer.actions.Add(new ActionAssignmentEquals(gameModeNew, new GameModeWrapper(GAME_MODE.GM_ROUND_SUCCESS)));
            // Only colorTarget changes, so the sprite moves toward ColorCorrect through whatever
            // transition the sprite applies, rather than switching its current colour directly.
            ret.actionsContainer.actions.Add(new ActionAssignmentEquals(sprite.colorTarget, new ColorWrapper(ScreenManager.ColorCorrect)));

            return ret;
        }

        /// <summary>
        /// Builds the package for each of the two wrong sprites. It has the same two conditions as
        /// the success package, but its actions request round failure, tint the chosen sprite as
        /// incorrect and tint the correct sprite so the player sees the right answer.
        /// </summary>
        private ConditionPackage createSelectedIncorrectSpriteConditionPackage(SpriteTypeWrapper sprite)
        {
            ConditionPackage ret = new ConditionPackage("sprite selected failure");
            ret.conditionsContainer.conditions.Add(new TypeWrapperEqual("in play?", gameMode, new GameModeWrapper(GAME_MODE.GM_IN_PLAY)));
            ret.conditionsContainer.conditions.Add(new TypeWrapperOr("selected?", sprite.spriteState, Helper.NewBitArrayWrapper((int)SPRITE_STATE.SS_MAX, (int)SPRITE_STATE.SS_SELECTED)));

            // Requests GM_ROUND_FAILED through gameModeNew; a round ends in failure only through
            // one of these two per-round packages.
            ret.actionsContainer.actions.Add(new ActionAssignmentEquals(gameModeNew, new GameModeWrapper(GAME_MODE.GM_ROUND_FAILED)));
            
            ret.actionsContainer.actions.Add(new ActionAssignmentEquals(sprite.colorTarget, new ColorWrapper(ScreenManager.ColorIncorrect)));
            // spriteChoiceCorrect is read when this package is built, not when it fires.
            // generateWordChoices always sets it from the first choice before creating any failure
            // package, so the reveal targets this round's correct sprite.
            ret.actionsContainer.actions.Add(new ActionAssignmentEquals(spriteChoiceCorrect.colorTarget, new ColorWrapper(ScreenManager.ColorCorrect)));

            return ret;
        }


        /// <summary>
        /// Creates the three answer sprites and their controller-button icons, registers one
        /// controller condition per sprite, and then starts the first round. The sprites and
        /// controller conditions are made once here; only the answer packages are added each round.
        /// </summary>
        public override void LoadContent()
        {
            base.LoadContent();

            // Clears the shared help text to an empty StringWrapper. HelpMessage still returns its
            // own fixed string separately.
            helpString.assignment_equals(new StringWrapper(""));

            // One "choiceLong" texture is shared by all three answer sprites, and its width and
            // height give each sprite its size.
            Texture2D t = ScreenManager.TextureManager.Get("choiceLong");

            // Exactly three sprites, matching the three choices generateWordChoices produces and
            // the spriteChoices[randomStart] indexing that wraps at three.
            for (int i = 0; i < 3; i++)
            {
                // X steps through 0.25, 0.5 and 0.75 of the screen width; the middle sprite sits
                // lower, at 0.8 of the height, while the outer two sit at 0.65. On a 1280x720
                // screen that gives (320, 468), (640, 576) and (960, 468).
                Vector2 loc = new Vector2(ScreenHelper.screenWidth * 0.25f + ScreenHelper.screenWidth * 0.25f * i, 
                    (i == 1) ? ScreenHelper.screenHeight*0.8f : ScreenHelper.screenHeight*0.65f
                    );
                // The start and target colours are the same semi-transparent white, so no colour
                // change plays on creation. Alpha and scale use the SpriteCreation defaults, apart
                // from the explicit 1000 passed in the scale group.
                SpriteCreation args = new SpriteCreation(
                    loc,Helper.NewSpriteStateSelectableAndVisible(), ScreenManager.TextureManager, ScreenManager.SmallFont, Color.Black,
                    SpriteCreation.DEFAULT_ALPHA_START, SpriteCreation.DEFAULT_ALPHA_TARGET,SpriteCreation.DEFAULT_ALPHA_TIME,
                    SpriteCreation.DEFAULT_SCALE_START, SpriteCreation.DEFAULT_SCALE_TARGET, 1000, 
                    ScreenManager.ColorWhiteSemiTransparent, ScreenManager.ColorWhiteSemiTransparent, SpriteCreation.DEFAULT_COLOR_TIME);

                // "<undefined>" is only placeholder text. generateWordChoices overwrites it,
                // unless OnStartRound returns early because roundsLeftToPlay is already zero, in
                // which case the placeholder stays on screen.
                SpriteTypeWrapper sprite = new SpriteTypeWrapper(args, new StringWrapper("<undefined>"), t, 1f, t.Width, t.Height);

                //this is merely so setting the color target when correct is a simple line of code
                if (null == spriteChoiceCorrect)
                    spriteChoiceCorrect = sprite;

                // Position in spriteChoices equals i, the same index passed to the controller
                // condition and the button icon, so button i always selects the sprite at slot i.
                spriteChoices.Add(sprite);

                // Links controller input index i to this sprite through the inherited helper; it
                // is registered once per sprite for the life of the screen.
                ScreenManager.ConditionManager.Add(createXboxControllerSpriteCondition(i, sprite));

                // The button icon sits 0.195 of the screen width left of its answer sprite at the
                // same height; with a width of 1280 and the first sprite at x 320, that is x 70.4.
                // The icon is only visible, not selectable, and uses white text.
                SpriteCreation argsXbox = new SpriteCreation(
                    new Vector2(loc.X - ScreenHelper.screenWidth * 0.195f, loc.Y), Helper.NewSpriteStateVisible(), ScreenManager.TextureManager, ScreenManager.SmallFont, Color.White);

                // XboxControlFromIterator maps the loop index to the button shown, keeping the
                // icon consistent with the controller condition registered for the same i.
                SpriteXBoxControl c = new SpriteXBoxControl(argsXbox, XboxControlFromIterator(i));
                // The icon is added to the sprite manager before its answer sprite, and both are
                // added on every loop pass.
                ScreenManager.SpriteManager.Add(c);

                // The answer sprite is registered with the sprite manager and kept in
                // spriteChoices as well, so later rounds can change it through that list.
                ScreenManager.SpriteManager.Add(sprite);
            }

            
            // Called only after the loop, because generateWordChoices indexes spriteChoices[0..2]
            // and would fail with fewer sprites in the list.
            OnStartRound();
        }

        /// <summary>
        /// Adds nothing to the base unloading. The sprites and conditions added in LoadContent are
        /// not removed here.
        /// </summary>
        public override void UnloadContent()
        {
            base.UnloadContent();
        }

        /// <summary>
        /// Sets up one question. It picks a year other than the last one used, picks a correct row
        /// whose artist and title fit the length limits, and then collects two wrong artists from
        /// the same year. It deals the three artists onto the sprites starting at a random slot,
        /// registers the success, score and failure packages, and caches the question strings for
        /// Draw.
        /// </summary>
        private void generateWordChoices()
        {
            // Number of year tables, ten as built by the constructor. It is the exclusive bound
            // for the random year draw.
            int yearCountTotal = songsByYear.Count;

            // previousRoundAnswerIndex here holds the last year index used. The do-while always
            // draws at least once and repeats while the draw equals the previous year; if the
            // previous was 4, a draw of 4 is retried and a draw of 7 is kept.
            int yearCurrent = previousRoundAnswerIndex;
            do
            {
                yearCurrent = ScreenManager.Rand.Next(yearCountTotal);
            } while (yearCurrent == previousRoundAnswerIndex);

            // Stores the year so the next round's draw can exclude it; two rounds in a row never
            // share a year, though a year can come back later.
            previousRoundAnswerIndex = yearCurrent;

            // A two-dimensional array's Length counts every cell, so halving it gives the row
            // count: a table with 105 rows has Length 210, which gives 105 songs.
            int songCountTotal = songsByYear[yearCurrent].Length / 2;

            //first choice is important as it's correct one
            int songCorrectIndex = -1;
            // Retries until both parts of the row are strictly shorter than their limits. With a
            // word limit of 20, a 20-character artist is rejected and a 19-character one is kept;
            // the title is checked against MAX_STR_LEN_SONG_CHOICE the same way.
            do
            {
                songCorrectIndex = ScreenManager.Rand.Next(songCountTotal);
            } while ( songsByYear[yearCurrent][songCorrectIndex, 0].Length >= MAX_STR_LEN_WORD_CHOICE || songsByYear[yearCurrent][songCorrectIndex, 1].Length >= MAX_STR_LEN_SONG_CHOICE);


            // Parallel lists that always hold entries in matching order. Slot 0 is the correct
            // song. The index list stops the same row being used twice, and the string list stops
            // the same artist text appearing on two sprites.
            List<int> songChoicesIndices = new List<int>();
            List<string> songChoicesStr = new List<string>();
            songChoicesIndices.Add(songCorrectIndex);   
            songChoicesStr.Add(songsByYear[yearCurrent][songCorrectIndex, 0]);

            // Draws random rows until three are collected. A row is rejected if its index is
            // taken, its artist text is already used, its artist is too long, or its title equals
            // the correct title ignoring case. The title check means a second artist with the same
            // title, who would also be a right answer, is never shown as wrong.
            do
            {
                // Each draw covers the whole table, including the correct row; that row is then
                // rejected by the index check.
                int songCurrent = ScreenManager.Rand.Next(songCountTotal);
                // Only the artist column is kept as a choice string; titles of wrong rows are used
                // just for the equality test and never shown.
                string songCurrentStr = songsByYear[yearCurrent][songCurrent, 0];
                // another artist of the same song title would be right too
                if (false == songChoicesIndices.Contains(songCurrent) && false == songChoicesStr.Contains(songCurrentStr) && songCurrentStr.Length < MAX_STR_LEN_WORD_CHOICE &&
                    false == songsByYear[yearCurrent][songCurrent, 1].Equals(songsByYear[yearCurrent][songCorrectIndex, 1], StringComparison.OrdinalIgnoreCase))
            {
                // Both lists grow together, so index i in one always matches index i in the other.
                // The loop ends at three entries, meaning exactly two wrong choices.
                songChoicesIndices.Add(songCurrent);
                    songChoicesStr.Add(songCurrentStr);
                }
            } while (songChoicesIndices.Count < 3);


            
            // Random slot for the correct answer; the other two follow in cyclic order. With
            // randomStart 2, the correct artist goes to sprite 2, the first wrong one to sprite 0
            // and the second to sprite 1.
            int randomStart = ScreenManager.Rand.Next(songChoicesIndices.Count);

            // Cleared so the first pass, which always deals the correct artist from slot 0 of the
            // lists, claims it. This ordering ensures spriteChoiceCorrect is set before any
            // failure package reads it.
            spriteChoiceCorrect = null;
            // One pass per collected choice; the bound equals spriteChoices.Count only because
            // both are three.
            for (int i = 0; i < songChoicesIndices.Count; i++)
            {
                // randomStart walks the sprite slots, while i walks the choices, so choice i lands
                // on sprite (start + i) modulo 3.
                SpriteTypeWrapper choice = spriteChoices[randomStart];
                // Writes the artist into the sprite's shared string value, replacing the
                // placeholder or the previous round's artist.
                choice.value().assignment_equals(new StringWrapper(songChoicesStr[i]));
                // Restores the selectable and visible bits, whatever state the sprite was left in
                // by the previous round's selection.
                Helper.SetSpriteStateSelectableAndVisible(choice.spriteState);
                // Setting both the target and the current colour resets the last round's correct
                // or incorrect tint at once, instead of fading back from it.
                choice.colorTarget.value = ScreenManager.ColorWhiteSemiTransparent;
                choice.color.value = ScreenManager.ColorWhiteSemiTransparent;

                // True only on the first pass, for the correct artist, because spriteChoiceCorrect
                // was nulled just before the loop.
                if (null == spriteChoiceCorrect)
                {
                    spriteChoiceCorrect = choice;
                    // Registers the inherited score-zero package and the success package for the
                    // correct sprite; both are added anew on every round.
                    ScreenManager.ConditionManager.Add(createRoundScoreZeroConditionPackage(spriteChoiceCorrect));
                    ScreenManager.ConditionManager.Add(createSelectedCorrectSpriteConditionPackage(spriteChoiceCorrect));
                }
                else
                {
                    // Failure package for each wrong sprite, built after spriteChoiceCorrect is
                    // set so it can also tint the correct sprite when the wrong one is chosen.
                    ScreenManager.ConditionManager.Add(createSelectedIncorrectSpriteConditionPackage(choice));
                }

                // Advances to the next sprite slot and wraps to 0 after the last, so three passes
                // touch all three sprites exactly once.
                randomStart++;
                if (randomStart == songChoicesIndices.Count)
                {
                    randomStart = 0;
                }
            }

            // The year shown is startYear plus the table index, so index 0 shows startYear itself
            // and index 9 shows startYear + 9.
            questionString = "Who released this song in "+(startYear+yearCurrent).ToString()+"?";
            // The prompt is measured with SmallFont and the title with BigFont, the same fonts
            // Draw uses; measuring with a different font than the one drawn would throw off the
            // centring.
            questionStringSize = ScreenManager.SmallFont.MeasureString(questionString);
            // Column 1 of the correct row, the song title, which becomes the large question text.
            questionStringSinger = songsByYear[yearCurrent][songCorrectIndex, 1];
            questionStringSingerSize = ScreenManager.BigFont.MeasureString(questionStringSinger);
        }

        /// <summary>
        /// Adds nothing to the base update; all per-frame behaviour lives in the base class and the
        /// registered conditions.
        /// </summary>
        public override void Update(GameModelTime gameModelTime, bool otherScreenHasFocus, bool coveredByOtherScreen)
        {
            base.Update(gameModelTime, otherScreenHasFocus, coveredByOtherScreen);
        }

        /// <summary>
        /// Passes input to the base class; this class adds no input handling of its own.
        /// </summary>
        public override void HandleInput(InputState input)
        {
            base.HandleInput(input);

            if (0 == acceptDPad.value)
            {
            }
        }

        /// <summary>
        /// Draws the two question lines centred horizontally after the base draw, using its own
        /// SpriteBatch Begin and End pair.
        /// </summary>
        public override void Draw(GameModelTime gameModelTime)
        {
            base.Draw(gameModelTime);

            // Uses the shared SpriteBatch, so Begin here must always be matched by the End at the
            // bottom of the method.
            SpriteBatch batch = ScreenManager.SpriteBatch;
            batch.Begin();

            // Skips both lines until generateWordChoices has produced a title, which keeps the
            // screen free of an empty question before the first round.
            if (questionStringSinger != "")
            {
                // Anchored at the centre of the width and 0.35 of the height, which is (640, 252)
                // on a 1280x720 screen. In XNA the origin is given in unscaled text space, so half
                // the measured size keeps the line centred at any textScale.
                batch.DrawString(ScreenManager.SmallFont, questionString, new Vector2(ScreenHelper.screenWidth * 0.5f, ScreenHelper.screenHeight * 0.35f),
                    Color.Black, 0f, new Vector2(questionStringSize.X * 0.5f, questionStringSize.Y * 0.5f),
                    ScreenManager.textScale, SpriteEffects.None, 0f);

                // The title goes one step lower, at 0.45 of the height (324 on a 720-pixel
                // screen), in the big font, and is centred the same way.
                batch.DrawString(ScreenManager.BigFont, questionStringSinger, new Vector2(ScreenHelper.screenWidth * 0.5f, ScreenHelper.screenHeight * 0.45f),
                    Color.Black, 0f, new Vector2(questionStringSingerSize.X * 0.5f, questionStringSingerSize.Y * 0.5f),
                    ScreenManager.textScale, SpriteEffects.None, 0f);
            }


            // Closes the batch opened above; each Draw call opens and closes exactly one batch.
            batch.End();
        }

        /// <summary>
        /// Sets up a new round only while rounds remain. When roundsLeftToPlay is zero it returns
        /// before the base setup and before any new question, so the last question's strings stay
        /// in place.
        /// </summary>
        protected override void OnStartRound()
        {
            if (0 == roundsLeftToPlay.value)
                return;

            // Base round setup runs first, then this class's question generation.
            base.OnStartRound();
            generateWordChoices();
        }

        /// <summary>
        /// Fixed instruction text, independent of helpString, which LoadContent clears.
        /// </summary>
        public override string HelpMessage()
        {
            return "Who released the song?";
        }

        /// <summary>
        /// Display name for this sub-game.
        /// </summary>
        public override string ToString()
        {
            return "General Knowledge: Music 1980's";
        }

        /// <summary>
        /// Identifies this screen as ST_GENERAL_KNOWLEDGE_MUSIC_EIGHTIES.
        /// </summary>
        public override SUBGAME_TYPE SubGameType() { return SUBGAME_TYPE.ST_GENERAL_KNOWLEDGE_MUSIC_EIGHTIES; }
        /// <summary>
        /// Starting score by difficulty: D_EASY gives 20000, D_MEDIUM gives 10000, and any other
        /// difficulty falls through to 5000.
        /// </summary>
        public override int StartingScore() { return (OptionsMenuScreen.currentDifficulty == DIFFICULTY.D_EASY) ? 20000 : ((OptionsMenuScreen.currentDifficulty == DIFFICULTY.D_MEDIUM) ? 10000 : 5000); }
    }
}
