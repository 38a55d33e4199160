/*
 * Runs one multiple-choice quiz round: the player sees a song title and a year from 1970 to 1979
 * and must pick which of three artists released it. The constructor gathers ten artist/title
 * tables into songsByYear, so a table's position in that list plus startYear gives the year shown
 * in the question. LoadContent builds three choice sprites once, each with a controller-button
 * sprite beside it, and starts the first round. Each round, generateWordChoices picks a year
 * different from the last one, a qualifying song and two distinct distractor artists, writes the
 * names onto the sprites in rotated order, and registers condition packages that turn a selection
 * into success or failure. Draw renders the question and the title centred above the choices.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Core;

using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

namespace BrainJump
{
    /// <summary>
    /// A SubGameScreen whose question data lives entirely in the ten tables below. The round state,
    /// game-mode wrappers, string-length limits and the condition and controller factories it calls
    /// are not declared here, so they come from the inherited screen. Everything this class adds is
    /// the data, the three reusable choice sprites, the per-round selection logic in
    /// generateWordChoices, and the text drawn above the choices.
    /// </summary>
    class SubGameScreenGeneralKnowledgeMusicSeventies : SubGameScreen
    {
        /// <summary>
        /// Rows of {artist, song title}. Column 0 is what appears on a choice button and column 1
        /// is the title shown in the question. The year comes from where the table is added to
        /// songsByYear, not from the field name: this one is added first, so index 0 plus startYear
        /// gives 1970. An artist may fill several rows, as Chicago does three times here.
        /// generateWordChoices compares artist names exactly as written, so only one button per
        /// name can appear in a round.
        /// </summary>
        string[,] songChoicesYear1 =  {    {"100 Proof Aged In Soul","Somebody's Been Sleeping"},
                                            {"Badfinger","Come And Get It"},
                                            {"Badfinger","No Matter What"},
                                            {"The Beatles","Let It Be"},
                                            {"The Beatles","The Long And Winding Road/For You Blue"},
                                            {"Brook Benton","Rainy Night In Georgia"},
                                            {"Blues Image","Ride Captain Ride"},
                                            {"Bobby Bloom","Montego Bay"},
                                            {"Bread","It Don't Matter To Me"},
                                            {"Bread","Make It With You"},
                                            {"The Brotherhood Of Man","United We Stand"},
                                            {"James Brown","Super Bad (Pts 1 & 2)"},
                                            {"Eric Burdon & War","Spill The Wine"},
                                            {"Glen Campbell","It's Only Make Believe"},
                                            {"The Carpenters","We've Only Just Begun"},
                                            {"The Carpenters","(They Long To Be) Close To You"},
                                            {"Clarence Carter","Patches"},
                                            {"Gene Chandler ","Groovy Situation"},
                                            {"The Chairmen Of The Board","Give Me Just A Little More Time"},
                                            {"Chicago","25 Or 6 To 4"},
                                            {"Chicago","Does Anybody Really Know What Time It Is"},
                                            {"Chicago","Make Me Smile"},
                                            {"Joe Cocker","Cry Me A River"},
                                            {"Joe Cocker","The Letter"},
                                            {"Creedence Clearwater Revival","Lookin' Out My Back Door/Long As I Can See The Light"},
                                            {"Creedence Clearwater Revival","Up Around The Bend/Run Through The Jungle"},
                                            {"Creedence Clearwater Revival","Travelin' Band/Who'll Stop The Rain"},
                                            {"Tyrone Davis","Turn Back The Hands Of Time"},
                                            {"Dawn","Candida"},
                                            {"Dawn","Knock Three Times"},
                                            {"The Delfonics","Didn't I (Blow Your Mind This Time)"},
                                            {"Neil Diamond","Cracklin' Rosie"},
                                            {"Ronnie Dyson","(If You Let Me Make Love To You Then) Why Can't I Touch You"},
                                            {"Edison Lighthouse","Love Grows (Where My Rosemary Goes)"},
                                            {"Ernie","Rubber Duckie"},
                                            {"The Fifth Dimension","One Less Bell To Answer"},
                                            {"The Four Tops","Still Water (Love)"},
                                            {"Aretha Franklin","Call Me"},
                                            {"Aretha Franklin","Don't Play That Song"},
                                            {"Free","All Right Now"},
                                            {"The Friends Of Distinction","Love Or Let Me Be Lonely"},
                                            {"Frijid Pink","House Of The Rising Sun"},
                                            {"Norman Greenbaum","Spirit In The Sky"},
                                            {"The Guess Who","American Woman/No Sugar Tonight"},
                                            {"The Guess Who","No Time"},
                                            {"The Guess Who"," Share The Land"},
                                            {"George Harrison","My Sweet Lord/Isn't It A Pity"},
                                            {"Eddie Holman","Hey There Lonely Girl"},
                                            {"Brian Hyland","Gypsy Woman"},
                                            {"The Ides Of March","Vehicle"},
                                            {"The Jackson Five","ABC"},
                                            {"The Jackson Five","I'll Be There"},
                                            {"The Jackson Five","The Love You Save"},
                                            {"The Jaggerz","The Rapper"},
                                            {"Tom Jones","Daughter Of Darkness"},
                                            {"Tom Jones","I (Who Have Nothing)"},
                                            {"Tom Jones","Without Love (There Is Nothing)"},
                                            {"B.B. King","The Thrill Is Gone"},
                                            {"The Kinks","Lola"},
                                            {"John Lennon & The Plastic Ono Band","Instant Karma (We All Shine On)"},
                                            {"Mark Lindsay","Arizona"},
                                            {"The Marmalade","Reflections Of My Life"},
                                            {"Bobbi Martin","For The Love Of Him"},
                                            {"Robin McNamara","Lay A Little Lovin' On Me"},
                                            {"Melanie","Lay Down (Candles In The Rain)"},
                                            {"Van Morrison","Domino"},
                                            {"Mungo Jerry","In The Summertime"},
                                            {"Anne Murray","Snowbird"},
                                            {"The New Seekers Featuring Eve Graham","Look What They've Done To My Song Ma"},
                                            {"The Originals","The Bells"},
                                            {"Pacific Gas & Electric","Are You Ready"},
                                            {"The Partridge Family","I Think I Love You"},
                                            {"Freda Payne","Band Of Gold"},
                                            {"Wilson Pickett","Engine Number 9"},
                                            {"The Pipkins","Gimme Dat Ding"},
                                            {"The Poppy Family","Which Way You Goin' Billy"},
                                            {"Elvis Presley","Don't Cry Daddy/Rubberneckin'"},
                                            {"Elvis Presley","The Wonder Of You/Mama Liked The Roses"},
                                            {"Elvis Presley","You Don't Have To Say You Love Me/Patch It Up"},
                                            {"Rare Earth","Get Ready"},
                                            {"Rare Earth","(I Know) I'm Losing You"},
                                            {"Miguel Rios","A Song Of Joy"},
                                            {"Smokey Robinson & The Miracles","The Tears Of A Clown"},
                                            {"Tommy Roe","Jam Up Jelly Tight"},
                                            {"Kenny Rogers & The First Edition","Something's Burning"},
                                            {"Diana Ross","Ain't No Mountain High Enough"},
                                            {"Santana","Black Magic Woman"},
                                            {"Santana","Evil Ways"},
                                            {"Shocking Blue","Venus"},
                                            {"Simon & Garfunkel","Bridge Over Troubled Water"},
                                            {"Simon & Garfunkel","Cecilia"},
                                            {"Joe South","Walk A Mile In My Shoes"},
                                            {"The Spinners","It's A Shame"},
                                            {"Edwin Starr","War"},
                                            {"Ray Stevens","Everything Is Beautiful"},
                                            {"Stephen Stills","Love The One You're With"},
                                            {"The Supremes","Stoned Love"},
                                            {"The Supremes","Up The Ladder To The Roof"},
                                            {"James Taylor","Fire And Rain"},
                                            {"R. Dean Taylor","Indiana Wants Me"},
                                            {"The Tee Set","Ma Belle Amie"},
                                            {"The Temptations","Ball Of Confusion (That's What The World Is Today)"},
                                            {"The Temptations","Psychedelic Shack"},
                                            {"Three Dog Night","Mama Told Me (Not To Come)"},
                                            {"B.J. Thomas","I Just Can't Help Believing"},
                                            {"Vanity Fair","Early In The Morning"},
                                            {"Vanity Fair","Hitchin' A Ride"},
                                            {"Dionne Warwick","I'll Never Fall In Love Again"},
                                            {"The White Plains","My Baby Loves Lovin'"},
                                            {"Stevie Wonder","Heaven Help Us All"},
                                            {"Stevie Wonder","Signed Sealed Delivered I'm Yours"},
                                            {"Charles Wright & The Watts 103rd Street Rhythm Band","Express Yourself"}
        };

        /// <summary>
        /// Second table added, so it is asked about as 1971. It holds two rows titled "Superstar"
        /// under different artists. If either is the question, the case-insensitive title check in
        /// generateWordChoices keeps the other artist from being offered as a wrong answer, since
        /// that artist would also be right.
        /// </summary>
        string[,] songChoicesYear2 = {  {"The 8th Day","She's Not Just Another Woman"},
                                        {"Lynn Anderson","Rose Garden"},
                                        {"Joan Baez","The Night They Drove Old Dixie Down"},
                                        {"The Bee Gees","How Can You Mend A Broken Heart"},
                                        {"The Bee Gees","Lonely Days"},
                                        {"The Bells","Stay Awhile"},
                                        {"Bread","Baby I'm A Want You"},
                                        {"Bread","If"},
                                        {"Brewer And Shipley","One Toke Over The Line"},
                                        {"The Carpenters","For All We Know"},
                                        {"The Carpenters","Rainy Days And Mondays"},
                                        {"The Carpenters","Superstar"},
                                        {"David Cassidy","Cherish"},
                                        {"The Chairmen Of The Board","Pay To The Piper"},
                                        {"Cher","Gipsies Tramps & Thieves"},
                                        {"Chicago","Beginnings/Color My World "},
                                        {"Dennis Coffrey & The Detroit Guitar Band","Scorpio"},
                                        {"Judy Collins","Amazing Grace"},
                                        {"Perry Como","It's Impossible"},
                                        {"Cornelius Brothers & Sister Rose","Treat Her Like A Lady"},
                                        {"Les Crane","Desiderata"},
                                        {"Creedence Clearwater Revival","Have You Ever Seen The Rain"},
                                        {"Delaney & Bonnie & Friends","Never Ending Song Of Love"},
                                        {"Neil Diamond","I Am ...I Said"},
                                        {"Neil Diamond","Stones"},
                                        {"The Doors","Love Her Madly"},
                                        {"The Doors","Riders On The Storm"},
                                        {"The Dramatics","Whatcha See Is Whatcha Get"},
                                        {"Dave Edmunds","I Hear You Knocking"},
                                        {"Donnie Elbert","Where Did Our Love Go"},
                                        {"The Fifth Dimension","Never My Love"},
                                        {"Five Man Electrical Band","Signs"},
                                        {"The Fortunes","Here Comes That Rainy Day Feeling Again"},
                                        {"Aretha Franklin","Rock Steady"},
                                        {"Aretha Franklin","Bridge Over Troubled Water/Brand New Me"},
                                        {"Aretha Franklin","Spanish Harlem"},
                                        {"Free Movement","I've Found Someone Of My Own"},
                                        {"Marvin Gaye","Inner City Blues (Makes Me Wanna Holler)"},
                                        {"Marvin Gaye","Mercy Mercy Me (The Ecology)"},
                                        {"Marvin Gaye","What's Going On"},
                                        {"Bobby Goldsboro","Watching Scotty Grow"},
                                        {"The Grass Roots","Sooner Or Later"},
                                        {"The Grass Roots","Temptation Eyes"},
                                        {"Al Green","Tired Of Being Alone"},
                                        {"George Harrison","What Is Life"},
                                        {"Freddie Hart","Easy Loving"},
                                        {"Richie Havens","Here Comes The Sun"},
                                        {"Isaac Hayes","Theme From 'Shaft'"},
                                        {"Murray Head","Superstar"},
                                        {"The Honey Cone","Want Ads"},
                                        {"Michael Jackson","Got To Be There"},
                                        {"The Jackson Five","Mama's Pearl"},
                                        {"The Jackson Five","Never Can Say Goodbye"},
                                        {"Tommy James","Draggin' The Line"},
                                        {"Elton John","Your Song"},
                                        {"Tom Jones","She's A Lady"},
                                        {"Janis Joplin","Me And Bobby McGee"},
                                        {"Carole King","It's Too Late/IFeel The Earth Move"},
                                        {"Carole King","So Far Away/Smackwater Jack"},
                                        {"King Floyd","Groove Me"},
                                        {"Gladys Knight & The Pips","If I Were Your Woman"},
                                        {"Gladys Knight & The Pips","I Don't Want To Do Wrong"},
                                        {"Jean Knight","Mr. Big Stuff"},
                                        {"Denise LaSalle","Trapped By A Thing Called Love"},
                                        {"John Lennon & The Plastic Ono Band","Imagine"},
                                        {"John Lennon & The Plastic Ono Band","Power To The People"},
                                        {"Gordon Lightfoot","If You Could Read My Mind"},
                                        {"Lobo","Me And You And A Dog Named Boo"},
                                        {"Henry Mancini & His Orchestra","Theme From 'Love Story'"},
                                        {"Paul McCartney & Wings","Another Day/Oh Woman Oh Why Oh Why"},
                                        {"Paul & Linda McCartney","Uncle Albert/Admiral Halsey"},
                                        {"Don McLean","American Pie (Pts 1 & 2)"},
                                        {"Melanie","Brand New Key"},
                                        {"Lee Michaels","Do You Know What I Mean"},
                                        {"The Nitty Gritty Dirt Band","Mr. Bojangles"},
                                        {"Ocean","Put Your Hand In The Hand"},
                                        {"Donny Osmond","Go Away Little Girl"},
                                        {"Donny Osmond","Hey Girl/I Knew You When"},
                                        {"Donny Osmond","Sweet And Innocent"},
                                        {"The Osmonds","Double Lovin'"},
                                        {"The Osmonds","One Bad Apple"},
                                        {"The Partridge Family","Doesn't Somebody Want To Be Wanted"},
                                        {"The Partridge Family","I'll Meet You Halfway"},
                                        {"The Partridge Family","I Woke Up In Love This Morning"},
                                        {"Freda Payne","Bring The Boys Home"},
                                        {"Wilson Pickett","Don't Knock My Love (Pt. 1)"},
                                        {"Ray Price","For The Good Times"},
                                        {"Rare Earth","I Just Want To Celebrate"},
                                        {"Helen Reddy","I Don't Know How To Love Him"},
                                        {"Jerry Reed","Amos Moses"},
                                        {"The Rolling Stones","Brown Sugar"},
                                        {"Santana","Everybody's Everything"},
                                        {"Santana","Oye Como Va"},
                                        {"Bobby Sherman","Cried Like A Baby"},
                                        {"Carly Simon","That's The Way I've Always Heard It Should Be"},
                                        {"Sly & The Family Stone","Family Affair"},
                                        {"Sammi Smith","Help Me Make It Through The Night"},
                                        {"Sonny & Cher","All I Ever Need Is You"},
                                        {"The Stampeders","Sweet City Woman"},
                                        {"The Staple Singers","Respect Yourself"},
                                        {"Ringo Starr","It Don't Come Easy"},
                                        {"Cat Stevens","Peace Train"},
                                        {"Cat Stevens","Wild World"},
                                        {"Rod Stewart","Maggie May/Reason To Believe"},
                                        {"Barbara Streisand","Stoney End"},
                                        {"The Stylistics","You Are Everything"},
                                        {"The Supremes","Nathan Jones"},
                                        {"James Taylor","You've Got A Friend"},
                                        {"Three Dog Night","An Old Fashioned Love Song"},
                                        {"Three Dog Night","Joy To The World"},
                                        {"Three Dog Night","Liar"},
                                        {"Ike & Tina Turner","Proud Mary"},
                                        {"The Undisputed Truth","Smiling Faces Sometimes"},
                                        {"Wadsworth Mansion","Sweet Mary"},
                                        {"The Who","Won't Get Fooled Again"},
                                        {"Andy Williams","(Where Do I Begin) Love Story"},
                                        {"Bill Withers","Ain't No Sunshine"},
                                        {"Stevie Wonder","If You Really Love Me"}
        };

        string[,] songChoicesYear3 =  { {"America","A Horse With No Name"},
                                        {"America","I Need You"},
                                        {"America","Ventura Highway"},
                                        {"Apollo 100","Joy"},
                                        {"Argent","Hold Your Head Up"},
                                        {"Badfinger","Baby Blue"},
                                        {"Badfinger","Day After Day"},
                                        {"Bread","Diary"},
                                        {"Bread","Everything I Own"},
                                        {"Bread","Guitar Man"},
                                        {"Beverly Bremmers","Don't Say You Don't Remember"},
                                        {"Jackson Browne","Doctor My Eyes"},
                                        {"The Carpenters","Goodbye To Love"},
                                        {"The Carpenters","Hurting Each Other"},
                                        {"The Carpenters","It's Going To Take Some Time"},
                                        {"The Chakachas","Jungle Fever"},
                                        {"Cher","The Way Of Love"},
                                        {"Chicago","Saturday In The Park"},
                                        {"Climax","Precious And Few"},
                                        {"Commander Cody & His Lost Planet Airmen","Hot Rod Lincoln"},
                                        {"Alice Cooper","School's Out"},
                                        {"Cornelius Brothers & Sister Rose","Too Late To Turn Back Now"},
                                        {"Jim Croce","You Don't Mess Around With Jim"},
                                        {"Mac Davis","Baby Don't Get Hooked On Me"},
                                        {"Sammy Davis Jr.","The Candy Man"},
                                        {"The Delegates","Convention '72"},
                                        {"Derek & The Dominoes","Layla"},
                                        {"Neil Diamond","Play Me"},
                                        {"Neil Diamond","Song Sung Blue"},
                                        {"The Doobie Brothers","Listen To The Music"},
                                        {"The Dramatics","In The Rain"},
                                        {"Dr. Hook","Sylvia's Mother"},
                                        {"The Eagles","Take It Easy"},
                                        {"Jonathan Edwards","Sunshine"},
                                        {"The Faces","Stay With Me"},
                                        {"Donna Fargo","Funny Face"},
                                        {"Donna Fargo","The Happiest Girl In The Whole U.S.A."},
                                        {"The Fifth Dimension","(Last Night) I Didn't Get To Sleep At All"},
                                        {"Roberta Flack","The First Time Ever I Saw Your Face"},
                                        {"Roberta Flack & Donny Hathaway","Where Is The Love"},
                                        {"The Four Tops","Keeper Of The Castle"},
                                        {"Aretha Franklin","Day Dreaming"},
                                        {"The Gallery","Nice To Be With You"},
                                        {"Gary Glitter","Rock And Roll Part Two"},
                                        {"Al Green","I'm Still In Love With You"},
                                        {"Al Green","Let's Stay Together"},
                                        {"Al Green","Look What You Done To Me"},
                                        {"Al Green","You Ought To Be With Me"},
                                        {"Albert Hammond","It Never Rains In Southern California"},
                                        {"The Hillside Singers","I'd Like To Teach The World To Sing"},
                                        {"The Hollies","Long Cool Woman (In A Black Dress)"},
                                        {"The Honey Cone","One Monkey Don't Stop No Show (Pt. 1)"},
                                        {"Hot Butter","Popcorn"},
                                        {"Luther Ingram","(If Loving You Is Wrong) I Don't Wanna Be Right"},
                                        {"Michael Jackson","Ben"},
                                        {"Michael Jackson","Rockin' Robin"},
                                        {"The Jackson Five","Little Bitty Pretty One"},
                                        {"The Jackson Five","Sugar Daddy"},
                                        {"The Jimmy Castor Bunch","Troglodyte (Cave Man)"},
                                        {"Elton John","Honky Cat"},
                                        {"Elton John","Rocket Man"},
                                        {"Robert John","The Lion Sleeps Tonight"},
                                        {"Carole King","Sweet Seasons"},
                                        {"Led Zeppelin","Black Dog"},
                                        {"Lobo","I'd Love You To Want Me"},
                                        {"Loggins & Messina","Your Mama Don't Dance"},
                                        {"The Looking Glass","Brandy (You're A Fine Girl)"},
                                        {"Love Unlimited","Walkin' In The Rain With The One I Love"},
                                        {"The Main Ingredient","Everybody Plays The Fool"},
                                        {"Curtis Mayfield","Freddie's Dead"},
                                        {"Curtis Mayfield","Superfly"},
                                        {"Don McLean","Vincent/Castles In The Air"},
                                        {"Harold Melvin & The Blue Notes","If You Don't Know Me By Now"},
                                        {"The Moody Blues","Nights In White Satin"},
                                        {"Mouth & McNeal","How Do You Do?"},
                                        {"Johnny Nash","I Can See Clearly Now"},
                                        {"Rick Nelson","Garden Party"},
                                        {"The New Seekers","I'd Like To Teach The World To Sing"},
                                        {"Wayne Newton","Daddy Don't You Walk So Fast"},
                                        {"Nilsson","Coconut"},
                                        {"Nilsson","Without You"},
                                        {"The O'Jays","Back Stabbers"},
                                        {"Danny O'Keefe","Goodtime Charlie's Got The Blues"},
                                        {"Gilbert O'Sullivan","Alone Again (Naturally)"},
                                        {"Gilbert O'Sullivan","Claire"},
                                        {"Donny Osmond","Puppy Love"},
                                        {"Donny Osmond","Too Young"},
                                        {"Donny Osmond","Why/Lonely Boy"},
                                        {"The Osmonds","Crazy Horses"},
                                        {"The Osmonds","Down By The Lazy River"},
                                        {"The Osmonds","Hold Her Tight"},
                                        {"Billy Paul","Me And Mrs. Jones"},
                                        {"Elvis Presley","Burning Love"},
                                        {"The Raspberries","Go All The Way"},
                                        {"Helen Reddy","I Am Woman"},
                                        {"Johnny Rivers","Rockin' Pneumonia & The Boogie Woogie Flu"},
                                        {"Austin Roberts","Something's Wrong With Me"},
                                        {"The Rolling Stones","Tumbling Dice"},
                                        {"The Royal Scots Dragoon Guards Band","Amazing Grace"},
                                        {"Todd Rundgren","I Saw The Light"},
                                        {"Leon Russell","Tight Rope"},
                                        {"Sailcat","Motorcycle Mama"},
                                        {"Seals & Crofts","Summer Breeze"},
                                        {"Carly Simon","Anticipation"},
                                        {"Carly Simon","You're So Vain"},
                                        {"Joe Simon","Power Of Love"},
                                        {"Paul Simon","Mother And Child Reunion"},
                                        {"The Spinners","I'll Be Around"},
                                        {"Sonny & Cher","A Cowboy's Work Is Never Done"},
                                        {"The Staple Singers","I'll Take You There"},
                                        {"Ringo Starr","Back Off Boogaloo"},
                                        {"Cat Stevens","Morning Has Broken"},
                                        {"Rod Stewart","You Wear It Well"},
                                        {"The Stylistics","I'm Stone In Love With You"},
                                        {"T. Rex","Bang A Gong (Get It On)"},
                                        {"The Temptations","Papa Was A Rolling Stone"},
                                        {"Joe Tex","I Gotcha"},
                                        {"Three Dog Night","Black & White"},
                                        {"Three Dog Night","Never Been To Spain"},
                                        {"Three Dog Night","The Family Of Man"},
                                        {"War","Slippin' Into Darkness"},
                                        {"Bill Withers","Lean On Me"},
                                        {"Bill Withers","Use Me"},
                                        {"Betty Wright","Clean Up Woman"},
                                        {"Yes","Roundabout"},
                                        {"Neil Young","Heart Of Gold"}
        };

        /// <summary>
        /// Fourth table, read as 1973. Elton John fills four rows. Whichever of them is drawn, the
        /// duplicate-name check lets the name "Elton John" occupy at most one of the three buttons
        /// in a round. That holds whether it is the correct answer or a distractor.
        /// </summary>
        string[,] songChoicesYear4 = { {"The Allman Brothers Band","Ramblin' Man"},
                                       {"Edward Bear","Last Song"},
                                       {"Bloodstone","Natural High"},
                                       {"Brownsville Station","Smokin' In the Boys Room"},
                                       {"The Carpenters","Sing"},
                                       {"The Carpenters","Top Of The World"},
                                       {"The Carpenters","Yesterday Once More"},
                                       {"The Charlie Daniels Band","Uneasy Rider"},
                                       {"Cheech & Chong","Basketball Jones Feat. Tyrone Shoelaces"},
                                       {"Chicago","Feelin' Stronger Every Day"},
                                       {"Chicago","Just You 'n' Me"},
                                       {"Jim Croce","I Got A Name"},
                                       {"Jim Croce","Time In A Bottle"},
                                       {"Dawn","Tie A Yellow Ribbon Round The Old Oak Tree"},
                                       {"Deep Purple","Smoke On The Water"},
                                       {"John Denver","Rocky Mountain High"},
                                       {"Deodata","Also Sprach Zarathustra (2001)"},
                                       {"The Doobie Brothers","China Grove"},
                                       {"The Doobie Brothers","Long Train Running"},
                                       {"Dr. Hook","The Cover Of 'Rolling Stone'"},
                                       {"Dr. John","Right Place Wrong Time"},
                                       {"Bob Dylan","Knockin' On Heaven's Door"},
                                       {"The Edgar Winter Group","Frankenstein"},
                                       {"The Edgar Winter Group","Free Ride"},
                                       {"Roberta Flack","Killing Me Softly With His Song"},
                                       {"Focus","Hocus Pocus"},
                                       {"The Four Tops","Ain't No Woman (Like The One I've Got)"},
                                       {"Art Garfunkel ","All I Know"},
                                       {"Marvin Gaye","Let's Get It On"},
                                       {"Marvin Gaye","Trouble Man"},
                                       {"Marvin Gaye & Diana Ross","You're A Special Part Of Me"},
                                       {"Grand Funk","We're An American Band"},
                                       {"Dobie Gray","Drift Away"},
                                       {"Al Green","Call Me (Come Back Home)"},
                                       {"Al Green","Here I Am (Come And Take Me)"},
                                       {"George Harrison","Give Me Love (Give Me Peace On Earth)"},
                                       {"Clint Holmes","Playground In My Mind"},
                                       {"The Isley Brothers","That Lady"},
                                       {"Jermaine Jackson","Daddy's Home"},
                                       {"Elton John","Crocodile Rock"},
                                       {"Elton John","Daniel"},
                                       {"Elton John","Goodbye Yellow Brick Road"},
                                       {"Elton John","Saturday Night's Alright For Fighting"},
                                       {"Eddie Kendricks","Keep On Truckin' (Pt. 1)"},
                                       {"King Harvest","Dancing In The Moonlight"},
                                       {"Gladys Knight & The Pips","Midnight Train To Georgia"},
                                       {"Gladys Knight & The Pips","Neither One Of Us (Wants To Be The First To Say Goodbye)"},
                                       {"Kris Kristofferson","Why Me"},
                                       {"Vicki Lawrence","The Night The Lights Went Out In Georgia"},
                                       {"Lobo","Don't Expect Me To Be Your Friend"},
                                       {"Paul McCartney & Wings","Live And Let Die"},
                                       {"Paul McCartney & Wings","My Love"},
                                       {"Maureen McGovern","The Morning After (Song From The Poseidon Adventure)"},
                                       {"Harold Melvin & The Blue Notes","The Love I Lost (Pt. 1)"},
                                       {"Bette Midler","Boogie Woogie Bugle Boy"},
                                       {"The Moody Blues","I'm Just A Singer (In A Rock 'n' Roll Band)"},
                                       {"Anne Murray","Danny's Song"},
                                       {"Johnny Nash","Stir It Up"},
                                       {"The Ohio Players","Funky Worm"},
                                       {"The O'Jays","Love Train"},
                                       {"Gilbert O'Sullivan","Get Down"},
                                       {"Donny Osmond","The Twelfth Of Never"},
                                       {"Marie Osmond","Paper Roses"},
                                       {"Bobby 'Boris ' Pickett & The Crypt Kickers","Monster Mash"},
                                       {"Pink Floyd","Money"},
                                       {"The Pointer Sisters","Yes We Can Can"},
                                       {"Billy Preston","Space Race"},
                                       {"Billy Preston","Will It Go Round In Circles"},
                                       {"Helen Reddy","Delta Dawn"},
                                       {"Helen Reddy","Leave Me Alone (Ruby Red Dress)"},
                                       {"Helen Reddy","Peaceful"},
                                       {"Charlie Rich","Behind Closed Doors"},
                                       {"Charlie Rich","The Most Beautiful Girl"},
                                       {"The Rolling Stones","Angie"},
                                       {"Diana Ross","Touch Me In The Morning"},
                                       {"Todd Rundgren","Hello It's Me"},
                                       {"Seals & Crofts","Diamond Girl"},
                                       {"Paul Simon","Kodachrome"},
                                       {"Paul Simon","Loves Me Like A Rock"},
                                       {"Skylark","Wildflower"},
                                       {"Sly & The Family Stone","If You Want Me To Stay"},
                                       {"Hurricane Smith","Oh Babe What Would You Say"},
                                       {"The Spinners","Could It Be I'm Falling In Love"},
                                       {"The Spinners","One Of A Kind (Love Affair)"},
                                       {"The Staple Singers","If You're Ready Come Go With Me"},
                                       {"Ringo Starr","Photograph"},
                                       {"Stealer's Wheel","Stuck In The Middle With You"},
                                       {"Steely Dan","Do It Again"},
                                       {"Steely Dan","Reeling In The Years"},
                                       {"The Steve Miller Band","The Joker"},
                                       {"B.W. Stevenson","My Maria"},
                                       {"The Stories","Brother Louie"},
                                       {"Jud Strunk","Daisy A Day"},
                                       {"The Stylistics","Break Up To Make Up"},
                                       {"The Stylistics","Rockin' Roll Baby"},
                                       {"The Sweet","Little Willy"},
                                       {"Sylvia","Pillow Talk"},
                                       {"James Taylor","Don't Let Me Be Lonely Tonight"},
                                       {"Johnnie Taylor","I Believe In You (You Believe In Me)"},
                                       {"The Temptations","Masterpiece"},
                                       {"Timmy Thomas","Why Can't We Live Together"},
                                       {"Three Dog Night","Shambala"},
                                       {"Jethro Tull","Living In The Past"},
                                       {"War","Gypsy Man"},
                                       {"War","The Cisco Kid"},
                                       {"War","The World Is A Ghetto"},
                                       {"Eric Weissberg & Steve Mandell","Dueling Banjos"},
                                       {"Barry White","I'm Gonna Love You Just A Little More Baby"},
                                       {"Al Wilson","Show And Tell"},
                                       {"Stevie Wonder","Higher Ground"},
                                       {"Stevie Wonder","Living For The City"},
                                       {"Stevie Wonder","Superstition"},
                                       {"Stevie Wonder","You Are The Sunshine Of My Life"}
        };

        /// <summary>
        /// Fifth table, read as 1974. "Paul McCartney &amp; Wings" has 22 characters and so fails
        /// the 17-character limit for the question's artist. Its four rows can only surface as
        /// distractors, and only if 22 is under MAX_STR_LEN_WORD_CHOICE.
        /// </summary>
        string[,] songChoicesYear5 = {  {"Abba","Waterloo"},
                                        {"America","Tin Man"},
                                        {"Paul Anka & Odia Coates","(You're) Having My Baby"},
                                        {"B.T. Express","Do It ('Til You're Satisfied)"},
                                        {"Bad Company","Can't Get Enough"},
                                        {"Blue Magic","Sideshow"},
                                        {"Blue Swede","Hooked On A Feeling"},
                                        {"Blue Swede","Never My Love"},
                                        {"Johnny Bristol","Hang On In There Baby"},
                                        {"Carl Carlton","Everlasting Love"},
                                        {"The Carpenters","I Won't Last A Day Without You"},
                                        {"The Carpenters","Please Mr. Postman"},
                                        {"Harry Chapin","Cat's In The Cradle"},
                                        {"Cher","Dark Lady"},
                                        {"Chicago","Call On Me"},
                                        {"Chicago","(I've Been) Searchin' So Long"},
                                        {"Chicago","Wishing You Were Here"},
                                        {"Eric Clapton","I Shot The Sheriff"},
                                        {"Jim Croce","I'll Have To Say I Love You In A Song"},
                                        {"Mac Davis","One Hell Of A Woman"},
                                        {"Mac Davis","Stop And Smell The Roses"},
                                        {"Kiki Dee","I've Got The Music In Me"},
                                        {"John Denver","Annie's Song"},
                                        {"John Denver","Back Home Again"},
                                        {"John Denver","Sunshine On My Shoulders"},
                                        {"William DeVaughn","Be Thankful For What You Got"},
                                        {"Neil Diamond","Longfellow Serenade"},
                                        {"Bo Donaldson & The Heywoods","Who Do You Think You Are"},
                                        {"Carl Douglas","Kung Fu Fighting"},
                                        {"Lamont Dozier","Trying To Hold On To My Woman"},
                                        {"David Essex","Rock On"},
                                        {"First Class","Beach Baby"},
                                        {"Roberta Flack","Feel Like Makin' Love"},
                                        {"Aretha Franklin","Until You Come Back To Me (That's What I'm Gonna Do)"},
                                        {"Golden Earring","Radar Love"},
                                        {"Grand Funk Railroad","Shinin' On"},
                                        {"The Guess Who","Clap For The Wolfman"},
                                        {"Tom T. Hall","I Love"},
                                        {"Marvin Hamlisch","The Entertainer"},
                                        {"The Hollies","The Air That I Breathe"},
                                        {"Hues Corporation","Rock The Boat"},
                                        {"The J. Geils Band","Must Of Got Lost"},
                                        {"Terry Jacks","Seasons In The Sun"},
                                        {"The Jackson Five","Dancing Machine"},
                                        {"Elton John","Bennie And The Jets"},
                                        {"Elton John","Don't Let The Sun Go Down On Me"},
                                        {"Elton John","Lucy In The Sky With Diamonds"},
                                        {"Elton John","The Bitch Is Back"},
                                        {"Eddie Kendricks","Boogie Down"},
                                        {"Andy Kim","Rock Me Gently"},
                                        {"Carole King","Jazzman"},
                                        {"Gladys Knight & The Pips","I've Got To Use My Imagination"},
                                        {"Gladys Knight & The Pips","Best Thing That Ever Happened To Me"},
                                        {"Gladys Knight & The Pips","On And On"},
                                        {"Kool & The Gang","Hollywood Swinging"},
                                        {"Kool & The Gang","Jungle Boogie"},
                                        {"John Lennon & The Plastic Ono Nuclear Band","Whatever Gets You Thru The Night"},
                                        {"Gordon Lightfoot","Carefree Highway"},
                                        {"Gordon Lightfoot","Sundown"},
                                        {"Dave Loggins","Please Come To Boston"},
                                        {"The Love Unlimited Orchestra","Love's Theme"},
                                        {"Lynyrd Skynyrd","Sweet Home Alabama"},
                                        {"Byron MacGregor","Americans"},
                                        {"The Main Ingredient","Just Don't Want To Be Lonely"},
                                        {"Barry Manilow","Mandy"},
                                        {"Paul McCartney & Wings","Band On The Run"},
                                        {"Paul McCartney & Wings","Helen Wheels"},
                                        {"Paul McCartney & Wings","Jet"},
                                        {"Paul McCartney & Wings","Junior's Farm/Sally G"},
                                        {"George McCrae","Rock Your Baby"},
                                        {"Sister Janet Mead","The Lord's Prayer"},
                                        {"MFSB [feat. The Three Degrees]","TSOP (The Sound Of Philadelphia)"},
                                        {"The Miracles","Do It Baby"},
                                        {"Joni Mitchell","Help Me"},
                                        {"Mocedades","Eres Tu (Touch The Wind)"},
                                        {"Maria Muldaur","Midnight At The Oasis"},
                                        {"Anne Murray","A Love Song"},
                                        {"Anne Murray","You Won't See Me"},
                                        {"The O'Jays","For The Love Of Money"},
                                        {"The O'Jays","Put Your Hands Together"},
                                        {"The Ohio Players","Skin Tight"},
                                        {"Mike Oldfield","Tubular Bells"},
                                        {"Donny Osmond","When I Fall In Love"},
                                        {"Donny & Marie Osmond","I'm Leaving It (All) Up To You"},
                                        {"The Osmonds","Love Me For A Reason"},
                                        {"Tony Orlando & Dawn","Steppin' Out (Gonna Boogie Tonight)"},
                                        {"Paper Lace","The Night Chicago Died"},
                                        {"The Pointer Sisters","Fairytale"},
                                        {"Billy Preston","Nothing From Nothing"},
                                        {"Redbone","Come And Get Your Love"},
                                        {"Helen Reddy","Angie Baby"},
                                        {"Helen Reddy","You And Me Against The World"},
                                        {"Reunion","Life Is A Rock (But The Radio Rolled Me)"},
                                        {"Charlie Rich","A Very Special Love Song"},
                                        {"The Righteous Brothers","Rock And Roll Heaven"},
                                        {"The Rolling Stones","Doo Doo Doo Doo Doo (Heartbreaker)"},
                                        {"The Rolling Stones","It's Only Rock 'n' Roll (ButI Like It)"},
                                        {"Rufus","Tell Me Something Good"},
                                        {"Rufus Featuring Chaka Khan","You Got The Love"},
                                        {"Neil Sedaka","Laughter In The Rain"},
                                        {"Carly Simon & James Taylor","Mockingbird"},
                                        {"Jim Stafford","My Girl Bill"},
                                        {"Jim Stafford","Spiders & Snakes"},
                                        {"Jim Stafford","Wildwood Weed"},
                                        {"Ringo Starr","Oh My My"},
                                        {"Ringo Starr","Only You"},
                                        {"Ringo Starr","You're Sixteen"},
                                        {"Steely Dan","Rikki Don't Lose That Number"},
                                        {"Cat Stevens","Another Saturday Night"},
                                        {"Cat Stevens","Oh Very Young"},
                                        {"Ray Stevens","The Streak"},
                                        {"Barbra Streisand","The Way We Were"},
                                        {"The Stylistics","You Make Me Feel Brand New"},
                                        {"Billy Swan","I Can Help"},
                                        {"The Three Degrees","When Will I See You Again"},
                                        {"Three Dog Night","The Show Must Go On"},
                                        {"The Tymes","You Little Trustmaker"},
                                        {"Bobby Vinton","My Melody Of Love"},
                                        {"War","Me And My Baby Brother"},
                                        {"Dionne Warwick","Then Came You"},
                                        {"Jim Weatherly","The Need To Be"},
                                        {"Wet Willie","Keep On Smilin'"},
                                        {"Bobby Womack","Lookin' For A Love"},
                                        {"Stevie Wonder","Boogie On Reggae Woman"},
                                        {"Stevie Wonder","You Haven't Done Nothin"}
        };


        /// <summary>
        /// Sixth table, read as 1975. Lengths count every character of the literal, including
        /// spaces and punctuation. "Tony Orlando &amp; Dawn" comes to 19, so its three rows are
        /// never the question under the 17-character rule.
        /// </summary>
        string[,] songChoicesYear6 =  { {"10cc","I'm Not In Love"},
                                        {"Ace","How Long"},
                                        {"Morris Albert","Feelings"},
                                        {"The Amazing Rhythm Aces","Third Rate Romance"},
                                        {"America","Lonely People"},
                                        {"America","Sister Golden Hair"},
                                        {"Paul Anka","Times Of Your Life"},
                                        {"Paul Anka & Odia Coates","One Man Woman/One Woman Man"},
                                        {"Paul Anka & Odia Coates","I Don't Like To Sleep Alone"},
                                        {"Paul Anka & Odia Coates","I Believe There's Nothing Stronger Than Our Love"},
                                        {"The Average White Band","Pick Up The Pieces"},
                                        {"The Average White Band","Cut The Cake"},
                                        {"B.T. Express","Express"},
                                        {"Bad Company","Feel Like Makin' Love"},
                                        {"The Bay City Rollers","Saturday Night"},
                                        {"Bazuka","Dynomite"},
                                        {"The Bee Gees","Jive Talkin'"},
                                        {"The Bee Gees","Nights On Broadway"},
                                        {"The Blackbyrds","Walking In Rhythm"},
                                        {"David Bowie","Fame"},
                                        {"Glen Campbell","Rhinestone Cowboy"},
                                        {"Captain & Tenille","Love Will Keep Us Together"},
                                        {"Captain & Tenille","The Way I Want To Touch You"},
                                        {"The Carpenters","Only Yesterday"},
                                        {"Chicago","Harry Truman"},
                                        {"Chicago","Old Days"},
                                        {"Joe Cocker ","You Are So Beautiful"},
                                        {"Natalie Cole","This Will Be"},
                                        {"Jessi Colter","I'm Not Lisa"},
                                        {"Alice Cooper","Only Women"},
                                        {"John Denver","Sweet Surrender"},
                                        {"John Denver","Thank God I'm A Country Boy"},
                                        {"John Denver","I'm Sorry/Calypso"},
                                        {"The Doobie Brothers","Black Water"},
                                        {"The Doobie Brothers","Take Me In Your Arms (Rock Me)"},
                                        {"Carol Douglas","Doctor's Orders"},
                                        {"The Eagles","Best Of My Love"},
                                        {"The Eagles","One Of These Nights"},
                                        {"The Eagles","Lyin' Eyes"},
                                        {"The Electric Light Orchestra","Can't Get It Out Of My Head"},
                                        {"Freddy Fender","Before The Next Teardrop Falls"},
                                        {"Freddy Fender","Wasted Days And Wasted Nights"},
                                        {"The Four Seasons","Who Loves You"},
                                        {"Gloria Gaynor","Never Can Say Goodbye"},
                                        {"David Geddes","Run Joey Run"},
                                        {"Dickie Goodman","Mr. Jaws"},
                                        {"Grand Funk Railroad","Some Kind Of Wonderful"},
                                        {"Grand Funk Railroad","Bad Time"},
                                        {"Major Harris","Love Won't Let Me Wait"},
                                        {"Leon Haywood","I Want To Do Something Freaky To You"},
                                        {"Hot Chocolate","Emma"},
                                        {"Janis Ian","At Seventeen"},
                                        {"The Isley Brothers","Fight The Power Pt. 1"},
                                        {"Jefferson Starship","Miracles"},
                                        {"Jigsaw","Sky High"},
                                        {"Elton John","Philadelphia Freedom"},
                                        {"Elton John","Someone Saved My Life Tonight"},
                                        {"Elton John","Island Girl"},
                                        {"Sammy Johns","Chevy Van"},
                                        {"KC & The Sunshine Band","Get Down Tonight"},
                                        {"KC & The Sunshine Band","That's The Way (I Like It)"},
                                        {"Ben E. King","Supernatural Thing Part 1"},
                                        {"Carole King","Nightingale"},
                                        {"Gladys Knight & The Pips","The Way We Were/Try To Remember (Medley)"},
                                        {"John Lennon","#9 Dream"},
                                        {"Melissa Manchester","Midnight Blue"},
                                        {"Barry Manilow","It's A Miracle"},
                                        {"Barry Manilow","Could It Be Magic"},
                                        {"Barry Manilow","I Write The Songs"},
                                        {"C.W. McCall","Convoy"},
                                        {"Van McCoy","The Hustle"},
                                        {"Gwen McCrae","Rockin' Chair"},
                                        {"Harold Melvin & The Blue Notes","Bad Luck (Pt. 1)"},
                                        {"Maria Muldaur","I'm A Woman"},
                                        {"Michael Murphey","Wildfire"},
                                        {"The Ohio Players","Fire"},
                                        {"The Ohio Players","Love Rollercoaster"},
                                        {"The O'Jays","I Love Music (Pt. 1)"},
                                        {"Tony Orlando & Dawn","Look In My Eyes Pretty Woman"},
                                        {"Tony Orlando & Dawn","He Don't Love You (Like I Love You)"},
                                        {"Tony Orlando & Dawn","Mornin' Beautiful"},
                                        {"Orleans","Dance With Me"},
                                        {"Donny & Marie Osmond","Morning Side Of The Mountain"},
                                        {"The Ozark Mountain Daredevils","Jackie Blue"},
                                        {"People's Choice","Do It Any Way You Wanna"},
                                        {"Pilot","Magic"},
                                        {"Mike Post","The Rockford Files"},
                                        {"Queen","Killer Queen"},
                                        {"Helen Reddy","Ain't No Way To Treat A Lady"},
                                        {"Minnie Riperton ","Lovin' You"},
                                        {"The Ritchie Family","Brazil"},
                                        {"Austin Roberts","Rocky"},
                                        {"Linda Ronstadt","You're No Good"},
                                        {"Linda Ronstadt","When Will I Be Loved"},
                                        {"Linda Ronstadt","Heat Wave/Love Is A Rose"},
                                        {"Diana Ross","Theme From Mahogany (Do You Know Where You're Going To)"},
                                        {"Rufus","Once You Get Started"},
                                        {"Leo Sayer","Long Tall Glasses (I Can Dance)"},
                                        {"Neil Sedaka","Bad Blood"},
                                        {"Shirley And Company","Shame Shame Shame"},
                                        {"Silver Convention","Fly Robin Fly"},
                                        {"Simon & Garfunkel","My Little Town"},
                                        {"Phoebe Snow","Poetry Man"},
                                        {"The Spinners","They Just Can't Stop It (The Game People Play)"},
                                        {"The Staple Singers","Let's Do It Again"},
                                        {"Ringo Starr","No No Song/Snookeroo"},
                                        {"Ray Stevens","Misty"},
                                        {"Styx","Lady"},
                                        {"Sugarloaf & Jerry Corbetta","Don't Call Us We'll Call You"},
                                        {"The Sweet","Ballroom Blitz"},
                                        {"The Sweet","Fox On The Run"},
                                        {"Sweet Sensation","Sad Sweet Dreamer"},
                                        {"Tavares","It Only Takes A Minute"},
                                        {"James Taylor","How Sweet It Is (To Be Loved By You)"},
                                        {"B.J. Thomas","(Hey Won't You Play) Another Somebody Done Somebody Wrong Song"},
                                        {"Jethro Tull","Bungle In The Jungle"},
                                        {"Frankie Valli","My Eyes Adored You"},
                                        {"Frankie Valli","Swearin' To God"},
                                        {"Frankie Valli","Our Day Will Come"},
                                        {"War","Why Can't We Be Friends"},
                                        {"War","Low Rider"},
                                        {"Barry White","What Am I Gonna Do With You"},
                                        {"Wings","Listen To What The Man Said"},
                                        {"Wings","Venus And Mars Rock Show"}
                                        };


        /// <summary>
        /// Seventh table, read as 1976. "The Captain &amp; Tenille" is 21 characters, above the
        /// 17-character limit for the correct artist. Its three rows therefore take part in rounds
        /// from this year only as distractor candidates.
        /// </summary>
        string[,] songChoicesYear7 = {  {"Abba","Fernando"},
                                        {"Aerosmith","Dream On"},
                                        {"The Bay City Rollers","Money Honey"},
                                        {"The Bay City Rollers","I Only Want To Be With You"},
                                        {"The Beach Boys","Rock And Roll Music"},
                                        {"The Beatles","Got To Get You Into My Life"},
                                        {"The Bee Gees","Fanny (Be Tender With My Love)"},
                                        {"The Bee Gees","You Should Be Dancing"},
                                        {"The Bee Gees","Love So Right"},
                                        {"The Bellamy Brothers","Let Your Love Flow"},
                                        {"George Benson","This Masquerade"},
                                        {"Elvin Bishop","Fooled Around And Fell In Love"},
                                        {"Blue Oyster Cult","(Don't Fear) The Reaper"},
                                        {"Boston","More Than A Feeling"},
                                        {"David Bowie","Golden Years"},
                                        {"Boz Scaggs","Lowdown"},
                                        {"Brass Construction","Movin'"},
                                        {"Brick","Dazz"},
                                        {"The Brothers Johnson","I'll Be Good To You"},
                                        {"Glen Campbell","Country Boy (You Got Your Feet In L.A.)"},
                                        {"The Captain & Tenille","Lonely Night (Angel Face)"},
                                        {"The Captain & Tenille","Shop Around"},
                                        {"The Captain & Tenille","Muskrat Love"},
                                        {"Eric Carmen","All By Myself"},
                                        {"Eric Carmen","Never Gonna Fall In Love Again"},
                                        {"The Carpenters","There's A Kind Of Hush (All Over The World)"},
                                        {"Keith Carradine","I'm Easy"},
                                        {"Chicago","If You Leave Me Now"},
                                        {"The Commodores","Sweet Love"},
                                        {"The Commodores","Just To Be Close To You"},
                                        {"Alice Cooper","I Never Cry"},
                                        {"Burton Cummings","Stand Tall"},
                                        {"Rick Dees & His Cast Of Idiots","Disco Duck"},
                                        {"John Denver","Fly Away"},
                                        {"Barry DeVorzon & Perry Botkin","Nadia's Theme (The Young & The Restless)"},
                                        {"Neil Diamond","If You Know What I Mean"},
                                        {"The Doobie Brothers","Takin' It To The Streets"},
                                        {"Dr. Hook","Only Sixteen"},
                                        {"Dr. Hook","A Little Bit More"},
                                        {"The Eagles","Take It To The Limit"},
                                        {"The Electric Light Orchestra","Evil Woman"},
                                        {"The Electric Light Orchestra","Strange Magic"},
                                        {"Yvonne Elliman","Love Me"},
                                        {"England Dan & John Ford Coley","I'd Really Love To See You Tonight"},
                                        {"England Dan & John Ford Coley","Nights Are Forever Without You"},
                                        {"Firefall","You Are The Woman"},
                                        {"Fleetwood Mac","Rhiannon (Will You Ever Win)"},
                                        {"Fleetwood Mac","Say You Love Me"},
                                        {"The Four Seasons","December '63 (Oh What A Night)"},
                                        {"Peter Frampton","Show Me The Way"},
                                        {"Peter Frampton","Do You Feel Like We Do"},
                                        {"Marvin Gaye","I Want You"},
                                        {"Larry Groce","Junk Food Junkie"},
                                        {"Henry Gross","Shannon"},
                                        {"Daryl Hall & John Oates","Sara Smile"},
                                        {"Daryl Hall & John Oates","She's Gone"},
                                        {"Heart","Magic Man"},
                                        {"Hot Chocolate","You Sexy Thing"},
                                        {"Engelbert Humperdinck","After The Lovin'"},
                                        {"Jefferson Starship","With Your Love"},
                                        {"Elton John","Grow Some Funk Of Your Own/I Feel Like A Bullet"},
                                        {"Elton John","Sorry Seems To Be The Hardest Word"},
                                        {"Elton John & Kiki  Dee","Don't Go Breaking My Heart"},
                                        {"Kiss","Rock And Roll All Nite (Live Version)"},
                                        {"Kiss","Beth"},
                                        {"Gordon Lightfoot","Wreck Of The Edmund Fitzgerald"},
                                        {"The Manhattans","Kiss And Say Goodbye"},
                                        {"Barry Manilow","Tryin' To Get The Feeling Away"},
                                        {"Marilyn McCoo & Billy Davis Jr.","You Don't Have To Be A Star (To Be In My Show)"},
                                        {"Harold Melvin & The Blue Notes","Wake Up Everybody (Pt. 1)"},
                                        {"The Miracles","Love Machine"},
                                        {"Dorothy Moore","Misty Blue"},
                                        {"Walter Murphy & The Big Apple Band","A Fifth Of Beethoven"},
                                        {"Nazareth","Love Hurts"},
                                        {"Maxine Nightingale","Right Back Where We Started From"},
                                        {"Orleans","Still The One"},
                                        {"Donnie & Marie Osmond","Deep Purple"},
                                        {"Pratt & McClain","Happy Days"},
                                        {"Queen","Bohemian Rhapsody"},
                                        {"Lou Rawls","You'll Never Find Another Love Like Mine"},
                                        {"Rhythm Heritage","Theme From S.W.A.T."},
                                        {"Cliff Richard","Devil Woman"},
                                        {"Vicki Sue Robinson","Turn The Beat Around"},
                                        {"The Rolling Stones","Fool To Cry"},
                                        {"Linda Ronstadt","That'll Be The Day"},
                                        {"Diana Ross","Love Hangover"},
                                        {"Rufus Featuring Chaka Khan","Sweet Thing"},
                                        {"David Ruffin","Walk Away From Love"},
                                        {"Leo Sayer","You Make Me Feel Like Dancing"},
                                        {"Seals & Crofts","Get Closer"},
                                        {"John Sebastian","Welcome Back"},
                                        {"Neil Sedaka","Breaking Up Is Hard To Do"},
                                        {"Silver Convention","Get Up And Boogie"},
                                        {"Paul Simon","50 Ways To Leave Your Lover"},
                                        {"The Spinners","The Rubberband Man"},
                                        {"Starbuck","Moonlight Feels Right"},
                                        {"The Starland Vocal Band","Afternoon Delight"},
                                        {"The Steve Miller Band","Take The Money And Run"},
                                        {"The Steve Miller Band","Rock'n Me"},
                                        {"Rod Stewart","Tonight's The Night (Gonna Be Alright)"},
                                        {"Donna Summer","Love To Love You Baby"},
                                        {"Sylvers","Boogie Fever"},
                                        {"Sylvers","Hot Line"},
                                        {"Tavares","Heaven Must Be Missing An Angel"},
                                        {"Johnnie Taylor","Disco Lady"},
                                        {"Thin Lizzy","The Boys Are Back In Town"},
                                        {"John Travolta","Let Her In"},
                                        {"War","Summer"},
                                        {"Wild Cherry","Play That Funky Music"},
                                        {"Wings","Silly Love Songs"},
                                        {"Wings","Let 'Em In"},
                                        {"Stevie Wonder","I Wish"},
                                        {"Gary Wright","Dream Weaver"},
                                        {"Gary Wright","Love Is Alive"}
                                       };

        /// <summary>
        /// Eighth table, read as 1977. "Fleetwood Mac" is 13 characters, so any of its four rows
        /// can be the question provided the title is also under MAX_STR_LEN_SONG_CHOICE.
        /// </summary>
        string[,] songChoicesYear8 = { {"10cc","The Things We Do For Love"},
                                       {"Abba","Dancing Queen"},
                                       {"Abba","Knowing Me Knowing You"},
                                       {"Aerosmith","Walk This Way"},
                                       {"The Atlanta Rhythm Section","So In To You"},
                                       {"The Babys","Isn't It Time"},
                                       {"The Bay City Rollers","You Made Me Believe In Magic"},
                                       {"The Bee Gees","Boogie Child"},
                                       {"The Bee Gees","How Deep Is Your Love"},
                                       {"William Bell","Tryin' To Love Two"},
                                       {"Stephen Bishop","On And On"},
                                       {"Debby Boone","You Light Up My Life"},
                                       {"Boz Scaggs","Lido Shuffle"},
                                       {"Bread","Lost Without You Love"},
                                       {"The Brothers Johnson","Strawberry Letter 23"},
                                       {"Jimmy Buffett","Margaritaville"},
                                       {"Glen Campbell","Southern Nights"},
                                       {"The Captain & Tenille","Can't Stop Dancin'"},
                                       {"Shaun Cassidy","Da Doo Ron Ron"},
                                       {"Shaun Cassidy","That's Rock'n' Roll"},
                                       {"Shaun Cassidy","Hey Deanie"},
                                       {"Chicago","Baby What A Big Surprise"},
                                       {"The Climax Blues Band","Couldn't Get It Right"},
                                       {"Natalie Cole","I've Got Love On My Mind"},
                                       {"The Commodores","Easy"},
                                       {"The Commodores","Brick House"},
                                       {"Bill Conti","Gonna Fly Now (Theme From 'Rocky')"},
                                       {"Rita Coolidge","(Your Love Has Lifted Me) Higher And Higher"},
                                       {"Rita Coolidge","We're All Alone"},
                                       {"Alice Cooper","You And Me"},
                                       {"Pablo Cruise","Whatcha Gonna Do"},
                                       {"The Eagles","New Kid In Town"},
                                       {"The Eagles","Hotel California"},
                                       {"The Eagles","Life In The Fast Lane"},
                                       {"The Electric Light Orchestra","Livin' Thing"},
                                       {"The Electric Light Orchestra","Telephone Line"},
                                       {"Yvonne Elliman","Hello Stranger"},
                                       {"The Emotions","Best Of My Love"},
                                       {"Firefall","Just Remember I Love You"},
                                       {"Fleetwood Mac","Go Your Own Way"},
                                       {"Fleetwood Mac","Dreams"},
                                       {"Fleetwood Mac","Don't Stop"},
                                       {"Fleetwood Mac","You Make Lovin' Fun"},
                                       {"The Floaters","Float On"},
                                       {"Foreigner","Feels Like The First Time"},
                                       {"Foreigner","Cold As Ice"},
                                       {"Peter Frampton","I'm In You"},
                                       {"Marvin Gaye","Got To Give It Up (Pt. 1)"},
                                       {"Crystal Gayle","Don't It Make My Brown Eyes Blue"},
                                       {"Andy Gibb","I Just Want To Be Your Everything"},
                                       {"Andrew Gold","Lonely Boy"},
                                       {"Daryl Hall & John Oates","Rich Girl"},
                                       {"Heart","Barracuda"},
                                       {"Heatwave","Boogie Nights"},
                                       {"High Inergy","You Can't Turn Me Off (In The Middle Of Turning Me On)"},
                                       {"Thelma Houston","Don't Leave Me This Way"},
                                       {"Hot","Angel In Your Arms"},
                                       {"The Jacksons","Enjoy Yourself"},
                                       {"Kansas","Carry On Wayward Son"},
                                       {"KC & The Sunshine Band","I'm Your Boogie Man"},
                                       {"KC & The Sunshine Band","Keep It Comin' Love"},
                                       {"Kiss","Hard Luck Woman"},
                                       {"The Little River Band","Help Is On Its Way"},
                                       {"The London Symphony Orchestra","Star Wars (Main Title)"},
                                       {"L.T.D.","Back In Love Again"},
                                       {"Mary MacGregor","Torn Between Two Lovers"},
                                       {"Manfred Mann's Earth Band","Blinded By The Light"},
                                       {"Barry Manilow","Weekend In New England"},
                                       {"Barry Manilow","Looks Like We Made It"},
                                       {"The Marshall Tucker Band","Heard It In A Love Song"},
                                       {"Dave Mason","We Just Disagree"},
                                       {"Peter McCann","Do You Wanna Make Love"},
                                       {"Ronnie McDowell","The King Is Gone"},
                                       {"Meco","Star Wars Theme/Cantina Band"},
                                       {"Paul Nicholas","Heaven On The 7th Floor"},
                                       {"Kenny Nolan","I Like Dreamin'"},
                                       {"Alan O'Day","Undercover Angel"},
                                       {"Dolly Parton","Here You Come Again"},
                                       {"Player","Baby Come Back"},
                                       {"Queen","Somebody To Love"},
                                       {"Johnny Rivers","Swayin' To The Music  (Slow Dancin')"},
                                       {"Kenny Rogers","Lucille"},
                                       {"Linda Ronstadt","Blue Bayou"},
                                       {"Linda Ronstadt","It's So Easy"},
                                       {"Rose Royce","Car Wash"},
                                       {"Rose Royce","I Wanna Get Next To You"},
                                       {"Sanford/Townsend Band","Smoke From A Distant Fire"},
                                       {"Leo Sayer","When I Need You"},
                                       {"Bob Seger & The Silver Bullet Band","Night Moves"},
                                       {"Carly Simon","Nobody Does It Better"},
                                       {"Paul Simon","Slip Slidin' Away"},
                                       {"David Soul","Don't Give Up On Us"},
                                       {"The Steve Miller Band","Fly Like An Eagle"},
                                       {"The Steve Miller Band","Jet Airliner"},
                                       {"Al Stewart","Year Of The Cat"},
                                       {"Rod Stewart","You're In My Heart"},
                                       {"Barbra Streisand","Evergreen (Love Theme From 'A Star Is Born')"},
                                       {"Barbra Streisand","MY Heart Belongs To You"},
                                       {"Styx","Come Sail Away"},
                                       {"Donna Summer","I Feel Love"},
                                       {"James Taylor","Handy Man"},
                                       {"Joe Tex","Ain't Gonna Bump No More (With No Big Fat Woman)"},
                                       {"Jennifer Warnes","Right Time Of The Night"},
                                       {"Bob Welch","Sentimental Lady"},
                                       {"Barry White","It's Ecstasy When You Lay Down Next To Me"},
                                       {"Wings","Maybe I'm Amazed"},
                                       {"Stevie Wonder","Sir Duke"}
        };

        /// <summary>
        /// Ninth table, read as 1978. Each table must hold enough variety for the distractor loop
        /// to end. Besides the chosen row, it needs at least two other distinct artist names under
        /// MAX_STR_LEN_WORD_CHOICE whose titles differ from the question's title. Otherwise that
        /// loop keeps drawing rows without finishing.
        /// </summary>
        string[,] songChoicesYear9 = {  {"Abba","The Name Of The Game"},
                                        {"Abba","Take A Chance On Me"},
                                        {"Ambrosia","How Much I Feel"},
                                        {"The Atlanta Rhythm Section","Imaginary Lover"},
                                        {"The Atlanta Rhythm Section","I'm Not Gonna Let It Bother Me Tonight"},
                                        {"Barbra & Neil","You Don't Bring Me Flowers"},
                                        {"Toby Beau","My Angel Baby"},
                                        {"The Bee Gees","Stayin' Alive"},
                                        {"The Bee Gees","Night Fever"},
                                        {"The Bee Gees","Too Much Heaven"},
                                        {"George Benson","On Broadway"},
                                        {"Boston","Don't Look Back"},
                                        {"Alicia Bridges","I Love The Night Life (Disco 'Round)"},
                                        {"Peter Brown","Dance With Me"},
                                        {"Jackson Browne","Runnin' On Empty"},
                                        {"The Captain & Tenille","You Never Done It Like That"},
                                        {"Chic","Le Freak"},
                                        {"Eric Clapton","Lay Down Sally"},
                                        {"Eric Clapton","Promises"},
                                        {"Natalie Cole","Our Love"},
                                        {"The Commodores","Three Times A Lady"},
                                        {"Alice Cooper","How You Gonna See Me Now"},
                                        {"Pablo Cruise","Love Will Find A Way"},
                                        {"Paul Davis","I Go Crazy"},
                                        {"Neil Diamond","Desiree"},
                                        {"Dr. Hook","Sharing The Night Together"},
                                        {"Walter Egan","Magnet And Steel"},
                                        {"The Electric Light Orchestra","Turn To Stone"},
                                        {"Yvonne Elliman","If I Can't Have You"},
                                        {"England Dan/John Ford Coley","We'll Never Have To Say Goodbye Again"},
                                        {"Exile","Kiss You All Over"},
                                        {"Jay Ferguson","Thunder Island"},
                                        {"Firefall","Strange Way"},
                                        {"Roberta Flack & Donny Hathaway","The Closer I Get To You"},
                                        {"Foreigner","Hot Blooded"},
                                        {"Foreigner","Double Vision"},
                                        {"Foxy","Get Off"},
                                        {"Leif Garrett","Runaround Sue"},
                                        {"David Gates","Goodbye Girl"},
                                        {"Andy Gibb","(Love Is) Thicker Than Water"},
                                        {"Andy Gibb","Shadow Dancing"},
                                        {"Andy Gibb","An Everlasting Love"},
                                        {"Andy Gibb","(Our Love) Don't Throw It Away"},
                                        {"Nick Gilder","Hot Child In The City"},
                                        {"Heart","Straight On"},
                                        {"Heatwave","The Groove Line"},
                                        {"Dan Hill","Sometimes When We Touch"},
                                        {"Rick James","You And I"},
                                        {"Jefferson Starship","Count On Me"},
                                        {"Jefferson Starship","Runaway"},
                                        {"Billy Joel","Just The Way You Are"},
                                        {"Billy Joel","My Life"},
                                        {"Michael Johnson","Bluer Than Blue"},
                                        {"Kansas","Dust In The Wind"},
                                        {"Evelyn 'Champagne' King","Shame"},
                                        {"Leblanc & Carr","Falling"},
                                        {"The Little River Band","Happy Anniversary"},
                                        {"The Little River Band","Reminiscing"},
                                        {"Kenny Loggins","Whenever I Call You 'Friend'"},
                                        {"Lynyrd Skynyrd","What's Your Name"},
                                        {"Chuck Mangione","Feels So Good"},
                                        {"Barry Manilow","Can't Smile Without You"},
                                        {"Barry Manilow","Copacabana (At The Copa)"},
                                        {"Barry Manilow","Ready To Take A Chance Again"},
                                        {"Meat Loaf","Two Out Of Three Ain't Baad"},
                                        {"Eddie Money","Baby Hold On"},
                                        {"Anne Murray","You Needed Me"},
                                        {"Randy Newman","Short People"},
                                        {"The O'Jays","Use Ta Be My Little Girl"},
                                        {"The Patti Smith Group","Because The Night"},
                                        {"Player","This Time I'm In It For Love"},
                                        {"Queen","We Are The Champions"},
                                        {"Gerry Rafferty","Baker Street"},
                                        {"Gerry Rafferty","Right Down The Line"},
                                        {"Raydio","Jack And Jill"},
                                        {"Chris Rea","Fool (If You Think It's Over)"},
                                        {"The Rolling Stones","Miss You"},
                                        {"The Rolling Stones","Beast Of Burden"},
                                        {"Linda Ronstadt","Back In The U.S.A."},
                                        {"Linda Ronstadt","Ooh Baby Baby"},
                                        {"Samantha Sang","Emotion"},
                                        {"Santa Esmeralda","Don't Let Me Be Misunderstood"},
                                        {"Bob Seger & The Silver Bullet Band","Still The Same"},
                                        {"Bob Seger & The Silver Bullet Band","Hollywood Nights"},
                                        {"Carly Simon","You Belong To Me"},
                                        {"Steely Dan","Peg"},
                                        {"Al Stewart","Time Passages"},
                                        {"Donna Summer","Last Dance"},
                                        {"Donna Summer","MacArthur Park"},
                                        {"The Sweet","Love Is Like Oxygen"},
                                        {"Taste Of Honey","Boogie Oogie Oogie"},
                                        {"Toto","Hold The Line"},
                                        {"The Trammps","Disco Inferno"},
                                        {"Bonnie Tyler","It's A Heartache"},
                                        {"Franki Valli","Grease"},
                                        {"Gino Vannelli","I Just Wanna Stop"},
                                        {"The Village People","Y.M.C.A."},
                                        {"Joe Walsh","Life's Been Good"},
                                        {"Bob Welch","Ebony Eyes"},
                                        {"The Who","Who Are You"},
                                        {"John Williams","Theme From 'Close Encounters Of The Third Kind'"},
                                        {"Wings","With A Little Luck"},
                                        {"John Paul Young","Love Is In The Air"}
                                       };

        /// <summary>
        /// Tenth and last table added, read as 1979. The one-letter artist "M" passes every length
        /// check, so it can be either the answer or a distractor.
        /// </summary>
        string[,] songChoicesYear10 =  {{"Herb Alpert","Rise"},
                                        {"The Babys","Every Time I Think Of You"},
                                        {"Bad Company","Rock 'n' Roll Fantasy"},
                                        {"The Bee Gees","Tragedy"},
                                        {"The Bee Gees","Love You Inside Out"},
                                        {"Bell & James","Livin' It Up (Friday Night)"},
                                        {"Blondie","Heart Of Glass"},
                                        {"The Blues Brothers","Soul Man"},
                                        {"Bobby Caldwell","What You Won't Do For Love"},
                                        {"The Captain & Tenille","Do That To Me One More Time"},
                                        {"The Cars","Let's Go"},
                                        {"The Charlie Daniels Band","The Devil Went Down To Georgia"},
                                        {"Cheap Trick","I Want You To Want Me"},
                                        {"Cher","Take Me Home"},
                                        {"Chic","I Want Your Love"},
                                        {"Chic","Good Times"},
                                        {"Chicago","No Tell Lover"},
                                        {"The Commodores","Sail On"},
                                        {"The Commodores","Still"},
                                        {"Alice Cooper","How You Gonna See Me Now"},
                                        {"Dire Straits","Sultans Of Swing"},
                                        {"The Doobie Brothers","What A Fool Believes"},
                                        {"The Doobie Brothers","Minute By Minute"},
                                        {"Dr. Hook","When You're In Love With A Beautiful Woman"},
                                        {"Dr. Hook","Better Love Next Time"},
                                        {"The Eagles","Heartache Tonight"},
                                        {"The Electric Light Orchestra","Shine A Little Love"},
                                        {"The Electric Light Orchestra","Don't Bring Me Down"},
                                        {"England Dan & John Ford Coley","Love Is The Answer"},
                                        {"Fleetwood Mac","Tusk"},
                                        {"Foreigner","Dirty White Boy"},
                                        {"Foreigner","Head Games"},
                                        {"Peter Frampton","I Can't Stand It No More"},
                                        {"Ace Frehley","New York Groove"},
                                        {"G.Q.","Disco Nights (Rock Freak)"},
                                        {"Leif Garrett","I Was Made For Dancin'"},
                                        {"Gloria Gaynor","I Will Survive"},
                                        {"Van Halen","Dance The Night Away"},
                                        {"Patrick Hernandez","Born To Be Alive"},
                                        {"Rupert Holmes","Escape (The Pina Colada Song)"},
                                        {"Hot Chocolate","Every 1's A Winner"},
                                        {"Michael Jackson","Don't Stop Till You Get Enough"},
                                        {"Michael Jackson","Rock With You"},
                                        {"The Jacksons","Shake Your Body (Down To The Ground)"},
                                        {"Billy Joel","Big Shot"},
                                        {"Elton John","Mama Can't Buy You Love"},
                                        {"Robert John","Sad Eyes"},
                                        {"France Joli","Come To Me"},
                                        {"Rickie Lee Jones","Chuck E.'s In Love"},
                                        {"KC & The Sunshine Band","Please Don't Go"},
                                        {"Kiss","I Was Made For Lovin' You"},
                                        {"The Knack","My Sharona"},
                                        {"The Knack","Good Girls Don't"},
                                        {"Kool & The Gang","Ladies Night"},
                                        {"Nicolette Larson","Lotta Love"},
                                        {"The Little River Band","Lady"},
                                        {"The Little River Band","Lonesome Loser"},
                                        {"The Little River Band","Cool Change"},
                                        {"Nick Lowe","Cruel To Be Kind"},
                                        {"Cheryl Lynn","Got To Be Real"},
                                        {"M","Pop Muzik"},
                                        {"Melissa Manchester","Don't Cry Out Loud"},
                                        {"Barry Manilow","Somewhere In The Night"},
                                        {"Barry Manilow","Ships"},
                                        {"Ian Matthews","Shake It"},
                                        {"McFadden & Whitehead","AIn't No Stoppin' Us Now"},
                                        {"Frank Mills","Music Box Dancer"},
                                        {"Anne Murray","I Just Fall In Love Again"},
                                        {"Anne Murray","Broken Hearted Me"},
                                        {"David Naughton","Makin' It"},
                                        {"Maxine Nightingale","Lead Me On"},
                                        {"Orleans","Love Takes Time"},
                                        {"Peaches & Herb","Shake Your Groove Thing"},
                                        {"Peaches & Herb","Reunited"},
                                        {"The Pointer Sisters","Fire"},
                                        {"Bonnie Pointer","Heaven Must Have Sent You"},
                                        {"Suzi Quatro & Chris Norman","Stumblin' In"},
                                        {"Raydio","You Can't Change That"},
                                        {"Cliff Richard","We Don't Talk Anymore"},
                                        {"Kenny Rogers","She Believes In Me"},
                                        {"Kenny Rogers","You Decorated My Life"},
                                        {"Bob Seger & The Silver Bullet Band","We've Got Tonight"},
                                        {"Sister Sledge","He's The Greatest Dancer"},
                                        {"Sister Sledge","We Are Family"},
                                        {"Rex Smith","You Take My Breath Away"},
                                        {"J.D. Souther","You're Only Lonely"},
                                        {"Amii Stewart","Knock On Wood"},
                                        {"John Stewart","Gold"},
                                        {"Rod Stewart","Da Ya Think I'm Sexy"},
                                        {"Barbra Streisand","The Main Event/Fight"},
                                        {"Barbra Streisand & Donna Summer","No More Tears (Enough Is Enough)"},
                                        {"Styx","Babe"},
                                        {"Donna Summer","Heaven Knows"},
                                        {"Donna Summer","Hot Stuff"},
                                        {"Donna Summer","Bad Girls"},
                                        {"Donna Summer","Dim All The Lights"},
                                        {"Supertramp","The Logical Song"},
                                        {"Supertramp","Goodbye Stranger"},
                                        {"Supertramp","Take The Long Way Home"},
                                        {"Randy Vanwarmer","Just When I Needed You Most"},
                                        {"Village People","In The Navy"},
                                        {"Anita Ward","Ring My Bell"},
                                        {"Dionne Warwick","I'll Never Love This Way Again"},
                                        {"Wings","Goodnight Tonight"},
                                        {"Stevie Wonder","Send One Your Love"}
                                       };

        /// <summary>
        /// Offset added to the selected table's index to form the year in the question: index 0
        /// gives 1970 and index 9 gives 1979. Changing it relabels every table at once.
        /// </summary>
        int startYear = 1970;

        /// <summary>
        /// Filled in the constructor in table order. Its Count is the range for the random year
        /// pick, and its index is what previousRoundAnswerIndex remembers between rounds.
        /// </summary>
        List<string[,]> songsByYear = new List<string[,]>();
        /// <summary>
        /// The three answer sprites built once in LoadContent and reused every round. Their list
        /// position is the screen slot (0 left, 1 lower middle, 2 right) and the controller index
        /// passed to createXboxControllerSpriteCondition.
        /// </summary>
        List<SpriteTypeWrapper> spriteChoices = new List<SpriteTypeWrapper>();
        /// <summary>
        /// Points at whichever member of spriteChoices shows the correct artist this round. It must
        /// be set before any failure package is built, because
        /// createSelectedIncorrectSpriteConditionPackage reads its colorTarget when the package is
        /// created.
        /// </summary>
        SpriteTypeWrapper spriteChoiceCorrect = null;
        StringWrapper wordCorrect = new StringWrapper();

        /// <summary>
        /// Question line such as "Who released this song in 1974?", rebuilt each round by
        /// generateWordChoices.
        /// </summary>
        string questionString = "";
        /// <summary>
        /// Despite the name, this holds column 1 of the chosen row, the song title. It stays empty
        /// until the first round is generated, and Draw skips all question text while it is empty.
        /// </summary>
        string questionStringSinger = "";
        /// <summary>
        /// Measured once per round in generateWordChoices, so Draw can centre the text without
        /// measuring it every frame.
        /// </summary>
        Vector2 questionStringSize;
        /// <summary>
        /// Measured with BigFont, the same font Draw uses for the title; the centring origin is
        /// only correct if both use the same font.
        /// </summary>
        Vector2 questionStringSingerSize;

        /// <summary>
        /// Only builds the year list. The order of the Add calls is the year mapping, and the
        /// sprites and condition packages wait until LoadContent, where ScreenManager resources are
        /// used.
        /// </summary>
        public SubGameScreenGeneralKnowledgeMusicSeventies()
        {
            // Index 0, shown as 1970.
            songsByYear.Add(songChoicesYear1);
            // Index 1, shown as 1971.
            songsByYear.Add(songChoicesYear2);
            // Index 2, shown as 1972.
            songsByYear.Add(songChoicesYear3);
            // Index 3, shown as 1973.
            songsByYear.Add(songChoicesYear4);
            // Index 4, shown as 1974.
            songsByYear.Add(songChoicesYear5);
            // Index 5, shown as 1975.
            songsByYear.Add(songChoicesYear6);
            // Index 6, shown as 1976.
            songsByYear.Add(songChoicesYear7);
            // Index 7, shown as 1977.
            songsByYear.Add(songChoicesYear8);
            // Index 8, shown as 1978.
            songsByYear.Add(songChoicesYear9);
            // Index 9, shown as 1979. generateWordChoices takes numberOfYears from
            // songsByYear.Count, so another table added after this one would be asked about as
            // 1980 with no other change.
            songsByYear.Add(songChoicesYear10);
        }


        /// <summary>
        /// Builds the package registered for the sprite holding the correct artist. Its conditions
        /// check that the game is in play and that the sprite's state matches the selected bit. Its
        /// actions request GM_ROUND_SUCCESS and give that sprite the correct colour.
        /// generateWordChoices calls it once per round, for the first sprite it fills.
        /// </summary>
        ConditionPackage createSelectedCorrectSpriteConditionPackage(SpriteTypeWrapper sprite)
        {
            // The label only names the package; the conditions and actions added below define its
            // behaviour.
            ConditionPackage conditionPackageSelectedSuccess = new ConditionPackage("sprite selected success");
            // Compares the shared gameMode wrapper with GM_IN_PLAY, tying the package to the
            // in-play phase of the round.
            conditionPackageSelectedSuccess.conditionsContainer.conditions.Add(new TypeWrapperEqual("in play?", gameMode, new GameModeWrapper(GAME_MODE.GM_IN_PLAY)));
            // Builds a bit array of length SS_MAX with only the SS_SELECTED position set, and
            // tests the sprite's live spriteState wrapper against it with TypeWrapperOr.
            conditionPackageSelectedSuccess.conditionsContainer.conditions.Add(new TypeWrapperOr("selected?", sprite.spriteState, Helper.NewBitArrayWrapper((int)SPRITE_STATE.SS_MAX, (int)SPRITE_STATE.SS_SELECTED)));
            // The result goes into gameModeNew, not into gameMode, which the first condition
            // reads.
            conditionPackageSelectedSuccess.actionsContainer.actions.Add(new ActionAssignmentEquals(gameModeNew, new GameModeWrapper(GAME_MODE.GM_ROUND_SUCCESS)));
            // Only colorTarget is set here, whereas generateWordChoices sets both color and
            // colorTarget when it resets a sprite for a new round.
            conditionPackageSelectedSuccess.actionsContainer.actions.Add(new ActionAssignmentEquals(sprite.colorTarget, new ColorWrapper(ScreenManager.ColorCorrect)));
            return conditionPackageSelectedSuccess;
        }

        /// <summary>
        /// Builds the package for a sprite holding a distractor. Its conditions match the success
        /// package, but its actions request GM_ROUND_FAILED, mark the chosen sprite with the
        /// incorrect colour, and mark the correct sprite with the correct colour so the player sees
        /// the right answer. spriteChoiceCorrect must be non-null when this is called.
        /// generateWordChoices ensures that by filling the correct sprite first.
        /// </summary>
        ConditionPackage createSelectedIncorrectSpriteConditionPackage(SpriteTypeWrapper sprite)
        {
            // Separate package object for each wrong sprite; generateWordChoices calls this twice
            // per round, once for each distractor.
            ConditionPackage conditionPackageSelectedFailure = new ConditionPackage("sprite selected failure");
            // Same in-play requirement as the success package.
            conditionPackageSelectedFailure.conditionsContainer.conditions.Add(new TypeWrapperEqual("in play?", gameMode, new GameModeWrapper(GAME_MODE.GM_IN_PLAY)));
            // Same selected-bit test, applied to this distractor sprite's own state wrapper.
            conditionPackageSelectedFailure.conditionsContainer.conditions.Add(new TypeWrapperOr("selected?", sprite.spriteState, Helper.NewBitArrayWrapper((int)SPRITE_STATE.SS_MAX, (int)SPRITE_STATE.SS_SELECTED)));
            // Requests the failed outcome through gameModeNew.
            conditionPackageSelectedFailure.actionsContainer.actions.Add(new ActionAssignmentEquals(gameModeNew, new GameModeWrapper(GAME_MODE.GM_ROUND_FAILED)));
            // Colours the sprite the player picked with ColorIncorrect.
            conditionPackageSelectedFailure.actionsContainer.actions.Add(new ActionAssignmentEquals(sprite.colorTarget, new ColorWrapper(ScreenManager.ColorIncorrect)));
            // spriteChoiceCorrect.colorTarget is read now, when the package is built, so the
            // action keeps writing to this round's correct sprite even if the field is reassigned
            // later.
            conditionPackageSelectedFailure.actionsContainer.actions.Add(new ActionAssignmentEquals(spriteChoiceCorrect.colorTarget, new ColorWrapper(ScreenManager.ColorCorrect)));
            return conditionPackageSelectedFailure;
        }


        /// <summary>
        /// Creates the three reusable choice sprites and their controller-button sprites, registers
        /// one controller condition per slot, and then starts the first round. It must run before
        /// any round is generated, because generateWordChoices indexes spriteChoices[0..2].
        /// </summary>
        public override void LoadContent()
        {
            // Base loading runs first; everything below reads ScreenManager textures, fonts,
            // managers and screen dimensions.
            base.LoadContent();
            // Sets the inherited help string to empty.
            helpString.assignment_equals(new StringWrapper(""));

            // One texture is shared by all three choice sprites; its Width and Height are also
            // passed as each sprite's size.
            Texture2D texture = ScreenManager.TextureManager.Get("choiceLong");

            // Choice sprites are built at the texture's natural size.
            float scale = 1f;

            // Exactly three slots, matching the three names generateWordChoices collects. The
            // rotation there wraps on indices.Count, so both counts must stay equal.
            for (int i = 0; i < 3; i++)
            {
                // x steps by a quarter of the screen width and the middle slot sits lower. On a
                // 1280×720 screen, i = 0 gives (320, 468), i = 1 gives (640, 576) and i = 2 gives
                // (960, 468).
                Vector2 position = new Vector2(ScreenHelper.screenWidth * 0.25f + ScreenHelper.screenWidth * 0.25f * i, (i != 1) ? ScreenHelper.screenHeight * 0.65f : ScreenHelper.screenHeight * 0.8f);

                // Each choice starts selectable and visible, draws its text in black with the
                // small font, and starts and targets a semi-transparent white, the same colour
                // generateWordChoices restores every round.
                SpriteCreation spriteCreation = new SpriteCreation(position, Helper.NewSpriteStateSelectableAndVisible(), ScreenManager.TextureManager, ScreenManager.SmallFont, Color.Black, SpriteCreation.DEFAULT_ALPHA_START, SpriteCreation.DEFAULT_ALPHA_TARGET, SpriteCreation.DEFAULT_ALPHA_TIME, SpriteCreation.DEFAULT_SCALE_START, SpriteCreation.DEFAULT_SCALE_TARGET, 1000, ScreenManager.ColorWhiteSemiTransparent, ScreenManager.ColorWhiteSemiTransparent, SpriteCreation.DEFAULT_COLOR_TIME);
                // "<undefined>" is only placeholder text. OnStartRound replaces it with an artist
                // name unless no rounds are left to play.
                SpriteTypeWrapper sprite = new SpriteTypeWrapper(spriteCreation, new StringWrapper("<undefined>"), texture, scale, texture.Width, texture.Height);

                // The first sprite built becomes a provisional correct sprite, so the field is not
                // null after loading. generateWordChoices clears and reassigns it each round.
                if (null == spriteChoiceCorrect) spriteChoiceCorrect = sprite;

                // Appended in slot order, so spriteChoices[i] is the sprite at position i above.
                spriteChoices.Add(sprite);

                // Registers, through the inherited factory, a condition that links controller
                // index i to this sprite.
                ScreenManager.ConditionManager.Add(createXboxControllerSpriteCondition(i, sprite));

                // The button icon sits 0.195 of the screen width left of its choice at the same
                // height. For slot 0 on a 1280-wide screen that is 320 − 249.6 = 70.4.
                SpriteCreation spriteXBoxControllerSpriteCreation = new SpriteCreation(new Vector2(position.X - ScreenHelper.screenWidth * 0.195f, position.Y), Helper.NewSpriteStateVisible(), ScreenManager.TextureManager, ScreenManager.SmallFont, Color.White);
                // XboxControlFromIterator turns the slot index into the control this icon shows,
                // so icon i matches the condition registered for slot i.
                SpriteXBoxControl spriteXBoxController = new SpriteXBoxControl(spriteXBoxControllerSpriteCreation, XboxControlFromIterator(i));
                // The icon is added to the SpriteManager before its choice sprite.
                ScreenManager.SpriteManager.Add(spriteXBoxController);

                // The choice sprite joins the SpriteManager after its icon; spriteChoices keeps
                // its own reference for per-round updates.
                ScreenManager.SpriteManager.Add(sprite);
            }

            // Starts the first round here, so the choices and question are filled before the
            // screen is first drawn.
            OnStartRound();
        }



        /// <summary>
        /// Adds nothing to the base unload; the tables and sprites this class built are not
        /// released here.
        /// </summary>
        public override void UnloadContent()
        {
            base.UnloadContent();
        }


        /// <summary>
        /// Sets up one round. It picks a year different from the previous round, then a song whose
        /// artist and title are short enough, then two more artists from the same year that are
        /// distinct, short enough, and not the performer of a same-titled song. It writes the three
        /// names onto the sprites starting at a random slot, registers the matching condition
        /// packages, and builds the question text Draw shows. OnStartRound calls it after
        /// base.OnStartRound.
        /// </summary>
        private void generateWordChoices()
        {
            // Generate a list of different years and then select one
            int numberOfYears = songsByYear.Count;
            // The initial value is always overwritten, because the do-while body runs at least
            // once.
            int yearSelected = previousRoundAnswerIndex;
            // Repeats the draw until it differs from the last round's year, so the same year never
            // appears twice in a row. This needs at least two tables to terminate.
            do
            {
                // Random.Next(10) returns 0 through 9. A draw equal to the previous year (one
                // chance in ten) simply triggers another draw.
                yearSelected = ScreenManager.Rand.Next(numberOfYears);
            } while (yearSelected == previousRoundAnswerIndex);

            // Remembered for the next round's comparison. The next line halves Length because a
            // two-column string[,] reports rows × 2 elements, so a 110-row table gives Length 220
            // and 110 songs.
            previousRoundAnswerIndex = yearSelected;
            // How many choices does the year have
            int numberOfSongsForYearSelected = songsByYear[yearSelected].Length / 2;


            // At this point we have a year selected, let get the song
            int index = -1;
            // Set by each attempt below; the loop exits only when a row passes both length checks.
            bool reject = false;
            // Draws rows until one fits. Rows may repeat between attempts, so a year with few
            // short rows only takes more draws, not a different result.
            do
            {
                // Select a random song
                index = ScreenManager.Rand.Next(numberOfSongsForYearSelected);
                // Rejects the row if the artist exceeds 17 characters or the title reaches
                // MAX_STR_LEN_SONG_CHOICE. "Creedence Clearwater Revival" (28 characters) is
                // rejected, while "Badfinger" (9) passes the artist check. The artist limit
                // applies only to the correct answer; distractors are checked against
                // MAX_STR_LEN_WORD_CHOICE instead.
                reject = ((songsByYear[yearSelected][index, 0].Length > 17) || (songsByYear[yearSelected][index, 1].Length >= MAX_STR_LEN_SONG_CHOICE));
            } while (reject);

            // Initial container for the artist names that don't repeat
            List<int> indices = new List<int>();
            // Runs parallel to indices. Position 0 is always the correct artist, which the sprite
            // loop below relies on to recognise the correct sprite.
            List<string> wordChoices = new List<string>();

            // The chosen row goes in first, so its index is excluded from distractor picks.
            indices.Add(index);
            // Adding the correct artist's name also excludes that artist's other rows, since the
            // distractor test rejects any name already present.
            wordChoices.Add(songsByYear[yearSelected][index, 0]);

            // Candidate row for a distractor, redrawn on every pass.
            int index2;
            // Artist name of the candidate row, compared exactly as written.
            string word;
            // Randomly select a few more artists that are short enough
            do
            {
                // Draws from the same year's table as the question, so all three names come from
                // the same year.
                index2 = ScreenManager.Rand.Next(numberOfSongsForYearSelected);
                // Reads column 0 of the candidate row. The acceptance test that follows rejects a
                // reused row, a repeated name, a name at or over MAX_STR_LEN_WORD_CHOICE, and any
                // row whose title equals the question's title ignoring case. For example, when the
                // 1971 question is "Superstar", the other "Superstar" row is skipped because it
                // would also be correct.
                word = songsByYear[yearSelected][index2, 0];
                // another artist of the same song title would be right too
                if (!indices.Contains(index2) && !wordChoices.Contains(word) && word.Length < MAX_STR_LEN_WORD_CHOICE &&
                    !songsByYear[yearSelected][index2, 1].Equals(songsByYear[yearSelected][index, 1], StringComparison.OrdinalIgnoreCase))
                {
                    // Accepted candidates are appended; the loop ends once three indices exist:
                    // the answer plus two distractors.
                    indices.Add(index2);
                    // Keeps wordChoices in step with indices, so wordChoices[1] and wordChoices[2]
                    // are the distractor names.
                    wordChoices.Add(word);
                }
            } while (indices.Count < 3);


            // Which sprite shoud correspond to the correct answer
            int indexCorrectReal = ScreenManager.Rand.Next(indices.Count);
            // Cleared so the first pass of the loop below is recognisable as the correct answer's
            // pass. It also drops last round's reference before the new success package is built.
            spriteChoiceCorrect = null;
            // Runs once per collected name. Pass i writes wordChoices[i] into the sprite slot
            // given by the rotating index, so pass 0 places the correct artist in a random slot.
            for (int i = 0; i < indices.Count; i++)
            {
                // indexCorrectReal is used here as the current slot, not a fixed answer position;
                // it advances after every pass.
                SpriteTypeWrapper spriteChoice = spriteChoices[indexCorrectReal];
                // Replaces the sprite's displayed text, including the "<undefined>" placeholder on
                // the first round.
                spriteChoice.value().assignment_equals(new StringWrapper(wordChoices[i]));

                // Restores the selectable and visible state, clearing any selection left from the
                // previous round.
                Helper.SetSpriteStateSelectableAndVisible(spriteChoice.spriteState);
                // Both colour and target are reset, so the sprite returns to semi-transparent
                // white at once instead of keeping last round's correct or incorrect colour.
                spriteChoice.colorTarget.value = ScreenManager.ColorWhiteSemiTransparent;
                // Sets the current colour as well as the target.
                spriteChoice.color.value = ScreenManager.ColorWhiteSemiTransparent;

                // True only on pass 0, because the field was cleared just before the loop and is
                // assigned here; passes 1 and 2 take the else branch.
                if (null == spriteChoiceCorrect)
                {
                    // The sprite that just received wordChoices[0] is the correct one for this
                    // round.
                    spriteChoiceCorrect = spriteChoice;

                    // Has to wait for correct sprite to be set
                    ScreenManager.ConditionManager.Add(createRoundScoreZeroConditionPackage(spriteChoiceCorrect));
                    // The score package is registered first, then the success package, both built
                    // for the correct sprite. This happens before the else branch can build
                    // failure packages that read spriteChoiceCorrect.
                    ScreenManager.ConditionManager.Add(createSelectedCorrectSpriteConditionPackage(spriteChoiceCorrect));
                }
                else
                {
                    // Each distractor sprite gets its own failure package, which also colours the
                    // correct sprite assigned on pass 0.
                    ScreenManager.ConditionManager.Add(createSelectedIncorrectSpriteConditionPackage(spriteChoice));
                }

                // Wraps the slot index back to 0 after the last slot. Starting at 2, the passes
                // fill slots 2, 0 and 1, so the correct artist lands on the right-hand sprite and
                // the distractors go left and then to the middle.
                indexCorrectReal++;
                // indices.Count is 3, equal to the number of sprites built in LoadContent, so the
                // wrap never yields an index outside spriteChoices.
                if (indexCorrectReal == indices.Count)
                    indexCorrectReal = 0;
            }


            // Converts the table index back to a year: yearSelected 4 gives "Who released this
            // song in 1974?".
            questionString = "Who released this song in " + (startYear + yearSelected).ToString() + "?";
            // Measured with SmallFont, the font Draw uses for this line, so half of this size is
            // the correct centring origin.
            questionStringSize = ScreenManager.SmallFont.MeasureString(questionString);

            // Uses the row picked by the first loop (index), not the last distractor candidate, so
            // the title always belongs to the correct artist.
            questionStringSinger = songsByYear[yearSelected][index, 1];
            // Non-empty from now on, which enables the question text in Draw.
            questionStringSingerSize = ScreenManager.BigFont.MeasureString(questionStringSinger);

        }

        /// <summary>
        /// Adds no per-frame logic; round progress, timing and the registered conditions are left
        /// to the base update.
        /// </summary>
        public override void Update(GameModelTime gameModelTime, bool otherScreenHasFocus,
                                                   bool coveredByOtherScreen)
        {
            // All arguments are passed through unchanged.
            base.Update(gameModelTime, otherScreenHasFocus, coveredByOtherScreen);
        }


        /// <summary>
        /// This class adds no input handling of its own. Answers are judged by the condition
        /// packages registered in LoadContent and generateWordChoices.
        /// </summary>
        public override void HandleInput(InputState input)
        {
            // Passes the input state to the base screen unchanged.
            base.HandleInput(input);
        }


        /// <summary>
        /// Lets the base screen draw first, then draws the question line and the song title in a
        /// separate sprite batch. The choice sprites themselves are not drawn here; they were
        /// handed to the SpriteManager in LoadContent.
        /// </summary>
        public override void Draw(GameModelTime gameModelTime)
        {
            // Runs before this screen's own Begin/End pair, so the base drawing is not inside this
            // batch.
            base.Draw(gameModelTime);

            // Uses the SpriteBatch shared through ScreenManager.
            SpriteBatch spriteBatch = ScreenManager.SpriteBatch;
            // Begun with default settings and paired with the End below.
            spriteBatch.Begin();

            // The title is empty until the first round is generated, and it stays empty if
            // LoadContent's OnStartRound returned early with no rounds left; in both cases no
            // question text is drawn.
            if (questionStringSinger != "")
            {
                // The origin at half the measured size centres the text on (0.5 × width, 0.35 ×
                // height). On a 720-high screen that is y = 252, above the choices at 0.65 and 0.8
                // of the height.
                spriteBatch.DrawString(ScreenManager.SmallFont, questionString, new Vector2(ScreenHelper.screenWidth * 0.5f, ScreenHelper.screenHeight * 0.35f), Color.Black, 0f, new Vector2(questionStringSize.X * 0.5f, questionStringSize.Y * 0.5f), ScreenManager.textScale, SpriteEffects.None, 0);
                // Title in the big font, centred at 0.45 of the screen height (324 on a 720-high
                // screen), between the question line and the choices. It uses the same textScale
                // as the question line.
                spriteBatch.DrawString(ScreenManager.BigFont, questionStringSinger, new Vector2(ScreenHelper.screenWidth * 0.5f, ScreenHelper.screenHeight * 0.45f), Color.Black, 0f, new Vector2(questionStringSingerSize.X * 0.5f, questionStringSingerSize.Y * 0.5f), ScreenManager.textScale, SpriteEffects.None, 0);
            }

            // Closes the batch opened above; the base Draw call is outside this Begin/End pair.
            spriteBatch.End();
        }

        /// <summary>
        /// Called from LoadContent for the first round, and, through the override, wherever the
        /// base screen starts later rounds. It returns before any setup when no rounds remain, so
        /// the last round's names and question stay on screen.
        /// </summary>
        protected override void OnStartRound()
        {
            // With zero rounds left, neither the base round setup nor a new question runs.
            if (0 == roundsLeftToPlay.value) return;

            // Base round setup runs before the choices are generated, so generateWordChoices works
            // on the state the base prepares for the new round.
            base.OnStartRound();
            // Picks the year, song and three artists and registers this round's condition
            // packages.
            generateWordChoices();
        }

        /// <summary>
        /// Text returned as this sub-game's help message.
        /// </summary>
        public override string HelpMessage()
        {
            // A short prompt; the full question with the year is drawn separately by Draw.
            return "Who released the song?";
        }

        /// <summary>
        /// Display name of this sub-game.
        /// </summary>
        public override string ToString()
        {
            // Returned as a fixed string, independent of round state.
            return "General Knowledge: Music 1970's";
        }

        /// <summary>
        /// Identifies this screen as the seventies-music general-knowledge sub-game.
        /// </summary>
        public override SUBGAME_TYPE SubGameType()
        {
            // Always returns the same enum value for this class.
            return SUBGAME_TYPE.ST_GENERAL_KNOWLEDGE_MUSIC_SEVENTIES;
        }

        /// <summary>
        /// Sets the starting score from the difficulty chosen in the options menu, halving it at
        /// each step up in difficulty.
        /// </summary>
        public override int StartingScore()
        {
            // Reads the static OptionsMenuScreen.currentDifficulty each time it is called.
            switch (OptionsMenuScreen.currentDifficulty)
            {
                // Easy starts at 20000, twice the medium value.
                case DIFFICULTY.D_EASY: return 20000;
                // Medium starts at 10000.
                case DIFFICULTY.D_MEDIUM: return 10000;
                // Every other difficulty value, not only the hardest, falls through to 5000.
                default: return 5000;
            }
        }
    }
}
