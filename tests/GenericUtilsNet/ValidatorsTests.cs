/*
 * Checks the e-mail, phone, DID and E.164 validators against accepted and rejected samples.
 */
using GenericUtilsNet;
using Xunit;

namespace Tests.GenericUtilsNet
{
    public class ValidatorsTests
    {
        [Theory]
        [InlineData("john.smith@example.com", true)]
        [InlineData("a@b", true)]
        [InlineData("jürgen@beispiel.de", true)]
        [InlineData(null, false)]
        [InlineData("no-at-sign.example.com", false)]
        [InlineData("two@@example.com", false)]
        [InlineData("dot.@example.com", false)]
        [InlineData("x@-bad-.com", false)]
        public void Email(string email, bool valid) => Assert.Equal(valid, GenericValidators.IsValidEmail(email));

        [Theory]
        [InlineData("+1 (555) 123-4567", true)]
        [InlineData("*72#", true)]
        [InlineData("555-CALL", false)]
        [InlineData("123456789012345678901234567890123456789012345678901", false)]
        public void Phone(string number, bool valid) => Assert.Equal(valid, GenericValidators.IsValidPhone(number));

        [Theory]
        [InlineData("+441234567890", true)]
        [InlineData("*100#", true)]
        [InlineData("12 34", false)]
        [InlineData("12-34", false)]
        [InlineData("", false)]
        public void Did(string did, bool valid) => Assert.Equal(valid, GenericValidators.ValidDid.IsMatch(did));

        [Theory]
        [InlineData("+14155550123", true)]
        [InlineData("14155550123", false)]
        [InlineData("+04155550123", false)]
        [InlineData("+1234567890123456", false)]
        public void E164(string number, bool valid) => Assert.Equal(valid, GenericValidators.IsE164(number));
    }
}
