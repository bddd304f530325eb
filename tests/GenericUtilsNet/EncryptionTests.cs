/*
 * Checks that generated passwords keep within the length range and use only the characters of the
 * chosen set.
 */
using GenericUtilsNet;
using Xunit;
using PasswordGenerationOptions = GenericUtilsNet.Encryption.PasswordGenerationOptions;

namespace Tests.GenericUtilsNet
{
    public class EncryptionTests
    {
        [Theory]
        [InlineData(8, 8, PasswordGenerationOptions.Digits, "^[0-9]{8}$")]
        [InlineData(5, 12, PasswordGenerationOptions.LettersUpperCase, "^[A-Z]{5,12}$")]
        [InlineData(30, 30, PasswordGenerationOptions.DigitsLettersPunctuation, @"^[0-9a-zA-Z!#$%&()*+,\-./:;<=>?@{}]{30}$")]
        public void PasswordKeepsLengthAndCharacters(int minLen, int maxLen, PasswordGenerationOptions options, string pattern)
        {
            Assert.Matches(pattern, Encryption.GenerateRandomPassword(minLen, maxLen, options));
        }
    }
}
