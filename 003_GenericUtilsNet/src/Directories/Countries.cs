/*
 * Builds a fixed, in-memory directory of Country records once per process and answers lookups
 * against it. The static constructor creates the dictionary and then calls AddCountries.
 * AddCountries sets the version number and passes each hard-coded row through AddCountry, which
 * groups records by Name into lists. GetCountry returns the first record for an exact name,
 * GetAllCodes flattens every record into code strings, and GetLicenseCountries keeps the records
 * with a non-empty ErpCode. AllCountries hands out the underlying dictionary itself, so every
 * reader shares one dictionary and a change made through it shows up in all the other queries.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace GenericUtilsNet.Directories
{
    /// <summary>
    /// A static class cannot be instantiated, so all state lives in the two static fields below and
    /// is filled exactly once by the static constructor. Every public member reads that same state.
    /// </summary>
    public static class Countries
    {
        /// <summary>
        /// Written only by AddCountries, which the static constructor calls once, so from the first
        /// access to the class onward this holds the value set there.
        /// </summary>
        private static int _version;

        /// <summary>
        /// Keyed by Country.Name with the default comparer, so lookups are exact and
        /// case-sensitive. The value is a list rather than a single Country because AddCountry
        /// allows several records with the same Name. The field is readonly, but only the reference
        /// is fixed: its contents can still change through AllCountries.
        /// </summary>
        private static readonly Dictionary<string, List<Country>> _countries;

        /// <summary>
        /// The runtime runs this once, before the first use of any member of the class. The order
        /// matters: the dictionary must exist before AddCountries runs, because AddCountry writes
        /// into it and would otherwise hit a null field. If any row below throws while being built,
        /// type initialization fails and every later use of the class throws
        /// TypeInitializationException for the life of the process.
        /// </summary>
        static Countries()
        {
            // Created empty here and filled by the next call. Nothing else in the class ever
            // replaces it.
            _countries = new Dictionary<string, List<Country>>();
            // Called from nowhere else, which keeps each row from being added twice. A second call
            // would append a copy of every record to its existing list instead of replacing it.
            AddCountries();
        }

        /// <summary>
        /// Has no setter, so callers can read the number stamped by AddCountries but cannot change
        /// it.
        /// </summary>
        public static int Version { get => _version; }

        /// <summary>
        /// Fills the directory row by row through AddCountry. Rows are grouped under comment
        /// headings, and each block mostly repeats the same second and third arguments and the same
        /// final string. AddCountry does not sort or deduplicate, so insertion order and repeated
        /// names are kept exactly as written here.
        /// </summary>
        private static void AddCountries()
        {
            // Set before any rows are added. Because this method runs only from the static
            // constructor, Version never shows any other value to callers.
            _version = 2;
            // North America
            AddCountry(new Country("United States", "North America", "North America", "99", "011", "1", new string[] { }, "US", null, "downloads-global.pbxvendor.example", "stun-us.pbxvendor.example"));
            // Shares its sixth argument, "1", with the row above and with several later rows in
            // this block, so that digit string is not unique per row. GetAllCodes returns such
            // repeated strings once per record.
            AddCountry(new Country("Canada", "North America", "North America", "99", "011", "1", new string[] { }, "CA", null, "downloads-global.pbxvendor.example", "stun-us.pbxvendor.example"));
            AddCountry(new Country("Anguilla", "North America", "North America", "99", "011", "1264", new string[] { }, "AI", null, "downloads-global.pbxvendor.example", "stun-us.pbxvendor.example"));
            AddCountry(new Country("Antigua and Barbuda", "North America", "North America", "99", "011", "1268", new string[] { }, "AG", null, "downloads-global.pbxvendor.example", "stun-us.pbxvendor.example"));
            AddCountry(new Country("Bahamas", "North America", "North America", "99", "011", "1242", new string[] { }, "BS", null, "downloads-global.pbxvendor.example", "stun-us.pbxvendor.example"));
            AddCountry(new Country("Barbados", "North America", "North America", "99", "011", "1246", new string[] { }, "BB", null, "downloads-global.pbxvendor.example", "stun-us.pbxvendor.example"));
            AddCountry(new Country("Bermuda", "North America", "North America", "99", "011", "1441", new string[] { }, "BM", null, "downloads-global.pbxvendor.example", "stun-us.pbxvendor.example"));
            // Unlike its neighbours, this row passes "US" rather than "North America" as the third
            // argument, so anything grouping by that value will place it apart from the rest of
            // the block.
            AddCountry(new Country("Cayman Islands", "North America", "US", "99", "011", "1345", new string[] { }, "KY", null, "downloads-global.pbxvendor.example", "stun-us.pbxvendor.example"));
            AddCountry(new Country("Costa Rica", "North America", "North America", "99", "00", "506", new string[] { }, "CR", null, "downloads-global.pbxvendor.example", "stun-us.pbxvendor.example"));
            AddCountry(new Country("Cuba", "North America", "North America", "99", "119", "53", new string[] { }, "CU", null, "downloads-global.pbxvendor.example", "stun-us.pbxvendor.example"));
            AddCountry(new Country("Dominica", "North America", "North America", "99", "011", "1767", new string[] { }, "DM", null, "downloads-global.pbxvendor.example", "stun-us.pbxvendor.example"));
            // One of the few rows that pass a non-empty string array as the seventh argument, here
            // with three entries, while keeping "1" as the sixth. If this array is the record's
            // CountryCodes, GetAllCodes emits its three entries in place of the single code.
            AddCountry(new Country("Dominican Republic", "North America", "North America", "99", "011", "1", new string[] { "1809", "1829", "1849" }, "DO", null, "downloads-global.pbxvendor.example", "stun-us.pbxvendor.example"));
            AddCountry(new Country("El Salvador", "North America", "North America", "99", "00", "503", new string[] { }, "SV", null, "downloads-global.pbxvendor.example", "stun-us.pbxvendor.example"));
            AddCountry(new Country("Greenland", "North America", "North America", "99", "00", "299", new string[] { }, "GL", null, "downloads-global.pbxvendor.example", "stun-us.pbxvendor.example"));
            AddCountry(new Country("Grenada", "North America", "North America", "99", "011", "1473", new string[] { }, "GD", null, "downloads-global.pbxvendor.example", "stun-us.pbxvendor.example"));
            AddCountry(new Country("Guam", "North America", "North America", "99", "011", "1671", new string[] { }, "GU", null, "downloads-global.pbxvendor.example", "stun-us.pbxvendor.example"));
            AddCountry(new Country("Guatemala", "North America", "North America", "99", "00", "502", new string[] { }, "GT", null, "downloads-global.pbxvendor.example", "stun-us.pbxvendor.example"));
            AddCountry(new Country("Haiti", "North America", "North America", "99", "00", "509", new string[] { }, "HT", null, "downloads-global.pbxvendor.example", "stun-us.pbxvendor.example"));
            AddCountry(new Country("Honduras", "North America", "North America", "99", "00", "504", new string[] { }, "HN", null, "downloads-global.pbxvendor.example", "stun-us.pbxvendor.example"));
            // Another row with "1" as the sixth argument and a non-empty array, here with two
            // entries, as the seventh.
            AddCountry(new Country("Jamaica", "North America", "North America", "99", "011", "1", new string[] { "1876", "1658" }, "JM", null, "downloads-global.pbxvendor.example", "stun-us.pbxvendor.example"));
            AddCountry(new Country("Mexico", "North America", "North America", "99", "00", "52", new string[] { }, "MX", null, "downloads-global.pbxvendor.example", "stun-us.pbxvendor.example"));
            AddCountry(new Country("Montserrat", "North America", "North America", "99", "011", "1664", new string[] { }, "MS", null, "downloads-global.pbxvendor.example", "stun-us.pbxvendor.example"));
            AddCountry(new Country("Nicaragua", "North America", "North America", "99", "00", "505", new string[] { }, "NI", null, "downloads-global.pbxvendor.example", "stun-us.pbxvendor.example"));
            AddCountry(new Country("Northern Mariana Islands", "North America", "North America", "99", "011", "1670", new string[] { }, "MP", null, "downloads-global.pbxvendor.example", "stun-us.pbxvendor.example"));
            AddCountry(new Country("Panama", "North America", "North America", "99", "00", "507", new string[] { }, "PA", null, "downloads-global.pbxvendor.example", "stun-us.pbxvendor.example"));
            // Follows the same pattern as the Dominican Republic and Jamaica rows: a shared "1"
            // plus a two-entry array.
            AddCountry(new Country("Puerto Rico", "North America", "North America", "99", "011", "1", new string[] { "1787", "1939" }, "PR", null, "downloads-global.pbxvendor.example", "stun-us.pbxvendor.example"));
            AddCountry(new Country("St. Kitts and Nevis", "North America", "North America", "99", "011", "1869", new string[] { }, "KN", null, "downloads-global.pbxvendor.example", "stun-us.pbxvendor.example"));
            AddCountry(new Country("St. Lucia", "North America", "North America", "99", "011", "1758", new string[] { }, "LC", null, "downloads-global.pbxvendor.example", "stun-us.pbxvendor.example"));
            AddCountry(new Country("St. Vincent and the Grenadines", "North America", "North America", "99", "011", "1784", new string[] { }, "VC", null, "downloads-global.pbxvendor.example", "stun-us.pbxvendor.example"));
            AddCountry(new Country("Trinidad and Tobago", "North America", "North America", "66", "011", "1868", new string[] { }, "TT", null, "downloads-global.pbxvendor.example", "stun-us.pbxvendor.example"));
            // Passes "0" as the fifth argument, which is shorter than the "011" or "00" used by
            // most rows in this block. The class stores the value as given and does not check its
            // length.
            AddCountry(new Country("Turks and Caicos Islands", "North America", "North America", "99", "0", "1649", new string[] { }, "TC", null, "downloads-global.pbxvendor.example", "stun-us.pbxvendor.example"));
            AddCountry(new Country("Virgin Islands, British", "North America", "North America", "99", "011", "1284", new string[] { }, "VG", null, "downloads-global.pbxvendor.example", "stun-us.pbxvendor.example"));
            AddCountry(new Country("Virgin Islands, U.S.", "North America", "North America", "99", "011", "1340", new string[] { }, "VI", null, "downloads-global.pbxvendor.example", "stun-us.pbxvendor.example"));
            AddCountry(new Country("Sint Maarten", "North America", "North America", "99", "011", "1721", new string[] { }, "SX", null, "downloads-global.pbxvendor.example", "stun-us.pbxvendor.example"));
            // South America
            AddCountry(new Country("Argentina", "South America", "South America", "99", "00", "54", new string[] { }, "AR", null, "downloads-global.pbxvendor.example", "stun-sa.pbxvendor.example"));
            AddCountry(new Country("Aruba", "South America", "South America", "99", "00", "297", new string[] { }, "AW", null, "downloads-global.pbxvendor.example", "stun-sa.pbxvendor.example"));
            AddCountry(new Country("Belize", "South America", "South America", "99", "00", "501", new string[] { }, "BZ", null, "downloads-global.pbxvendor.example", "stun-sa.pbxvendor.example"));
            AddCountry(new Country("Bolivia", "South America", "South America", "99", "00", "591", new string[] { }, "BO", null, "downloads-global.pbxvendor.example", "stun-sa.pbxvendor.example"));
            AddCountry(new Country("Brazil", "South America", "South America", "99", "00", "55", new string[] { }, "BR", null, "downloads-global.pbxvendor.example", "stun-sa.pbxvendor.example"));
            AddCountry(new Country("Chile", "South America", "South America", "99", "00", "56", new string[] { }, "CL", null, "downloads-global.pbxvendor.example", "stun-sa.pbxvendor.example"));
            AddCountry(new Country("Colombia", "South America", "South America", "99", "009", "57", new string[] { }, "CO", null, "downloads-global.pbxvendor.example", "stun-sa.pbxvendor.example"));
            AddCountry(new Country("Ecuador", "South America", "South America", "99", "00", "593", new string[] { }, "EC", null, "downloads-global.pbxvendor.example", "stun-sa.pbxvendor.example"));
            AddCountry(new Country("Falkland Islands", "South America", "South America", "99", "00", "500", new string[] { }, "FK", null, "downloads-global.pbxvendor.example", "stun-sa.pbxvendor.example"));
            AddCountry(new Country("French Guiana", "South America", "South America", "99", "00", "594", new string[] { }, "GF", null, "downloads-global.pbxvendor.example", "stun-sa.pbxvendor.example"));
            AddCountry(new Country("Guadeloupe", "South America", "South America", "99", "00", "590", new string[] { }, "GP", null, "downloads-global.pbxvendor.example", "stun-sa.pbxvendor.example"));
            AddCountry(new Country("Guyana", "South America", "South America", "99", "00", "592", new string[] { }, "GY", null, "downloads-global.pbxvendor.example", "stun-sa.pbxvendor.example"));
            AddCountry(new Country("Martinique", "South America", "South America", "99", "00", "596", new string[] { }, "MQ", null, "downloads-global.pbxvendor.example", "stun-sa.pbxvendor.example"));
            AddCountry(new Country("Paraguay", "South America", "South America", "99", "00", "595", new string[] { }, "PY", null, "downloads-global.pbxvendor.example", "stun-sa.pbxvendor.example"));
            AddCountry(new Country("Peru", "South America", "South America", "99", "00", "51", new string[] { }, "PE", null, "downloads-global.pbxvendor.example", "stun-sa.pbxvendor.example"));
            AddCountry(new Country("St. Pierre and Miquelon", "South America", "South America", "99", "00", "508", new string[] { }, "PM", null, "downloads-global.pbxvendor.example", "stun-sa.pbxvendor.example"));
            AddCountry(new Country("Suriname", "South America", "South America", "99", "00", "597", new string[] { }, "SR", null, "downloads-global.pbxvendor.example", "stun-sa.pbxvendor.example"));
            AddCountry(new Country("Uruguay", "South America", "South America", "99", "00", "598", new string[] { }, "UY", null, "downloads-global.pbxvendor.example", "stun-sa.pbxvendor.example"));
            AddCountry(new Country("Venezuela", "South America", "South America", "99", "00", "58", new string[] { }, "VE", null, "downloads-global.pbxvendor.example", "stun-sa.pbxvendor.example"));
            // The seventh argument here holds seven strings, the longest array in the table. Each
            // of them would appear separately in GetAllCodes if this array is the record's
            // CountryCodes.
            AddCountry(new Country("Curacao and Caribbean Netherlands", "South America", "South America", "99", "00", "599", new string[] { "5993", "5994", "5995", "5996", "5997", "5998", "5999" }, "CW", null, "downloads-global.pbxvendor.example", "stun-sa.pbxvendor.example"));
            // Europe
            AddCountry(new Country("Albania", "Europe", "Europe", "99", "00", "355", new string[] { }, "AL", null, "downloads-global.pbxvendor.example", "stun-eu.pbxvendor.example"));
            AddCountry(new Country("Andorra", "Europe", "Europe", "99", "00", "376", new string[] { }, "AD", null, "downloads-global.pbxvendor.example", "stun-eu.pbxvendor.example"));
            AddCountry(new Country("Armenia", "Europe", "Europe", "99", "00", "374", new string[] { }, "AM", null, "downloads-global.pbxvendor.example", "stun-eu.pbxvendor.example"));
            AddCountry(new Country("Austria", "Europe", "Europe", "99", "00", "43", new string[] { }, "AT", null, "downloads-global.pbxvendor.example", "stun-eu.pbxvendor.example"));
            AddCountry(new Country("Belarus", "Europe", "Europe", "99", "810", "375", new string[] { }, "BY", null, "downloads-global.pbxvendor.example", "stun-eu.pbxvendor.example"));
            AddCountry(new Country("Belgium", "Europe", "Europe", "99", "00", "32", new string[] { }, "BE", null, "downloads-global.pbxvendor.example", "stun-eu.pbxvendor.example"));
            AddCountry(new Country("Bosnia and Herzegovina", "Europe", "Europe", "99", "00", "387", new string[] { }, "BA", null, "downloads-global.pbxvendor.example", "stun-eu.pbxvendor.example"));
            AddCountry(new Country("Bulgaria", "Europe", "Europe", "99", "00", "359", new string[] { }, "BG", null, "downloads-global.pbxvendor.example", "stun-eu.pbxvendor.example"));
            AddCountry(new Country("Croatia", "Europe", "Europe", "99", "00", "385", new string[] { }, "HR", null, "downloads-global.pbxvendor.example", "stun-eu.pbxvendor.example"));
            AddCountry(new Country("Cyprus", "Europe", "Europe", "99", "00", "357", new string[] { }, "CY", null, "downloads-global.pbxvendor.example", "stun-eu.pbxvendor.example"));
            AddCountry(new Country("Czech Republic", "Europe", "Europe", "99", "00", "420", new string[] { }, "CZ", null, "downloads-global.pbxvendor.example", "stun-eu.pbxvendor.example"));
            AddCountry(new Country("Denmark", "Europe", "Europe", "99", "00", "45", new string[] { }, "DK", null, "downloads-global.pbxvendor.example", "stun-eu.pbxvendor.example"));
            AddCountry(new Country("Estonia", "Europe", "Europe", "99", "00", "372", new string[] { }, "EE", null, "downloads-global.pbxvendor.example", "stun-eu.pbxvendor.example"));
            AddCountry(new Country("Faroe Islands", "Europe", "Europe", "99", "00", "298", new string[] { }, "FO", null, "downloads-global.pbxvendor.example", "stun-eu.pbxvendor.example"));
            AddCountry(new Country("Finland", "Europe", "Europe", "99", "00", "358", new string[] { }, "FI", null, "downloads-global.pbxvendor.example", "stun-eu.pbxvendor.example"));
            AddCountry(new Country("France", "Europe", "Europe", "99", "00", "33", new string[] { }, "FR", null, "downloads-global.pbxvendor.example", "stun-eu.pbxvendor.example"));
            AddCountry(new Country("Germany", "Europe", "Europe", "99", "00", "49", new string[] { }, "DE", null, "downloads-global.pbxvendor.example", "stun-eu.pbxvendor.example"));
            AddCountry(new Country("Gibraltar", "Europe", "Europe", "66", "00", "350", new string[] { }, "GI", null, "downloads-global.pbxvendor.example", "stun-eu.pbxvendor.example"));
            AddCountry(new Country("Greece", "Europe", "Europe", "99", "00", "30", new string[] { }, "GR", null, "downloads-global.pbxvendor.example", "stun-eu.pbxvendor.example"));
            // The sixth argument here is six digits long and begins with the same digits as the
            // United Kingdom row's "44". Jersey and the Isle of Man follow the same pattern, so
            // code that matches digit strings by prefix should expect overlapping entries.
            AddCountry(new Country("Guernsey", "Europe", "Europe", "99", "00", "441481", new string[] { }, "GG", null, "downloads-global.pbxvendor.example", "stun-eu.pbxvendor.example"));
            AddCountry(new Country("Hungary", "Europe", "Europe", "99", "00", "36", new string[] { }, "HU", null, "downloads-global.pbxvendor.example", "stun-eu.pbxvendor.example"));
            AddCountry(new Country("Iceland", "Europe", "Europe", "99", "00", "354", new string[] { }, "IS", null, "downloads-global.pbxvendor.example", "stun-eu.pbxvendor.example"));
            AddCountry(new Country("Ireland", "Europe", "Europe", "66", "00", "353", new string[] { }, "IE", null, "downloads-global.pbxvendor.example", "stun-eu.pbxvendor.example"));
            AddCountry(new Country("Isle of Man", "Europe", "Europe", "99", "00", "441624", new string[] { }, "IM", null, "downloads-global.pbxvendor.example", "stun-eu.pbxvendor.example"));
            AddCountry(new Country("Italy", "Europe", "Europe", "99", "00", "39", new string[] { }, "IT", null, "downloads-global.pbxvendor.example", "stun-eu.pbxvendor.example"));
            AddCountry(new Country("Jersey", "Europe", "Europe", "99", "00", "441534", new string[] { }, "JE", null, "downloads-global.pbxvendor.example", "stun-eu.pbxvendor.example"));
            AddCountry(new Country("Latvia", "Europe", "Europe", "99", "00", "371", new string[] { }, "LV", null, "downloads-global.pbxvendor.example", "stun-eu.pbxvendor.example"));
            AddCountry(new Country("Liechtenstein", "Europe", "Europe", "99", "00", "423", new string[] { }, "LI", null, "downloads-global.pbxvendor.example", "stun-eu.pbxvendor.example"));
            AddCountry(new Country("Lithuania", "Europe", "Europe", "99", "00", "370", new string[] { }, "LT", null, "downloads-global.pbxvendor.example", "stun-eu.pbxvendor.example"));
            AddCountry(new Country("Luxembourg", "Europe", "Europe", "99", "00", "352", new string[] { }, "LU", null, "downloads-global.pbxvendor.example", "stun-eu.pbxvendor.example"));
            AddCountry(new Country("North Macedonia", "Europe", "Europe", "99", "00", "389", new string[] { }, "MK", null, "downloads-global.pbxvendor.example", "stun-eu.pbxvendor.example"));
            AddCountry(new Country("Malta", "Europe", "Europe", "99", "00", "356", new string[] { }, "MT", null, "downloads-global.pbxvendor.example", "stun-eu.pbxvendor.example"));
            AddCountry(new Country("Moldova", "Europe", "Europe", "99", "00", "373", new string[] { }, "MD", null, "downloads-global.pbxvendor.example", "stun-eu.pbxvendor.example"));
            AddCountry(new Country("Monaco", "Europe", "Europe", "99", "00", "377", new string[] { }, "MC", null, "downloads-global.pbxvendor.example", "stun-eu.pbxvendor.example"));
            AddCountry(new Country("Montenegro", "Europe", "Europe", "99", "00", "382", new string[] { }, "ME", null, "downloads-global.pbxvendor.example", "stun-eu.pbxvendor.example"));
            AddCountry(new Country("Netherlands", "Europe", "Europe", "99", "00", "31", new string[] { }, "NL", null, "downloads-global.pbxvendor.example", "stun-eu.pbxvendor.example"));
            AddCountry(new Country("Norway", "Europe", "Europe", "99", "00", "47", new string[] { }, "NO", null, "downloads-global.pbxvendor.example", "stun-eu.pbxvendor.example"));
            AddCountry(new Country("Poland", "Europe", "Europe", "99", "00", "48", new string[] { }, "PL", null, "downloads-global.pbxvendor.example", "stun-eu.pbxvendor.example"));
            AddCountry(new Country("Portugal", "Europe", "Europe", "99", "00", "351", new string[] { }, "PT", null, "downloads-global.pbxvendor.example", "stun-eu.pbxvendor.example"));
            AddCountry(new Country("Romania", "Europe", "Europe", "99", "00", "40", new string[] { }, "RO", null, "downloads-global.pbxvendor.example", "stun-eu.pbxvendor.example"));
            AddCountry(new Country("San Marino", "Europe", "Europe", "99", "00", "378", new string[] { }, "SM", null, "downloads-global.pbxvendor.example", "stun-eu.pbxvendor.example"));
            AddCountry(new Country("Serbia", "Europe", "Europe", "99", "00", "381", new string[] { }, "RS", null, "downloads-global.pbxvendor.example", "stun-eu.pbxvendor.example"));
            AddCountry(new Country("Kosovo", "Europe", "Europe", "99", "00", "383", new string[] { }, "XK", null, "downloads-global.pbxvendor.example", "stun-eu.pbxvendor.example"));
            AddCountry(new Country("Slovakia", "Europe", "Europe", "99", "00", "421", new string[] { }, "SK", null, "downloads-global.pbxvendor.example", "stun-eu.pbxvendor.example"));
            AddCountry(new Country("Slovenia", "Europe", "Europe", "99", "00", "386", new string[] { }, "SI", null, "downloads-global.pbxvendor.example", "stun-eu.pbxvendor.example"));
            AddCountry(new Country("Spain", "Europe", "Europe", "99", "00", "34", new string[] { }, "ES", null, "downloads-global.pbxvendor.example", "stun-eu.pbxvendor.example"));
            AddCountry(new Country("Svalbard and Jan Mayen", "Europe", "Europe", "99", "00", "4779", new string[] { }, "SJ", null, "downloads-global.pbxvendor.example", "stun-eu.pbxvendor.example"));
            AddCountry(new Country("Sweden", "Europe", "Europe", "99", "00", "46", new string[] { }, "SE", null, "downloads-global.pbxvendor.example", "stun-eu.pbxvendor.example"));
            AddCountry(new Country("Switzerland", "Europe", "Europe", "99", "00", "41", new string[] { }, "CH", null, "downloads-global.pbxvendor.example", "stun-eu.pbxvendor.example"));
            AddCountry(new Country("Turkey", "Europe", "Europe", "99", "00", "90", new string[] { }, "TR", null, "downloads-global.pbxvendor.example", "stun-eu.pbxvendor.example"));
            // This row passes null as the ninth argument and "TR" as the tenth, where most rows do
            // the reverse. "TR" is also the ninth argument of the Turkey row just above. Its sixth
            // argument extends Turkey's "90".
            AddCountry(new Country("Turkish Republic of Northern Cyprus", "Europe", "Europe", "99", "00", "90392", new string[] { }, null, "TR", "downloads-global.pbxvendor.example", "stun-eu.pbxvendor.example"));
            AddCountry(new Country("Ukraine", "Europe", "Europe", "99", "00", "380", new string[] { }, "UA", null, "downloads-global.pbxvendor.example", "stun-eu.pbxvendor.example"));
            // Uses its own name, "United Kingdom", as the third argument instead of the "Europe"
            // shared by the rest of this block.
            AddCountry(new Country("United Kingdom", "Europe", "United Kingdom", "66", "00", "44", new string[] { }, "GB", null, "downloads-global.pbxvendor.example", "stun-eu.pbxvendor.example"));
            AddCountry(new Country("Vatican City State", "Europe", "Europe", "99", "00", "3906698", new string[] { }, "VA", null, "downloads-global.pbxvendor.example", "stun-eu.pbxvendor.example"));
            // Sits before the Asia heading but passes "Middle East" as its second argument and its
            // own name as its third. Grouping records by those values therefore does not follow
            // the heading comments in this method.
            AddCountry(new Country("United Arab Emirates", "Middle East", "United Arab Emirates", "66", "00", "971", new string[] { }, "AE", null, "downloads-global.pbxvendor.example", "stun-eu.pbxvendor.example"));
            // Asia and the Middle East
            AddCountry(new Country("Afghanistan", "Asia and the Middle East", "Asia", "99", "00", "93", new string[] { }, "AF", null, "downloads-global.pbxvendor.example", "stun-eu.pbxvendor.example"));
            AddCountry(new Country("Azerbaijan", "Asia and the Middle East", "Asia", "99", "00", "994", new string[] { }, "AZ", null, "downloads-global.pbxvendor.example", "stun-eu.pbxvendor.example"));
            AddCountry(new Country("Bahrain", "Asia and the Middle East", "Asia", "66", "00", "973", new string[] { }, "BH", null, "downloads-global.pbxvendor.example", "stun-eu.pbxvendor.example"));
            // The first row in this block whose last argument differs from the Europe rows. Rows
            // below switch back and forth, for example Georgia, India and Iran versus China and
            // Japan.
            AddCountry(new Country("Bangladesh", "Asia and the Middle East", "Asia", "66", "00", "880", new string[] { }, "BD", null, "downloads-global.pbxvendor.example", "stun-au.pbxvendor.example"));
            AddCountry(new Country("Bhutan", "Asia and the Middle East", "Asia", "99", "00", "975", new string[] { }, "BT", null, "downloads-global.pbxvendor.example", "stun-au.pbxvendor.example"));
            AddCountry(new Country("Brunei Darussalam", "Asia and the Middle East", "Asia", "99", "00", "673", new string[] { }, "BN", null, "downloads-global.pbxvendor.example", "stun-au.pbxvendor.example"));
            AddCountry(new Country("Cambodia", "Asia and the Middle East", "Asia", "99", "00", "855", new string[] { }, "KH", null, "downloads-global.pbxvendor.example", "stun-au.pbxvendor.example"));
            AddCountry(new Country("China", "Asia and the Middle East", "Asia", "99", "00", "86", new string[] { }, "CN", null, "downloads-global.pbxvendor.example", "stun-au.pbxvendor.example"));
            AddCountry(new Country("East Timor", "Asia and the Middle East", "Asia", "99", "00", "670", new string[] { }, "TL", null, "downloads-global.pbxvendor.example", "stun-au.pbxvendor.example"));
            AddCountry(new Country("Georgia", "Asia and the Middle East", "Asia", "99", "00", "995", new string[] { }, "GE", null, "downloads-global.pbxvendor.example", "stun-eu.pbxvendor.example"));
            AddCountry(new Country("Hong Kong", "Asia and the Middle East", "Asia", "66", "001", "852", new string[] { }, "HK", null, "downloads-global.pbxvendor.example", "stun-au.pbxvendor.example"));
            AddCountry(new Country("India", "Asia and the Middle East", "Asia", "99", "00", "91", new string[] { }, "IN", null, "downloads-global.pbxvendor.example", "stun-eu.pbxvendor.example"));
            AddCountry(new Country("Indonesia", "Asia and the Middle East", "Asia", "99", "001", "62", new string[] { }, "ID", null, "downloads-global.pbxvendor.example", "stun-au.pbxvendor.example"));
            AddCountry(new Country("Iran", "Asia and the Middle East", "Asia", "99", "00", "98", new string[] { }, "IR", null, "downloads-global.pbxvendor.example", "stun-eu.pbxvendor.example"));
            AddCountry(new Country("Iraq", "Asia and the Middle East", "Asia", "99", "00", "964", new string[] { }, "IQ", null, "downloads-global.pbxvendor.example", "stun-eu.pbxvendor.example"));
            AddCountry(new Country("Israel", "Asia and the Middle East", "Asia", "99", "00", "972", new string[] { }, "IL", null, "downloads-global.pbxvendor.example", "stun-eu.pbxvendor.example"));
            AddCountry(new Country("Japan", "Asia and the Middle East", "Asia", "99", "010", "81", new string[] { }, "JP", null, "downloads-global.pbxvendor.example", "stun-au.pbxvendor.example"));
            AddCountry(new Country("Jordan", "Asia and the Middle East", "Asia", "99", "00", "962", new string[] { }, "JO", null, "downloads-global.pbxvendor.example", "stun-eu.pbxvendor.example"));
            AddCountry(new Country("Kuwait", "Asia and the Middle East", "Asia", "99", "00", "965", new string[] { }, "KW", null, "downloads-global.pbxvendor.example", "stun-eu.pbxvendor.example"));
            AddCountry(new Country("Kyrgyz Republic", "Asia and the Middle East", "Asia", "99", "00", "996", new string[] { }, "KG", null, "downloads-global.pbxvendor.example", "stun-eu.pbxvendor.example"));
            AddCountry(new Country("Laos", "Asia and the Middle East", "Asia", "99", "00", "856", new string[] { }, "LA", null, "downloads-global.pbxvendor.example", "stun-au.pbxvendor.example"));
            AddCountry(new Country("Lebanon", "Asia and the Middle East", "Asia", "66", "00", "961", new string[] { }, "LB", null, "downloads-global.pbxvendor.example", "stun-eu.pbxvendor.example"));
            AddCountry(new Country("Macao", "Asia and the Middle East", "Asia", "66", "00", "853", new string[] { }, "MO", null, "downloads-global.pbxvendor.example", "stun-au.pbxvendor.example"));
            AddCountry(new Country("Malaysia", "Asia and the Middle East", "Asia", "66", "00", "60", new string[] { }, "MY", null, "downloads-global.pbxvendor.example", "stun-au.pbxvendor.example"));
            AddCountry(new Country("Maldives", "Asia and the Middle East", "Asia", "99", "00", "960", new string[] { }, "MV", null, "downloads-global.pbxvendor.example", "stun-eu.pbxvendor.example"));
            AddCountry(new Country("Mongolia", "Asia and the Middle East", "Asia", "99", "001", "976", new string[] { }, "MN", null, "downloads-global.pbxvendor.example", "stun-au.pbxvendor.example"));
            AddCountry(new Country("Myanmar", "Asia and the Middle East", "Asia", "99", "00", "95", new string[] { }, "MM", null, "downloads-global.pbxvendor.example", "stun-au.pbxvendor.example"));
            AddCountry(new Country("Nepal", "Asia and the Middle East", "Asia", "99", "00", "977", new string[] { }, "NP", null, "downloads-global.pbxvendor.example", "stun-eu.pbxvendor.example"));
            // The only row whose fourth and fifth arguments are the same string.
            AddCountry(new Country("North Korea", "Asia and the Middle East", "Asia", "99", "99", "850", new string[] { }, "KP", null, "downloads-global.pbxvendor.example", "stun-au.pbxvendor.example"));
            AddCountry(new Country("Oman", "Asia and the Middle East", "Asia", "66", "00", "968", new string[] { }, "OM", null, "downloads-global.pbxvendor.example", "stun-eu.pbxvendor.example"));
            AddCountry(new Country("Pakistan", "Asia and the Middle East", "Asia", "99", "00", "92", new string[] { }, "PK", null, "downloads-global.pbxvendor.example", "stun-eu.pbxvendor.example"));
            AddCountry(new Country("Palestine", "Asia and the Middle East", "Asia", "99", "00", "970", new string[] { }, "PS", null, "downloads-global.pbxvendor.example", "stun-eu.pbxvendor.example"));
            AddCountry(new Country("Philippines", "Asia and the Middle East", "Asia", "99", "00", "63", new string[] { }, "PH", null, "downloads-global.pbxvendor.example", "stun-au.pbxvendor.example"));
            AddCountry(new Country("Qatar", "Asia and the Middle East", "Asia", "66", "00", "974", new string[] { }, "QA", null, "downloads-global.pbxvendor.example", "stun-eu.pbxvendor.example"));
            // Passes its own name as the third argument rather than "Asia". Its sixth argument,
            // "7", is repeated by the Kazakhstan row below.
            AddCountry(new Country("Russia", "Asia and the Middle East", "Russia", "99", "810", "7", new string[] { }, "RU", null, "downloads-global.pbxvendor.example", "stun-eu.pbxvendor.example"));
            AddCountry(new Country("Saudi Arabia", "Asia and the Middle East", "Asia", "66", "00", "966", new string[] { }, "SA", null, "downloads-global.pbxvendor.example", "stun-eu.pbxvendor.example"));
            AddCountry(new Country("Singapore", "Asia and the Middle East", "Asia", "66", "001", "65", new string[] { }, "SG", null, "downloads-global.pbxvendor.example", "stun-au.pbxvendor.example"));
            AddCountry(new Country("South Korea", "Asia and the Middle East", "Asia", "99", "001", "82", new string[] { }, "KR", null, "downloads-global.pbxvendor.example", "stun-au.pbxvendor.example"));
            AddCountry(new Country("Sri Lanka", "Asia and the Middle East", "Asia", "99", "00", "94", new string[] { }, "LK", null, "downloads-global.pbxvendor.example", "stun-eu.pbxvendor.example"));
            AddCountry(new Country("Syria", "Asia and the Middle East", "Asia", "99", "00", "963", new string[] { }, "SY", null, "downloads-global.pbxvendor.example", "stun-eu.pbxvendor.example"));
            AddCountry(new Country("Taiwan", "Asia and the Middle East", "Asia", "99", "002", "886", new string[] { }, "TW", null, "downloads-global.pbxvendor.example", "stun-au.pbxvendor.example"));
            AddCountry(new Country("Tajikistan", "Asia and the Middle East", "Asia", "99", "810", "992", new string[] { }, "TJ", null, "downloads-global.pbxvendor.example", "stun-eu.pbxvendor.example"));
            AddCountry(new Country("Thailand", "Asia and the Middle East", "Asia", "66", "001", "66", new string[] { }, "TH", null, "downloads-global.pbxvendor.example", "stun-au.pbxvendor.example"));
            AddCountry(new Country("Turkmenistan", "Asia and the Middle East", "Asia", "99", "810", "993", new string[] { }, "TM", null, "downloads-global.pbxvendor.example", "stun-eu.pbxvendor.example"));
            AddCountry(new Country("Uzbekistan", "Asia and the Middle East", "Asia", "99", "810", "998", new string[] { }, "UZ", null, "downloads-global.pbxvendor.example", "stun-eu.pbxvendor.example"));
            // Shares the sixth argument "7" with the Russia row, so GetAllCodes yields "7" twice.
            AddCountry(new Country("Kazakhstan", "Asia and the Middle East", "Asia", "99", "810", "7", new string[] { }, "KZ", null, "downloads-global.pbxvendor.example", "stun-eu.pbxvendor.example"));
            AddCountry(new Country("Vietnam", "Asia and the Middle East", "Asia", "99", "00", "84", new string[] { }, "VN", null, "downloads-global.pbxvendor.example", "stun-au.pbxvendor.example"));
            AddCountry(new Country("Yemen", "Asia and the Middle East", "Asia", "99", "00", "967", new string[] { }, "YE", null, "downloads-global.pbxvendor.example", "stun-eu.pbxvendor.example"));
            // Africa
            AddCountry(new Country("Algeria", "Africa", "Africa", "99", "00", "213", new string[] { }, "DZ", null, "downloads-global.pbxvendor.example", "stun-af.pbxvendor.example"));
            AddCountry(new Country("Angola", "Africa", "Africa", "99", "00", "244", new string[] { }, "AO", null, "downloads-global.pbxvendor.example", "stun-af.pbxvendor.example"));
            // Like the Northern Cyprus row, this one passes null ninth and a two-letter tenth
            // argument. "SH" is also the ninth argument of the St. Helena row further down and the
            // tenth of the Tristan da Cunha row.
            AddCountry(new Country("Ascension Island", "Africa", "Africa", "99", "01", "247", new string[] { }, null, "SH", "downloads-global.pbxvendor.example", "stun-af.pbxvendor.example"));
            AddCountry(new Country("Benin", "Africa", "Africa", "99", "00", "229", new string[] { }, "BJ", null, "downloads-global.pbxvendor.example", "stun-af.pbxvendor.example"));
            AddCountry(new Country("Botswana", "Africa", "Africa", "99", "00", "267", new string[] { }, "BW", null, "downloads-global.pbxvendor.example", "stun-af.pbxvendor.example"));
            AddCountry(new Country("British Indian Ocean Territory", "Africa", "Africa", "99", "00", "246", new string[] { }, "IO", null, "downloads-global.pbxvendor.example", "stun-af.pbxvendor.example"));
            AddCountry(new Country("Burkina Faso", "Africa", "Africa", "99", "00", "226", new string[] { }, "BF", null, "downloads-global.pbxvendor.example", "stun-af.pbxvendor.example"));
            AddCountry(new Country("Burundi", "Africa", "Africa", "99", "00", "257", new string[] { }, "BI", null, "downloads-global.pbxvendor.example", "stun-af.pbxvendor.example"));
            AddCountry(new Country("Cameroon", "Africa", "Africa", "99", "00", "237", new string[] { }, "CM", null, "downloads-global.pbxvendor.example", "stun-af.pbxvendor.example"));
            AddCountry(new Country("Cape Verde", "Africa", "Africa", "99", "00", "238", new string[] { }, "CV", null, "downloads-global.pbxvendor.example", "stun-af.pbxvendor.example"));
            AddCountry(new Country("Central African Republic", "Africa", "Africa", "99", "19", "236", new string[] { }, "CF", null, "downloads-global.pbxvendor.example", "stun-af.pbxvendor.example"));
            AddCountry(new Country("Chad", "Africa", "Africa", "99", "15", "235", new string[] { }, "TD", null, "downloads-global.pbxvendor.example", "stun-af.pbxvendor.example"));
            AddCountry(new Country("Comoros", "Africa", "Africa", "99", "10", "269", new string[] { }, "KM", null, "downloads-global.pbxvendor.example", "stun-af.pbxvendor.example"));
            AddCountry(new Country("Congo", "Africa", "Africa", "99", "00", "242", new string[] { }, "CG", null, "downloads-global.pbxvendor.example", "stun-af.pbxvendor.example"));
            AddCountry(new Country("Congo (DRC)", "Africa", "Africa", "99", "00", "243", new string[] { }, "CD", null, "downloads-global.pbxvendor.example", "stun-af.pbxvendor.example"));
            AddCountry(new Country("Cote d'Ivoire", "Africa", "Africa", "99", "00", "225", new string[] { }, "CI", null, "downloads-global.pbxvendor.example", "stun-af.pbxvendor.example"));
            AddCountry(new Country("Djibouti", "Africa", "Africa", "99", "00", "253", new string[] { }, "DJ", null, "downloads-global.pbxvendor.example", "stun-af.pbxvendor.example"));
            AddCountry(new Country("Egypt", "Africa", "Africa", "99", "00", "20", new string[] { }, "EG", null, "downloads-global.pbxvendor.example", "stun-af.pbxvendor.example"));
            AddCountry(new Country("Equatorial Guinea", "Africa", "Africa", "99", "00", "240", new string[] { }, "GQ", null, "downloads-global.pbxvendor.example", "stun-af.pbxvendor.example"));
            AddCountry(new Country("Eritrea", "Africa", "Africa", "99", "00", "291", new string[] { }, "ER", null, "downloads-global.pbxvendor.example", "stun-af.pbxvendor.example"));
            AddCountry(new Country("Ethiopia", "Africa", "Africa", "99", "00", "251", new string[] { }, "ET", null, "downloads-global.pbxvendor.example", "stun-af.pbxvendor.example"));
            AddCountry(new Country("Gabon", "Africa", "Africa", "99", "00", "241", new string[] { }, "GA", null, "downloads-global.pbxvendor.example", "stun-af.pbxvendor.example"));
            AddCountry(new Country("Gambia", "Africa", "Africa", "99", "00", "220", new string[] { }, "GM", null, "downloads-global.pbxvendor.example", "stun-af.pbxvendor.example"));
            AddCountry(new Country("Ghana", "Africa", "Africa", "99", "00", "233", new string[] { }, "GH", null, "downloads-global.pbxvendor.example", "stun-af.pbxvendor.example"));
            AddCountry(new Country("Guinea", "Africa", "Africa", "99", "00", "224", new string[] { }, "GN", null, "downloads-global.pbxvendor.example", "stun-af.pbxvendor.example"));
            AddCountry(new Country("Guinea-Bissau", "Africa", "Africa", "99", "099", "245", new string[] { }, "GW", null, "downloads-global.pbxvendor.example", "stun-af.pbxvendor.example"));
            AddCountry(new Country("Kenya", "Africa", "Africa", "99", "000", "254", new string[] { }, "KE", null, "downloads-global.pbxvendor.example", "stun-af.pbxvendor.example"));
            AddCountry(new Country("Lesotho", "Africa", "Africa", "99", "00", "266", new string[] { }, "LS", null, "downloads-global.pbxvendor.example", "stun-af.pbxvendor.example"));
            AddCountry(new Country("Liberia", "Africa", "Africa", "99", "00", "231", new string[] { }, "LR", null, "downloads-global.pbxvendor.example", "stun-af.pbxvendor.example"));
            AddCountry(new Country("Libya", "Africa", "Africa", "99", "00", "218", new string[] { }, "LY", null, "downloads-global.pbxvendor.example", "stun-af.pbxvendor.example"));
            AddCountry(new Country("Madagascar", "Africa", "Africa", "99", "00", "261", new string[] { }, "MG", null, "downloads-global.pbxvendor.example", "stun-af.pbxvendor.example"));
            AddCountry(new Country("Malawi", "Africa", "Africa", "99", "101", "265", new string[] { }, "MW", null, "downloads-global.pbxvendor.example", "stun-af.pbxvendor.example"));
            AddCountry(new Country("Mali", "Africa", "Africa", "99", "00", "223", new string[] { }, "ML", null, "downloads-global.pbxvendor.example", "stun-af.pbxvendor.example"));
            AddCountry(new Country("Mauritania", "Africa", "Africa", "99", "00", "222", new string[] { }, "MR", null, "downloads-global.pbxvendor.example", "stun-af.pbxvendor.example"));
            AddCountry(new Country("Mauritius", "Africa", "Africa", "66", "00", "230", new string[] { }, "MU", null, "downloads-global.pbxvendor.example", "stun-af.pbxvendor.example"));
            // Its two-entry array starts with the same digits as its sixth argument, "262", which
            // the Reunion row below also uses.
            AddCountry(new Country("Mayotte", "Africa", "Africa", "99", "00", "262", new string[] { "262269", "269639" }, "YT", null, "downloads-global.pbxvendor.example", "stun-af.pbxvendor.example"));
            AddCountry(new Country("Morocco", "Africa", "Africa", "99", "00", "212", new string[] { }, "MA", null, "downloads-global.pbxvendor.example", "stun-af.pbxvendor.example"));
            AddCountry(new Country("Mozambique", "Africa", "Africa", "99", "00", "258", new string[] { }, "MZ", null, "downloads-global.pbxvendor.example", "stun-af.pbxvendor.example"));
            AddCountry(new Country("Namibia", "Africa", "Africa", "99", "00", "264", new string[] { }, "NA", null, "downloads-global.pbxvendor.example", "stun-af.pbxvendor.example"));
            AddCountry(new Country("Niger", "Africa", "Africa", "99", "00", "227", new string[] { }, "NE", null, "downloads-global.pbxvendor.example", "stun-af.pbxvendor.example"));
            AddCountry(new Country("Nigeria", "Africa", "Africa", "99", "009", "234", new string[] { }, "NG", null, "downloads-global.pbxvendor.example", "stun-af.pbxvendor.example"));
            // Shares "262" with the Mayotte row above, but passes an empty array, so only the
            // single string contributes to GetAllCodes.
            AddCountry(new Country("Reunion", "Africa", "Africa", "99", "00", "262", new string[] { }, "RE", null, "downloads-global.pbxvendor.example", "stun-af.pbxvendor.example"));
            AddCountry(new Country("Rwanda", "Africa", "Africa", "99", "00", "250", new string[] { }, "RW", null, "downloads-global.pbxvendor.example", "stun-af.pbxvendor.example"));
            AddCountry(new Country("St. Helena", "Africa", "Africa", "99", "00", "290", new string[] { }, "SH", null, "downloads-global.pbxvendor.example", "stun-af.pbxvendor.example"));
            AddCountry(new Country("Sao Tome and Principe", "Africa", "Africa", "99", "00", "239", new string[] { }, "ST", null, "downloads-global.pbxvendor.example", "stun-af.pbxvendor.example"));
            AddCountry(new Country("Senegal", "Africa", "Africa", "99", "00", "221", new string[] { }, "SN", null, "downloads-global.pbxvendor.example", "stun-af.pbxvendor.example"));
            AddCountry(new Country("Seychelles", "Africa", "Africa", "99", "00", "248", new string[] { }, "SC", null, "downloads-global.pbxvendor.example", "stun-af.pbxvendor.example"));
            AddCountry(new Country("Sierra Leone", "Africa", "Africa", "66", "00", "232", new string[] { }, "SL", null, "downloads-global.pbxvendor.example", "stun-af.pbxvendor.example"));
            AddCountry(new Country("Somalia", "Africa", "Africa", "99", "19", "252", new string[] { }, "SO", null, "downloads-global.pbxvendor.example", "stun-af.pbxvendor.example"));
            AddCountry(new Country("South Africa", "Africa", "Africa", "99", "00", "27", new string[] { }, "ZA", null, "downloads-global.pbxvendor.example", "stun-af.pbxvendor.example"));
            AddCountry(new Country("South Sudan", "Africa", "Africa", "66", "00", "211", new string[] { }, "SS", null, "downloads-global.pbxvendor.example", "stun-af.pbxvendor.example"));
            AddCountry(new Country("Sudan", "Africa", "Africa", "99", "00", "249", new string[] { }, "SD", null, "downloads-global.pbxvendor.example", "stun-af.pbxvendor.example"));
            AddCountry(new Country("Eswatini", "Africa", "Africa", "99", "00", "268", new string[] { }, "SZ", null, "downloads-global.pbxvendor.example", "stun-af.pbxvendor.example"));
            AddCountry(new Country("Tanzania", "Africa", "Africa", "99", "000", "255", new string[] { }, "TZ", null, "downloads-global.pbxvendor.example", "stun-af.pbxvendor.example"));
            AddCountry(new Country("Togo", "Africa", "Africa", "99", "00", "228", new string[] { }, "TG", null, "downloads-global.pbxvendor.example", "stun-af.pbxvendor.example"));
            // Null ninth and "SH" tenth argument again. Its sixth argument extends St. Helena's
            // "290" with one more digit.
            AddCountry(new Country("Tristan da Cunha", "Africa", "Africa", "99", "00", "2908", new string[] { }, null, "SH", "downloads-global.pbxvendor.example", "stun-af.pbxvendor.example"));
            AddCountry(new Country("Tunisia", "Africa", "Africa", "99", "00", "216", new string[] { }, "TN", null, "downloads-global.pbxvendor.example", "stun-af.pbxvendor.example"));
            AddCountry(new Country("Uganda", "Africa", "Africa", "66", "000", "256", new string[] { }, "UG", null, "downloads-global.pbxvendor.example", "stun-af.pbxvendor.example"));
            AddCountry(new Country("Zambia", "Africa", "Africa", "66", "00", "260", new string[] { }, "ZM", null, "downloads-global.pbxvendor.example", "stun-af.pbxvendor.example"));
            // Null ninth and "TZ" tenth argument. Its sixth argument begins with Tanzania's "255".
            AddCountry(new Country("Zanzibar", "Africa", "Africa", "99", "00", "25524", new string[] { }, null, "TZ", "downloads-global.pbxvendor.example", "stun-af.pbxvendor.example"));
            AddCountry(new Country("Zimbabwe", "Africa", "Africa", "99", "00", "263", new string[] { }, "ZW", null, "downloads-global.pbxvendor.example", "stun-af.pbxvendor.example"));
            // Australia
            AddCountry(new Country("American Samoa", "Australia", "Oceania", "99", "011", "1684", new string[] { }, "AS", null, "downloads-global.pbxvendor.example", "stun-au.pbxvendor.example"));
            AddCountry(new Country("Australia", "Australia", "Oceania", "99", "0011", "61", new string[] { }, "AU", null, "downloads-global.pbxvendor.example", "stun-au.pbxvendor.example"));
            // Shares "61" with the Australia row above. Cocos on the next line extends that string
            // to seven digits.
            AddCountry(new Country("Christmas Island", "Australia", "Oceania", "99", "00", "61", new string[] { }, "CX", null, "downloads-global.pbxvendor.example", "stun-au.pbxvendor.example"));
            AddCountry(new Country("Cocos (Keeling) Island", "Australia", "Oceania", "99", "00", "6189162", new string[] { }, "CC", null, "downloads-global.pbxvendor.example", "stun-au.pbxvendor.example"));
            AddCountry(new Country("Cook Islands", "Australia", "Oceania", "99", "00", "682", new string[] { }, "CK", null, "downloads-global.pbxvendor.example", "stun-au.pbxvendor.example"));
            AddCountry(new Country("Fiji", "Australia", "Oceania", "99", "00", "679", new string[] { }, "FJ", null, "downloads-global.pbxvendor.example", "stun-au.pbxvendor.example"));
            AddCountry(new Country("French Polynesia", "Australia", "Oceania", "99", "00", "689", new string[] { }, "PF", null, "downloads-global.pbxvendor.example", "stun-au.pbxvendor.example"));
            AddCountry(new Country("Kiribati", "Australia", "Oceania", "99", "00", "686", new string[] { }, "KI", null, "downloads-global.pbxvendor.example", "stun-au.pbxvendor.example"));
            AddCountry(new Country("Marshall Islands", "Australia", "Oceania", "99", "011", "692", new string[] { }, "MH", null, "downloads-global.pbxvendor.example", "stun-au.pbxvendor.example"));
            AddCountry(new Country("Micronesia", "Australia", "Oceania", "99", "011", "691", new string[] { }, "FM", null, "downloads-global.pbxvendor.example", "stun-au.pbxvendor.example"));
            AddCountry(new Country("Nauru", "Australia", "Oceania", "99", "00", "674", new string[] { }, "NR", null, "downloads-global.pbxvendor.example", "stun-au.pbxvendor.example"));
            AddCountry(new Country("New Caledonia", "Australia", "Oceania", "99", "00", "687", new string[] { }, "NC", null, "downloads-global.pbxvendor.example", "stun-au.pbxvendor.example"));
            AddCountry(new Country("New Zealand", "Australia", "Oceania", "99", "00", "64", new string[] { }, "NZ", null, "downloads-global.pbxvendor.example", "stun-au.pbxvendor.example"));
            AddCountry(new Country("Niue", "Australia", "Oceania", "99", "00", "683", new string[] { }, "NU", null, "downloads-global.pbxvendor.example", "stun-au.pbxvendor.example"));
            AddCountry(new Country("Norfolk Island", "Australia", "Oceania", "99", "00", "672", new string[] { }, "NF", null, "downloads-global.pbxvendor.example", "stun-au.pbxvendor.example"));
            AddCountry(new Country("Palau", "Australia", "Oceania", "99", "011", "680", new string[] { }, "PW", null, "downloads-global.pbxvendor.example", "stun-au.pbxvendor.example"));
            AddCountry(new Country("Papua New Guinea", "Australia", "Oceania", "99", "00", "675", new string[] { }, "PG", null, "downloads-global.pbxvendor.example", "stun-au.pbxvendor.example"));
            AddCountry(new Country("Pitcairn", "Australia", "Oceania", "99", "00", "872", new string[] { }, "PN", null, "downloads-global.pbxvendor.example", "stun-au.pbxvendor.example"));
            AddCountry(new Country("Samoa", "Australia", "Oceania", "99", "0", "685", new string[] { }, "WS", null, "downloads-global.pbxvendor.example", "stun-au.pbxvendor.example"));
            AddCountry(new Country("Solomon Islands", "Australia", "Oceania", "66", "00", "677", new string[] { }, "SB", null, "downloads-global.pbxvendor.example", "stun-au.pbxvendor.example"));
            AddCountry(new Country("Tokelau", "Australia", "Oceania", "99", "00", "690", new string[] { }, "TK", null, "downloads-global.pbxvendor.example", "stun-au.pbxvendor.example"));
            AddCountry(new Country("Tonga", "Australia", "Oceania", "99", "00", "676", new string[] { }, "TO", null, "downloads-global.pbxvendor.example", "stun-au.pbxvendor.example"));
            AddCountry(new Country("Tuvalu", "Australia", "Oceania", "99", "00", "688", new string[] { }, "TV", null, "downloads-global.pbxvendor.example", "stun-au.pbxvendor.example"));
            AddCountry(new Country("United States Minor Outlying Islands", "Australia", "Oceania", "99", "00", "699", new string[] { }, "UM", null, "downloads-global.pbxvendor.example", "stun-au.pbxvendor.example"));
            AddCountry(new Country("Vanuatu", "Australia", "Oceania", "99", "00", "678", new string[] { }, "VU", null, "downloads-global.pbxvendor.example", "stun-au.pbxvendor.example"));
            AddCountry(new Country("Wallis and Futuna Islands", "Australia", "Oceania", "99", "00", "681", new string[] { }, "WF", null, "downloads-global.pbxvendor.example", "stun-au.pbxvendor.example"));
            // International Networks
            AddCountry(new Country("Inmarsat SNAC Service", "International Networks", null, null, null, "870", new string[] { }, null, null, null, null));
            AddCountry(new Country("Unassigned (formerly used by Inmarsat, Atlantic East), discontinued in 2008", "International Networks", null, null, null, "871", new string[] { }, null, null, null, null));
            AddCountry(new Country("Unassigned (formerly used by Inmarsat, Indian), discontinued in 2008", "International Networks", null, null, null, "873", new string[] { }, null, null, null, null));
            AddCountry(new Country("Unassigned (formerly used by Inmarsat, Atlantic West), discontinued 2008", "International Networks", null, null, null, "874", new string[] { }, null, null, null, null));
            AddCountry(new Country("Reserved for Maritime Mobile service", "International Networks", null, null, null, "875", new string[] { }, null, null, null, null));
            // Repeats the name string of the row above and the row below. AddCountry keeps all
            // three in one list if that string becomes their Name, and GetCountry then returns
            // only the first of them.
            AddCountry(new Country("Reserved for Maritime Mobile service", "International Networks", null, null, null, "876", new string[] { }, null, null, null, null));
            AddCountry(new Country("Reserved for Maritime Mobile service", "International Networks", null, null, null, "877", new string[] { }, null, null, null, null));
            AddCountry(new Country("Universal Personal Telecommunications services", "International Networks", null, null, null, "878", new string[] { }, null, null, null, null));
            AddCountry(new Country("Reserved for national non-commercial purposes", "International Networks", null, null, null, "879", new string[] { }, null, null, null, null));
            AddCountry(new Country("Global Mobile Satellite System", "International Networks", null, null, null, "881", new string[] { }, null, null, null, null));
            AddCountry(new Country("International Networks", "International Networks", null, null, null, "882", new string[] { }, null, null, null, null));
            // Repeats the name of the row above, so both records share one dictionary entry in the
            // same way.
            AddCountry(new Country("International Networks", "International Networks", null, null, null, "883", new string[] { }, null, null, null, null));
            AddCountry(new Country("International Premium Rate Service", "International Networks", null, null, null, "979", new string[] { }, null, null, null, null));
            AddCountry(new Country("Universal International Freephone Number", "International Networks", null, null, null, "800", new string[] { }, null, null, null, null));
            AddCountry(new Country("Universal International Shared Cost Number", "International Networks", null, null, null, "808", new string[] { }, null, null, null, null));
            AddCountry(new Country("United Nations Office for the Coordination of Humanitarian Affairs", "International Networks", null, null, null, "888", new string[] { }, null, null, null, null));
            AddCountry(new Country("International Telecommunications Public Correspondence Service trial", "International Networks", null, null, null, "991", new string[] { }, null, null, null, null));
            AddCountry(new Country("Reserved for future global service", "International Networks", null, null, null, "999", new string[] { }, null, null, null, null));
        }

        /// <summary>
        /// Appends to the list for the record's Name, creating that list on first sight. Names are
        /// therefore unique keys, but records are not deduplicated: adding an equal record twice
        /// stores it twice. A null Name would make the dictionary call throw ArgumentNullException.
        /// </summary>
        private static void AddCountry(Country country)
        {
            // A single lookup both tests for the key and fetches the existing list, so the common
            // case of a new name costs one miss plus one insert.
            if (!_countries.TryGetValue(country.Name, out var c))
            {
                // The chained assignment stores the new list in the dictionary and in the local
                // variable at once, so the Add below works the same on both paths.
                _countries[country.Name] = c = new List<Country>();
            }
            // Every list created above receives an element immediately, so lists built by this
            // method are never empty.
            c.Add(country);
        }

        /// <summary>
        /// Exact, case-sensitive lookup by Name. For example, "Canada" finds its record, while
        /// "canada" returns null. When a name has several records, the one added first is returned
        /// and the rest can only be reached through AllCountries.
        /// </summary>
        public static Country GetCountry(string name)
        {
            // A null name is passed straight to the dictionary, which throws ArgumentNullException
            // rather than returning null.
            if (!_countries.TryGetValue(name, out var c))
            {
                // An unknown name is reported by returning null rather than throwing, so callers
                // must check the result.
                return null;
            }

            // FirstOrDefault also covers a list emptied through AllCountries, returning null in
            // that case instead of throwing.
            return c.FirstOrDefault();
        }

        /// <summary>
        /// Builds a new array on each call, so callers may modify the result without affecting the
        /// directory.
        /// </summary>
        public static string[] GetAllCodes()
        {
            // Every record in every list contributes: its CountryCodes array when that array has
            // elements, otherwise its single CountryCode. For example, a record with codes { "a",
            // "b" } contributes two strings, and one with an empty array contributes only
            // CountryCode. Repeats across records are kept, and the order follows dictionary
            // enumeration, which Dictionary does not guarantee. A record whose CountryCodes is
            // null would throw here when Length is read.
            return _countries
                .SelectMany(v => v.Value)
                .SelectMany(c => c.CountryCodes.Length > 0 ? c.CountryCodes : new[] { c.CountryCode })
                .ToArray();
        }

        /// <summary>
        /// Returns the live dictionary and its lists, not a copy. Anything added, removed or
        /// cleared through it changes what GetCountry, GetAllCodes and GetLicenseCountries see
        /// afterwards.
        /// </summary>
        public static IDictionary<string, List<Country>> AllCountries=>_countries;

        /// <summary>
        /// Returns a deferred LINQ query, so the filter runs each time the result is enumerated and
        /// reflects the dictionary as it is at that moment. Changing the dictionary while
        /// enumerating the result makes the enumerator throw InvalidOperationException.
        /// </summary>
        public static IEnumerable<Country> GetLicenseCountries()
        {
            // Flattens all per-name lists and keeps only records whose ErpCode is neither null nor
            // empty. Records with null ErpCode are skipped rather than causing an error.
            return _countries.Values
                .SelectMany(c => c)
                .Where(c => !string.IsNullOrEmpty(c.ErpCode));
        }
    }
}
