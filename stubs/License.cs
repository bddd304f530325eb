// Stand-in for the phone system's licence: it always refuses. No setting, start or test can make
// it grant anything.
namespace TCXLicenseWrapper
{
    public sealed class License
    {
        public bool IsCompanyDirectoryLicensed() => false;
    }
}
