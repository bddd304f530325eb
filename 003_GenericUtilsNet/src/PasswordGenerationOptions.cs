/*
 * Five-member enum of password character choices; its values run implicitly from zero to four.
 */
using System.Security.Cryptography;

namespace GenericUtilsNet
{
    public enum PasswordGenerationOptions
    {
        Digits,
        DigitsLettersAnyCase,
        DigitsLettersLowerCase,
        DigitsLettersUpperCase,
        DigitsLettersPunctuation
    };
}
