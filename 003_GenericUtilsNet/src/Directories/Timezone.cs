/*
 * Defines a timezone record that is read-only outside its class, plus a static lookup keyed by a
 * string index. The lookup's table is built once, when the static constructor calls AddTimezones,
 * before any member is read.
 */
using System.Collections.Generic;

namespace GenericUtilsNet.Directories
{
    public class Timezone
    {
        public string Id { get; private set; }
        public string Name { get; private set; }
        public string Offset { get; private set; }
        public string LinuxTimezone { get; private set; }
        public string WindowsTimezone { get; private set; }

        public Timezone(string id, string name, string offset, string linuxTimezone, string windowsTimezone)
        {
            Id = id;
            Name = name;
            Offset = offset;
            LinuxTimezone = linuxTimezone;
            WindowsTimezone = windowsTimezone;
        }
    }

    public static partial class Timezones
    {
        private static Dictionary<string, Timezone> _timezones;

        /// <summary>
        /// Runs once, before the first use of GetTimezone or AllTimezones, so the table is
        /// populated whenever it is read.
        /// </summary>
        static Timezones()
        {
            // This empty dictionary is replaced by the one AddTimezones assigns right after.
            _timezones = new Dictionary<string,Timezone>();

            // https://en.wikipedia.org/wiki/Standard_time_zones_of_Canada
            // http://unicode.org/repos/cldr/trunk/common/supplemental/windowsZones.xml
            // https://en.wikipedia.org/wiki/List_of_tz_database_time_zones
            // https://timezonedb.com/time-zones
            // https://www.nexmo.com/blog/2017/07/04/local-dates-and-times-in-php-and-mysql/ -> https://stackoverflow.com/questions/13866536/microsoft-time-zone-index-values
            AddTimezones();
        }

        public static Timezone GetTimezone(string id)
        {
            Timezone timezone;
            // An unknown id leaves timezone null, so callers get null rather than an exception; a
            // null id makes the dictionary throw.
            _timezones.TryGetValue(id, out timezone);
            return timezone;
        }

        /// <summary>
        /// Returns the same dictionary instance that GetTimezone reads, not a copy.
        /// </summary>
        public static IDictionary<string, Timezone> AllTimezones => _timezones;
    }
}
