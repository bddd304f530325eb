/*
 * Holds one country's directory data: name, continent, dial codes, voicemail number, download and
 * STUN addresses, ERP codes and meeting zone. All of it is set once through the constructor and is
 * read-only outside the class.
 */
namespace GenericUtilsNet.Directories
{
    public class Country
    {
        public string Name { get; private set; }
        public string Continent { get; private set; }
        public string VoicemailNo { get; private set; }
        public string ExitCode { get; private set; }
        public string CountryCode { get; private set; }
        public string[] CountryCodes { get; private set; }
        public string DownloadUrl { get; private set; }
        public string StunServer { get; private set; }
        public string ErpCode { get; private set; }
        public string ParentErpCode { get; private set; }
        public string WebMeetingZone { get; private set; }
        /// <summary>
        /// The arguments are not in property order: wmZone, the third, goes to WebMeetingZone, and
        /// erpCode and parentErpCode come before download and stun.
        /// </summary>
        public Country (string name, string continent, string wmZone, string voicemailNo, string exitCode, string countryCode, string[] countryCodes, string erpCode, string parentErpCode, string download, string stun)
        {
            Name = name;
            Continent = continent;
            WebMeetingZone = wmZone;
            VoicemailNo = voicemailNo;
            ExitCode = exitCode;
            CountryCode = countryCode;
            CountryCodes = countryCodes;
            DownloadUrl = download;
            StunServer = stun;
            ErpCode = erpCode;
            ParentErpCode = parentErpCode;
        }
    }
}
