using GenericUtilsNet;
using Xunit;

namespace Tests.GenericUtilsNet
{
    public class ValidatorsTests
    {
        [Theory]
        [InlineData("john.smith@example.com", true)]
        [InlineData("a@b", true)]
        [InlineData("no-at-sign.example.com", false)]
        [InlineData("two@@example.com", false)]
        [InlineData("dot.@example.com", false)]
        [InlineData("x@-bad-.com", false)]
        public void Email(string email, bool valid) => Assert.Equal(valid, GenericValidators.IsValidEmail(email));
    }
}
