/*
 * Fills the shared timezone table that the Timezones static constructor installs before
 * GetTimezone or AllTimezones can be read. Each entry is keyed by a numeric index string identical
 * to its Timezone.Id. Each entry carries a display name, a standard UTC offset, a tz database ID
 * for Linux and a Windows time zone ID. Entries are listed by offset, from -12:00 up to +13:00,
 * not by key, so the keys are not in numeric order; lookups go through the dictionary. The offsets
 * are fixed strings and are not adjusted for daylight saving.
 */
using System.Collections.Generic;

namespace GenericUtilsNet.Directories
{
    public static partial class Timezones
    {
        /// <summary>
        /// Builds a new dictionary through a collection initializer and assigns it to _timezones,
        /// replacing the empty one the static constructor created first. The initializer calls Add
        /// for each entry, so a repeated key would throw during type initialization and leave every
        /// Timezones member unusable; keep keys unique and equal to each entry's Id. The reverse
        /// mapping is not one-to-one: keys 28 and 29 share America/Sao_Paulo, 75 and 77 share
        /// Europe/Bucharest, and 4 and 6 share Pacific Standard Time. Positive Offset values omit
        /// the plus sign: key 46 has Name +1:00 but Offset 1:00, while negative offsets keep the
        /// minus.
        /// </summary>
        private static void AddTimezones ()
        {
            // readme: http://download.microsoft.com/download/6/A/7/6A7F2AA6-D057-4B0F-AD85-5A8EE9F1E6BB/MicrosoftPinpointServerLib.txt
            // -> From/To columns to index values: https://learn.microsoft.com/en-us/sql/t-sql/language-elements/set-time-zone-transact-sql?view=sql-server-ver16&redirectedfrom=MSDN#timezone_index
            // map: https://learn.microsoft.com/en-us/previous-versions/windows/embedded/ms912391(v=winembedded.11)?redirectedfrom=MSDN
            // other: https://learn.microsoft.com/en-us/windows-hardware/manufacture/desktop/default-time-zones?view=windows-11
            _timezones = new Dictionary<string, Timezone>() {
                { "121", new Timezone("121", "-12:00 (International Date Line West)",       "-12:00", "Etc/GMT+12",                  "Dateline Standard Time") },

                { "120", new Timezone("120", "-11:00 (Midway Island, Samoa)",               "-11:00", "Pacific/Samoa",               "UTC-11") },

                { "1",   new Timezone("1",   "-10:00 United States - Hawaii-Aleutian",      "-10:00", "Pacific/Honolulu",            "Hawaiian Standard Time") },
                { "2",   new Timezone("2",   "-10:00 United States - Alaska-Aleutian",      "-10:00", "US/Aleutian",                 "Aleutian Standard Time") },

                { "122", new Timezone("122", "-9:30 Alaskan Standard (Marquesas Islands)",  "-9:30",  "Pacific/Marquesas",           "Marquesas Standard Time") },

                { "3",   new Timezone("3",   "-9:00 United States - Alaska Time",           "-9:00",  "America/Juneau",              "Alaskan Standard Time") },

                { "4",   new Timezone("4",   "-8:00 Canada (Vancouver, Whitehorse)",        "-8:00",  "America/Vancouver",           "Pacific Standard Time") },
                { "5",   new Timezone("5",   "-8:00 Mexico (Tijuana, Mexicali)",            "-8:00",  "America/Tijuana",             "Pacific Standard Time (Mexico)") },
                { "6",   new Timezone("6",   "-8:00 United States - Pacific Time",          "-8:00",  "US/Pacific",                  "Pacific Standard Time") },

                { "7",   new Timezone("7",   "-7:00 Canada (Edmonton, Calgary)",            "-7:00",  "America/Edmonton",            "Mountain Standard Time") },
                { "8",   new Timezone("8",   "-7:00 Mexico (Mazatlan, Chihuahua)",          "-7:00",  "America/Mazatlan",            "Mountain Standard Time (Mexico)") },
                { "9",   new Timezone("9",   "-7:00 United States - Mountain Time",         "-7:00",  "US/Mountain",                 "Mountain Standard Time") },
                { "10",  new Timezone("10",  "-7:00 United States - MST no DST",            "-7:00",  "Etc/GMT+7",                   "US Mountain Standard Time") },

                { "11",  new Timezone("11",  "-6:00 Canada - Manitoba (Winnipeg)",          "-6:00",  "America/Winnipeg",            "Central Standard Time") },
                { "12",  new Timezone("12",  "-6:00 Chile (Easter Islands)",                "-6:00",  "Pacific/Easter",              "Easter Island Standard Time") },
                { "13",  new Timezone("13",  "-6:00 Mexico (Mexico City, Acapulco)",        "-6:00",  "America/Mexico_City",         "Central Standard Time (Mexico)") },
                { "14",  new Timezone("14",  "-6:00 United States - Central Time",          "-6:00",  "US/Central",                  "Central Standard Time") },
                { "124", new Timezone("124", "-6:00 Honduras (without DST)",                "-6:00",  "Etc/GMT+6",                   "Central America Standard Time") },

                { "0",   new Timezone("0",   "-5:00 United States - Eastern Time",          "-5:00",  "US/Eastern",                  "Eastern Standard Time") },
                { "15",  new Timezone("15",  "-5:00 Bahamas (Nassau)",                      "-5:00",  "America/Nassau",              "Eastern Standard Time") },
                { "40",  new Timezone("40",  "-5:00 Caicos",                                "-5:00",  "America/Grand_Turk",          "Turks And Caicos Standard Time") },
                { "16",  new Timezone("16",  "-5:00 Canada (Montreal, Ottawa, Quebec)",     "-5:00",  "America/Montreal",            "Eastern Standard Time") },
                { "17",  new Timezone("17",  "-5:00 Cuba (Havana)",                         "-5:00",  "America/Havana",              "Cuba Standard Time") },
                { "125", new Timezone("125", "-5:00 Colombia, Peru, Panamá, Puerto Rico (without DST)",  "-5:00",  "America/Panama",  "SA Pacific Standard Time") },

                { "18",  new Timezone("18",  "-4:00 Venezuela (Caracas)",                   "-4:00",  "America/Caracas",             "Venezuela Standard Time") },
                { "19",  new Timezone("19",  "-4:00 Canada (Halifax, Saint John)",          "-4:00",  "America/Halifax",             "Atlantic Standard Time") },
                { "20",  new Timezone("20",  "-4:00 Chile (Santiago)",                      "-4:00",  "America/Santiago",            "Pacific SA Standard Time") },
                { "21",  new Timezone("21",  "-4:00 Paraguay (Asunc cedilion)",             "-4:00",  "America/Asuncion",            "Paraguay Standard Time") },
                { "22",  new Timezone("22",  "-4:00 United Kingdom - Bermuda (Bermuda)",    "-4:00",  "Atlantic/Bermuda",            "Atlantic Standard Time") },
                { "23",  new Timezone("23",  "-4:00 United Kingdom (Falkland Islands)",     "-4:00",  "Atlantic/Stanley",            "SA Eastern Standard Time") },
                { "24",  new Timezone("24",  "-4:00 Trinidad Tobago",                       "-4:00",  "America/Port_of_Spain",       "Atlantic Standard Time") },

                { "25",  new Timezone("25",  "-3:30 Canada - New Foundland (St. Johns)",    "-3:30",  "America/St_Johns",            "Newfoundland Standard Time") },

                { "26",  new Timezone("26",  "-3:00 Denmark - Greenland (Nuuk)",            "-3:00",  "America/Godthab",             "Greenland Standard Time") },
                { "27",  new Timezone("27",  "-3:00 Argentina (Buenos Aires)",              "-3:00",  "America/Argentina/Buenos_Aires", "Argentina Standard Time") },
                { "28",  new Timezone("28",  "-3:00 Brazil (East)",                         "-3:00",  "America/Sao_Paulo",           "E. South America Standard Time") },
                { "29",  new Timezone("29",  "-3:00 Brazil (West)",                         "-3:00",  "America/Sao_Paulo",           "E. South America Standard Time") },

                { "123", new Timezone("123", "-2:00 (Mid-Atlantic)",                        "-2:00",  "Atlantic/South_Georgia",      "UTC-02") },
                { "30",  new Timezone("30",  "-2:00 Brazil (no DST)",                       "-2:00",  "America/Noronha",             "UTC-02" /* unsure about mapping: "Mid-Atlantic Standard Time"*/) },

                { "41",  new Timezone("41",  "-1:00 Cape Verde",                            "-1:00",  "Atlantic/Cape_Verde",         "Cape Verde Standard Time") },
                { "31",  new Timezone("31",  "-1:00 Portugal (Azores)",                     "-1:00",  "Atlantic/Azores",             "Azores Standard Time") },

                { "32",  new Timezone("32",  "0:00 Denmark - Faroe Islands (Torshaven)",    "0:00",   "Atlantic/Faroe",              "GMT Standard Time") },
                { "33",  new Timezone("33",  "0:00 Ireland (Dublin)",                       "0:00",   "Europe/Dublin",               "GMT Standard Time") },
                { "126", new Timezone("126", "0:00 Atlantic/Reykjavik",                     "0:00",   "Atlantic/Reykjavik",          "Greenwich Standard Time") },
                { "34",  new Timezone("34",  "0:00 Portugal (Lisboa, Porto, Funchal)",      "0:00",   "Europe/Lisbon",               "GMT Standard Time") },
                { "35",  new Timezone("35",  "0:00 Spain - Canary Islands (Las Palmas)",    "0:00",   "Atlantic/Canary",             "GMT Standard Time") },
                { "36",  new Timezone("36",  "0:00 United Kingdom (London)",                "0:00",   "Europe/London",               "GMT Standard Time") },

                { "37",  new Timezone("37",  "+1:00 Albania (Tirane)",                      "1:00",   "Europe/Tirane",               "Central Europe Standard Time") },
                { "38",  new Timezone("38",  "+1:00 Austria (Vienna)",                      "1:00",   "Europe/Vienna",               "W. Europe Standard Time") },
                { "39",  new Timezone("39",  "+1:00 Belgium (Brussels)",                    "1:00",   "Europe/Brussels",             "Romance Standard Time") },
                { "42",  new Timezone("42",  "+1:00 Croatia (Zagreb)",                      "1:00",   "Europe/Zagreb",               "Central Europe Standard Time") },
                { "43",  new Timezone("43",  "+1:00 Czech Republic (Prague)",               "1:00",   "Europe/Prague",               "Central Europe Standard Time") },
                { "44",  new Timezone("44",  "+1:00 Denmark (Kopenhaven)",                  "1:00",   "Europe/Copenhagen",           "Romance Standard Time") },
                { "45",  new Timezone("45",  "+1:00 France (Paris)",                        "1:00",   "Europe/Paris",                "Romance Standard Time") },
                { "46",  new Timezone("46",  "+1:00 Germany (Berlin)",                      "1:00",   "Europe/Berlin",               "W. Europe Standard Time") },
                { "47",  new Timezone("47",  "+1:00 Hungary (Budapest)",                    "1:00",   "Europe/Budapest",             "Central Europe Standard Time") },
                { "48",  new Timezone("48",  "+1:00 Italy (Rome)",                          "1:00",   "Europe/Rome",                 "W. Europe Standard Time") },
                { "49",  new Timezone("49",  "+1:00 Luxembourg (Luxembourg)",               "1:00",   "Europe/Luxembourg",           "W. Europe Standard Time") },
                { "50",  new Timezone("50",  "+1:00 Makedonia (Skopje)",                    "1:00",   "Europe/Skopje",               "Central Europe Standard Time") },
                { "51",  new Timezone("51",  "+1:00 Netherlands (Amsterdam)",               "1:00",   "Europe/Amsterdam",            "W. Europe Standard Time") },
                { "52",  new Timezone("52",  "+1:00 Namibia (Windhoek)",                    "1:00",   "Africa/Windhoek",             "Namibia Standard Time") },
                { "53",  new Timezone("53",  "+1:00 Norway (Oslo)",                         "1:00",   "Europe/Oslo",                 "W. Europe Standard Time") },
                { "54",  new Timezone("54",  "+1:00 Poland (Warszawa)",                     "1:00",   "Europe/Warsaw",               "Central European Standard Time") },
                { "55",  new Timezone("55",  "+1:00 Slovak Republic (Bratislava)",          "1:00",   "Europe/Bratislava",           "Central Europe Standard Time") },
                { "56",  new Timezone("56",  "+1:00 Spain (Madrid, Palma)",                 "1:00",   "Europe/Madrid",               "Romance Standard Time") },
                { "57",  new Timezone("57",  "+1:00 Sweden (Stockholm)",                    "1:00",   "Europe/Stockholm",            "W. Europe Standard Time") },
                { "58",  new Timezone("58",  "+1:00 Swiss (Bern)",                          "1:00",   "Europe/Zurich",               "W. Europe Standard Time") },
                { "59",  new Timezone("59",  "+1:00 United Kingdom (Gibraltar)",            "1:00",   "Europe/Gibraltar",            "W. Europe Standard Time") },
                { "60",  new Timezone("60",  "+1:00 Serbia (Beograd)",                      "1:00",   "Europe/Belgrade",             "Central Europe Standard Time") },
                { "61",  new Timezone("61",  "+1:00 West Africa Time",                      "1:00",   "Africa/Brazzaville",          "W. Central Africa Standard Time") },

                { "63",  new Timezone("63",  "+2:00 Bulgaria (Sofia)",                      "2:00",   "Europe/Sofia",                "FLE Standard Time") },
                { "64",  new Timezone("64",  "+2:00 Cyprus (Nicosia)",                      "2:00",   "Europe/Nicosia",              "GTB Standard Time") },
                { "65",  new Timezone("65",  "+2:00 Central Africa Time",                   "2:00",   "Africa/Kigali",               "South Africa Standard Time") },
                { "66",  new Timezone("66",  "+2:00 Egypt (Cairo)",                         "2:00",   "Africa/Cairo",                "Egypt Standard Time") },
                { "67",  new Timezone("67",  "+2:00 Estonia (Tallinn)",                     "2:00",   "Europe/Tallinn",              "FLE Standard Time") },
                { "68",  new Timezone("68",  "+2:00 Finland (Helsinki)",                    "2:00",   "Europe/Helsinki",             "FLE Standard Time") },
                { "69",  new Timezone("69",  "+2:00 Gaza Strip (Gaza)",                     "2:00",   "Asia/Gaza",                   "West Bank Standard Time") },
                { "70",  new Timezone("70",  "+2:00 Greece (Athens)",                       "2:00",   "Europe/Athens",               "GTB Standard Time") },
                { "71",  new Timezone("71",  "+2:00 Israel (Tel Aviv)",                     "2:00",   "Asia/Tel_Aviv",               "Israel Standard Time") },
                { "72",  new Timezone("72",  "+2:00 Jordan (Amman)",                        "2:00",   "Asia/Amman",                  "Jordan Standard Time") },
                { "73",  new Timezone("73",  "+2:00 Latvia (Riga)",                         "2:00",   "Europe/Riga",                 "FLE Standard Time") },
                { "74",  new Timezone("74",  "+2:00 Lebanon (Beirut)",                      "2:00",   "Asia/Beirut",                 "Middle East Standard Time") },
                { "75",  new Timezone("75",  "+2:00 Moldova (Kishinev)",                    "2:00",   "Europe/Bucharest",            "GTB Standard Time") },
                { "76",  new Timezone("76",  "+2:00 Russia (Kaliningrad)",                  "2:00",   "Europe/Kaliningrad",          "Kaliningrad Standard Time") },
                { "77",  new Timezone("77",  "+2:00 Romania (Bucharest)",                   "2:00",   "Europe/Bucharest",            "GTB Standard Time") },
                { "78",  new Timezone("78",  "+2:00 Syria (Damascus)",                      "2:00",   "Asia/Damascus",               "Syria Standard Time") },
                { "80",  new Timezone("80",  "+2:00 Ukraine (Kyiv, Odessa)",                "2:00",   "Europe/Kiev",                 "FLE Standard Time") },

                { "62",  new Timezone("62",  "+3:00 Belarus (Minsk)",                       "3:00",   "Europe/Minsk",                "Belarus Standard Time") },
                { "79",  new Timezone("79",  "+3:00 Turkey (Ankara)",                       "3:00",   "Asia/Istanbul",               "Turkey Standard Time") },
                { "81",  new Timezone("81",  "+3:00 East Africa Time",                      "3:00",   "Africa/Addis_Ababa",          "E. Africa Standard Time") },
                { "82",  new Timezone("82",  "+3:00 Iraq (Baghdad)",                        "3:00",   "Asia/Baghdad",                "Arabic Standard Time") },
                { "83",  new Timezone("83",  "+3:00 Russia (Moscow)",                       "3:00",   "Europe/Moscow",               "Russian Standard Time") },

                { "84",  new Timezone("84",  "+3:30 Iran (Teheran)",                        "3:30",   "Asia/Tehran",                 "Iran Standard Time") },

                { "85",  new Timezone("85",  "+4:00 Armenia (Yerevan)",                     "4:00",   "Asia/Yerevan",                "Caucasus Standard Time") },
                { "86",  new Timezone("86",  "+4:00 Azerbaijan (Baku)",                     "4:00",   "Asia/Baku",                   "Azerbaijan Standard Time") },
                { "87",  new Timezone("87",  "+4:00 Georgia (Tbilisi)",                     "4:00",   "Asia/Tbilisi",                "Georgian Standard Time") },
                { "88",  new Timezone("88",  "+4:00 Kazakstan (Aqtau)",                     "4:00",   "Asia/Aqtau",                  "West Asia Standard Time") },
                { "89",  new Timezone("89",  "+4:00 Russia (Samara)",                       "4:00",   "Europe/Samara",               "Russia Time Zone 3") },
                { "90",  new Timezone("90",  "+4:00 United Arab Emirates (Dubai)",          "4:00",   "Asia/Dubai",                  "Arabian Standard Time") },

                { "91",  new Timezone("91",  "+4:30 Afghanistan (Kabul)",                   "4:30",   "Asia/Kabul",                  "Afghanistan Standard Time") },

                { "92",  new Timezone("92",  "+5:00 Kazakstan (Aqtobe)",                    "5:00",   "Asia/Aqtobe",                 "West Asia Standard Time") },
                { "93",  new Timezone("93",  "+5:00 Kyrgyzstan (Bishkek)",                  "5:00",   "Asia/Bishkek",                "Central Asia Standard Time") },
                { "94",  new Timezone("94",  "+5:00 Pakistan (Islamabad)",                  "5:00",   "Asia/Karachi",                "Pakistan Standard Time") },
                { "95",  new Timezone("95",  "+5:00 Russia (Chelyabinsk)",                  "5:00",   "Asia/Yekaterinburg",          "Ekaterinburg Standard Time") },

                { "96",  new Timezone("96",  "+5:30 India (Calcutta)",                      "5:30",   "Asia/Calcutta",               "India Standard Time") },
                { "97",  new Timezone("97",  "+5:45 (Kathmandu)",                           "5:45",   "Asia/Kathmandu",              "Nepal Standard Time") },

                { "98",  new Timezone("98",  "+6:00 Kazakstan (Astana, Almaty)",            "6:00",   "Asia/Almaty",                 "Central Asia Standard Time") },
                { "99",  new Timezone("99",  "+6:00 Russia (Omsk)",                         "6:00",   "Asia/Novosibirsk",            "N. Central Asia Standard Time") },

                { "100", new Timezone("100", "+6:30 (Rangoon)",                             "6:30",   "Asia/Rangoon",                "Myanmar Standard Time") },

                { "101", new Timezone("101", "+7:00 Russia (Krasnoyarsk, Novosibirsk)",     "7:00",   "Asia/Krasnoyarsk",            "North Asia Standard Time") },
                { "102", new Timezone("102", "+7:00 Thailand (Bangkok)",                    "7:00",   "Asia/Bangkok",                "SE Asia Standard Time"  /* unsure about mapping - also possible equivalents: "Indochina Standard Time", "Indochina Time"*/ ) },

                { "103", new Timezone("103", "+8:00 China (Beijing)",                       "8:00",   "Asia/Macao",                  "China Standard Time") },
                { "104", new Timezone("104", "+8:00 Singapore (Singapore)",                 "8:00",   "Asia/Singapore",              "Singapore Standard Time") },
                { "105", new Timezone("105", "+8:00 Australia (Perth)",                     "8:00",   "Australia/Perth",             "W. Australia Standard Time") },

                { "106", new Timezone("106", "+9:00 Korea (Seoul)",                         "9:00",   "Asia/Seoul",                  "Korea Standard Time") },
                { "107", new Timezone("107", "+9:00 Japan (Tokyo)",                         "9:00",   "Asia/Tokyo",                  "Tokyo Standard Time") },

                { "108", new Timezone("108", "+9:30 Australia (Adelaide)",                  "9:30",   "Australia/Adelaide",          "Cen. Australia Standard Time") },
                { "109", new Timezone("109", "+9:30 Australia (Darwin)",                    "9:30",   "Australia/Darwin",            "AUS Central Standard Time") },

                { "110", new Timezone("110", "+10:00 Australia (Sydney, Melbourne, Canberra)","10:00", "Australia/Sydney",            "AUS Eastern Standard Time") },
                { "111", new Timezone("111", "+10:00 Australia (Brisbane)",                 "10:00",  "Australia/Brisbane",          "E. Australia Standard Time") },
                { "112", new Timezone("112", "+10:00 Australia (Hobart)",                   "10:00",  "Australia/Hobart",            "Tasmania Standard Time") },
                { "113", new Timezone("113", "+10:00 Russia (Vladivostok)",                 "10:00",  "Asia/Vladivostok",            "Vladivostok Standard Time") },

                { "114", new Timezone("114", "+10:30 Australia (Lord Howe Islands)",        "10:30",  "Australia/Lord_Howe",         "Lord Howe Standard Time") },

                { "115", new Timezone("115", "+11:00 New Caledonia (Noumea)",               "11:00",  "Pacific/Noumea",              "Central Pacific Standard Time") },

                { "116", new Timezone("116", "+12:00 New Zealand (Wellington, Auckland)",   "12:00",  "Pacific/Auckland",            "New Zealand Standard Time") },
                { "117", new Timezone("117", "+12:00 Russia (Anadyr, Kamchatka)",           "12:00",  "Asia/Anadyr",                 "Russia Time Zone 11") },

                { "118", new Timezone("118", "+12:45 New Zealand (Chatham Islands)",        "12:45",  "Pacific/Chatham",             "Chatham Islands Standard Time") },

                { "119", new Timezone("119", "+13:00 Tonga (Nukualofa)",                    "13:00",  "Pacific/Tongatapu",           "Tonga Standard Time"/* unsure about mapping:  "Tokelau Time"*/) }
            };
        }
    }
}
