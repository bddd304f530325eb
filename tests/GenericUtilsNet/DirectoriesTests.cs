/*
 * Checks lookups in the static country and timezone directories: a name must match exactly, ids
 * are strings, and an unknown key gives null.
 */
using System;
using GenericUtilsNet.Directories;
using Xunit;

namespace Tests.GenericUtilsNet
{
    public class DirectoriesTests
    {
        [Theory]
        [InlineData("Germany", "49")]
        [InlineData("Reserved for Maritime Mobile service", "875")]
        [InlineData("germany", null)]
        public void CountryByName(string name, string code) => Assert.Equal(code, Countries.GetCountry(name)?.CountryCode);

        [Fact]
        public void AllCodesTakeTheCodeListOverTheCountryCode()
        {
            // 1876 appears but 599 does not, and 7 appears twice, so an entry with a code list
            // gives that list instead of its own country code.
            var codes = Countries.GetAllCodes();
            Assert.Contains("1876", codes);
            Assert.DoesNotContain("599", codes);
            Assert.Equal(2, System.Array.FindAll(codes, c => c == "7").Length);
        }

        [Theory]
        [InlineData("96", "Asia/Calcutta")]
        [InlineData("999", null)]
        public void TimezoneById(string id, string linux) => Assert.Equal(linux, Timezones.GetTimezone(id)?.LinuxTimezone);

        [Fact]
        public void DateLineWestLinuxIdHasTheEntryOffset()
        {
            var timezone = Timezones.GetTimezone("121");
            // The entry's Offset text, parsed as a TimeSpan, must equal the base offset of the
            // system zone named by its Linux id.
            Assert.Equal(TimeSpan.Parse(timezone.Offset), TimeZoneInfo.FindSystemTimeZoneById(timezone.LinuxTimezone).BaseUtcOffset);
        }
    }
}
