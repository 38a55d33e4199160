/*
 * Reuses the books quiz for capital cities. The constructor replaces the inherited
 * wordChoicesBooks with a table of countries and capitals. The overrides supply the question stem,
 * the help text, the display name and the sub-game type. The quiz's play comes from the base
 * class; this class supplies only data and text.
 */
using Core;

namespace BrainJump
{
    // The books quiz with a table of countries (the flag game's list) and their capital cities
    internal class SubGameScreenGeneralKnowledgeCountryCapital : SubGameScreenGeneralKnowledgeBooks
    {
        /// <summary>
        /// Runs after the base constructor has finished, so this assignment replaces any table the
        /// base set up.
        /// </summary>
        public SubGameScreenGeneralKnowledgeCountryCapital()
        {
            // Each row is {country, capital}: column 0 holds the country and column 1 the city.
            // There are 162 rows, three to a source line. Some rows have the same text in both
            // columns, such as Luxembourg, Monaco, San Marino, Singapore and Vatican City. Names
            // are spelled without accented letters (Brasilia, Bogota, Yaounde, Asuncion), so rows
            // added in the same style keep to plain letters.
            wordChoicesBooks = new string[,]
            {
                {"Afghanistan", "Kabul"}, {"Albania", "Tirana"}, {"Algeria", "Algiers"},
                {"Andorra", "Andorra la Vella"}, {"Angola", "Luanda"}, {"Antigua and Barbuda", "Saint John's"},
                {"Argentina", "Buenos Aires"}, {"Armenia", "Yerevan"}, {"Australia", "Canberra"},
                {"Austria", "Vienna"}, {"Azerbaijan", "Baku"}, {"Bahamas", "Nassau"},
                {"Bangladesh", "Dhaka"}, {"Barbados", "Bridgetown"}, {"Belarus", "Minsk"},
                {"Belgium", "Brussels"}, {"Belize", "Belmopan"}, {"Benin", "Porto-Novo"},
                {"Bhutan", "Thimphu"}, {"Bolivia", "Sucre"}, {"Bosnia and Herzegovina", "Sarajevo"},
                {"Botswana", "Gaborone"}, {"Brazil", "Brasilia"}, {"Bulgaria", "Sofia"},
                {"Burkina Faso", "Ouagadougou"}, {"Cambodia", "Phnom Penh"}, {"Cameroon", "Yaounde"},
                {"Canada", "Ottawa"}, {"Cape Verde", "Praia"}, {"Central African Republic", "Bangui"},
                {"Chad", "N'Djamena"}, {"Chile", "Santiago"}, {"China", "Beijing"},
                {"Colombia", "Bogota"}, {"Comoros", "Moroni"}, {"Costa Rica", "San Jose"},
                {"Croatia", "Zagreb"}, {"Cuba", "Havana"}, {"Cyprus", "Nicosia"},
                {"Czech Republic", "Prague"}, {"Denmark", "Copenhagen"}, {"Dominica", "Roseau"},
                {"Dominican Republic", "Santo Domingo"}, {"East Timor", "Dili"}, {"Egypt", "Cairo"},
                {"El Salvador", "San Salvador"}, {"Equatorial Guinea", "Malabo"}, {"Eritrea", "Asmara"},
                {"Estonia", "Tallinn"}, {"Ethiopia", "Addis Ababa"}, {"Micronesia", "Palikir"},
                {"Fiji", "Suva"}, {"Finland", "Helsinki"}, {"France", "Paris"},
                {"Gabon", "Libreville"}, {"Georgia", "Tbilisi"}, {"Germany", "Berlin"},
                {"Ghana", "Accra"}, {"Greece", "Athens"}, {"Grenada", "Saint George's"},
                {"Guatemala", "Guatemala City"}, {"Guinea", "Conakry"}, {"Guyana", "Georgetown"},
                {"Haiti", "Port-au-Prince"}, {"Honduras", "Tegucigalpa"}, {"Hungary", "Budapest"},
                {"India", "New Delhi"}, {"Indonesia", "Jakarta"}, {"Iran", "Tehran"},
                {"Ireland", "Dublin"}, {"Israel", "Jerusalem"}, {"Italy", "Rome"},
                {"Jamaica", "Kingston"}, {"Japan", "Tokyo"}, {"Jordan", "Amman"},
                {"Kazakhstan", "Astana"}, {"Kenya", "Nairobi"}, {"Kuwait", "Kuwait City"},
                {"Kyrgyzstan", "Bishkek"}, {"Laos", "Vientiane"}, {"Latvia", "Riga"},
                {"Lebanon", "Beirut"}, {"Liberia", "Monrovia"}, {"Libya", "Tripoli"},
                {"Liechtenstein", "Vaduz"}, {"Lithuania", "Vilnius"}, {"Luxembourg", "Luxembourg"},
                {"Macedonia", "Skopje"}, {"Madagascar", "Antananarivo"}, {"Malawi", "Lilongwe"},
                {"Malaysia", "Kuala Lumpur"}, {"Maldives", "Male"}, {"Malta", "Valletta"},
                {"Mauritius", "Port Louis"}, {"Mexico", "Mexico City"}, {"Moldova", "Chisinau"},
                {"Monaco", "Monaco"}, {"Mongolia", "Ulaanbaatar"}, {"Morocco", "Rabat"},
                {"Mozambique", "Maputo"}, {"Namibia", "Windhoek"}, {"Nepal", "Kathmandu"},
                {"Netherlands", "Amsterdam"}, {"New Zealand", "Wellington"}, {"Nicaragua", "Managua"},
                {"Niger", "Niamey"}, {"Nigeria", "Abuja"}, {"North Korea", "Pyongyang"},
                {"Norway", "Oslo"}, {"Oman", "Muscat"}, {"Pakistan", "Islamabad"},
                {"Panama", "Panama City"}, {"Paraguay", "Asuncion"}, {"Peru", "Lima"},
                {"Philippines", "Manila"}, {"Poland", "Warsaw"}, {"Portugal", "Lisbon"},
                {"Qatar", "Doha"}, {"Republic of the Congo", "Brazzaville"}, {"Romania", "Bucharest"},
                {"Russia", "Moscow"}, {"Rwanda", "Kigali"}, {"Samoa", "Apia"},
                {"San Marino", "San Marino"}, {"Saudi Arabia", "Riyadh"}, {"Serbia", "Belgrade"},
                {"Seychelles", "Victoria"}, {"Sierra Leone", "Freetown"}, {"Singapore", "Singapore"},
                {"Slovakia", "Bratislava"}, {"Slovenia", "Ljubljana"}, {"Somalia", "Mogadishu"},
                {"South Africa", "Pretoria"}, {"South Korea", "Seoul"}, {"Spain", "Madrid"},
                {"Sudan", "Khartoum"}, {"Swaziland", "Mbabane"}, {"Sweden", "Stockholm"},
                {"Switzerland", "Bern"}, {"Syria", "Damascus"}, {"Taiwan", "Taipei"},
                {"Tajikistan", "Dushanbe"}, {"Tanzania", "Dodoma"}, {"Thailand", "Bangkok"},
                {"Togo", "Lome"}, {"Trinidad and Tobago", "Port of Spain"}, {"Tunisia", "Tunis"},
                {"Turkey", "Ankara"}, {"Turkmenistan", "Ashgabat"}, {"Uganda", "Kampala"},
                {"Ukraine", "Kiev"}, {"United Arab Emirates", "Abu Dhabi"}, {"United Kingdom", "London"},
                {"United States Of America", "Washington D.C."}, {"Uruguay", "Montevideo"}, {"Uzbekistan", "Tashkent"},
                {"Vatican City", "Vatican City"}, {"Venezuela", "Caracas"}, {"Vietnam", "Hanoi"},
                {"Yemen", "Sanaa"}, {"Zambia", "Lusaka"}, {"Zimbabwe", "Harare"}
            };
        }

        /// <summary>
        /// Only the prompt stem; it contains neither a country name nor a question mark.
        /// </summary>
        protected override string Question()
        {
            return "What is the capital city of";
        }

        /// <summary>
        /// A short instruction for this sub-game, separate from the question stem above.
        /// </summary>
        public override string HelpMessage()
        {
            return "Name the capital city";
        }

        /// <summary>
        /// The sub-game's display name, written in the "General Knowledge: topic" form.
        /// </summary>
        public override string ToString()
        {
            return "General Knowledge: Capital cities";
        }

        /// <summary>
        /// Gives this sub-game a type value of its own, separate from the books quiz it derives
        /// from.
        /// </summary>
        public override SUBGAME_TYPE SubGameType()
        {
            return SUBGAME_TYPE.ST_GENERAL_KNOWLEDGE_COUNTRY_CAPITAL;
        }
    }
}
