/*
 * Checks the parameter readers on IPhoneSystem for set, empty and unset values.
 */
using System;
using OptionalServicesLib;
using TCX.Configuration;
using Xunit;

namespace Tests.OptionalServicesLib
{
    public class PhoneSystemExtensionsTests
    {
        private static IPhoneSystem WithParameter(string value)
        {
            // With a null value, the parameter is never set at all.
            var phoneSystem = new PhoneSystem();
            if (value != null)
                phoneSystem.SetParameter("NAME", value);
            return phoneSystem;
        }

        [Fact]
        public void ThrowIfNotSetReturnsASetValue() => Assert.Equal("5", WithParameter("5").GetParameterByNameThrowIfNotSet("NAME"));

        /// <summary>
        /// Assert.Throws needs the thrown type to be exactly Exception, so both an unset and an
        /// empty value must throw that base type.
        /// </summary>
        [Theory]
        [InlineData(null)]
        [InlineData("")]
        public void ThrowIfNotSetThrowsOnUnsetOrEmpty(string value) =>
            Assert.Throws<Exception>(() => WithParameter(value).GetParameterByNameThrowIfNotSet("NAME"));

        /// <summary>
        /// Only "1" counts as true: "true" and an unset parameter both give false.
        /// </summary>
        [Theory]
        [InlineData("1", true)]
        [InlineData("true", false)]
        [InlineData(null, false)]
        public void BooleanIsTrueOnlyForOne(string value, bool expected) =>
            Assert.Equal(expected, WithParameter(value).GetParameterByNameBoolean("NAME"));

        /// <summary>
        /// The default replaces only an unset parameter, and an empty string comes back as it is.
        /// </summary>
        [Theory]
        [InlineData(null, "fallback")]
        [InlineData("", "")]
        public void DefaultReplacesOnlyAnUnsetValue(string value, string expected) =>
            Assert.Equal(expected, WithParameter(value).GetParameterByNameDefault("NAME", "fallback"));
    }
}
