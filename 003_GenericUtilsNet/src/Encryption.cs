/*
 * Builds random strings from selectable character groups and encrypts passwords with AES, taking
 * the IV from a GUID string and the key from one of two static arrays. EncryptAuthPwd and
 * EncryptTunnelPwd choose the key and call EncryptString, which prepends ten characters from
 * GetRandomString and returns Base64.
 */
using System;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Text;

namespace GenericUtilsNet {
    public static class Encryption {
        /// <summary>
        /// Flags combine with bitwise OR; each set bit adds one character group to the alphabet.
        /// </summary>
        public enum PasswordGenerationOptions {
            LettersLowerCase = 0x01,
            LettersUpperCase = 0x02,
            Digits = 0x04,
            Punctuation = 0x08,
            LettersAnyCase = LettersLowerCase | LettersUpperCase,
            DigitsLettersLowerCase = Digits | LettersLowerCase,
            DigitsLettersUpperCase = Digits | LettersUpperCase,
            DigitsLettersAnyCase = Digits | LettersLowerCase | LettersUpperCase,
            DigitsLettersPunctuation = Digits | LettersLowerCase | LettersUpperCase | Punctuation
        }

        private static readonly byte[] Key1 = new byte[ 32 ];

        private static readonly byte[] Key2 = new byte[ 32 ];

        internal static string EncryptString(string str, string guid2IV, byte[] key) {
            // Guid.ToByteArray gives 16 bytes, the AES block size the IV needs; a malformed GUID
            // string makes the constructor throw.
            byte[]     iv = new Guid(guid2IV).ToByteArray();
			using Aes aesAlg    = Aes.Create();
			// With zero padding the ciphertext length is the UTF-8 length rounded up to a multiple
			// of 16.
			aesAlg.Padding      = PaddingMode.Zeros;
			aesAlg.Key          = key;
			aesAlg.IV           = iv;

			// The random prefix makes repeated encryptions of one password under one GUID differ.
			string randString   = GetRandomString(10) + str;
			byte[] encodedArray = Encoding.UTF8.GetBytes(randString);
		
			ICryptoTransform encryptor = aesAlg.CreateEncryptor();

			byte[] encryptedBytes;
			using (var ms = new MemoryStream()) {
				using (var cs = new CryptoStream(ms, encryptor, CryptoStreamMode.Write)) {
					cs.Write(encodedArray, 0, encodedArray.Length);
				}
				// Disposing the CryptoStream first flushes the final block into the MemoryStream
				// before ToArray.
				encryptedBytes = ms.ToArray();
			}
			return Convert.ToBase64String(encryptedBytes);
        }

        internal static string GetRandomString(int len) {
            return GenerateRandomPassword(len, len, PasswordGenerationOptions.DigitsLettersAnyCase);
        }

        public static string GenerateRandomPassword(int minLen, int maxLen, PasswordGenerationOptions options = PasswordGenerationOptions.DigitsLettersLowerCase ) {
            const string PUNCTUATION              = "!#$%&()*+,-./:;<=>?@{}";
            const string DIGITS                   = "0123456789";
            const string LETTERS_UPPERCASE        = "ABCDEFGHIJKLMNOPQRSTUVWXYZ";
            const string LETTERS_LOWERCASE        = "abcdefghijklmnopqrstuvwxyz";

            int generatedLen = minLen;
            if( minLen < maxLen ) {
                // The length is drawn from minLen to maxLen inclusive; e.g. 8 and 12 give Next(5),
                // adding 0 to 4.
                generatedLen += new Random().Next( maxLen - minLen + 1 );
            }

			using var rd = RandomNumberGenerator.Create();
            byte[] rnd   = new byte[ generatedLen ];

            rd.GetBytes( rnd );

            string charsAlphabet = "";
            if( (options & PasswordGenerationOptions.Digits) != 0 ) {
                charsAlphabet = DIGITS;
            }

            if( (options & PasswordGenerationOptions.LettersLowerCase) != 0 ) {
                charsAlphabet += LETTERS_LOWERCASE;
            }

            if( (options & PasswordGenerationOptions.LettersUpperCase) != 0 ) {
                charsAlphabet += LETTERS_UPPERCASE;
            }

            if( (options & PasswordGenerationOptions.Punctuation) != 0 ) {
                charsAlphabet += PUNCTUATION;
            }

            StringBuilder sb = new StringBuilder();
            for( int i = 0; i < generatedLen; ++i )
                sb.Append( charsAlphabet[ rnd[ i ] * charsAlphabet.Length / 256 ] );

            return sb.ToString();
        }

        public static string EncryptAuthPwd(string pwd, string guid) {
            return EncryptString(pwd, guid, Key1);
        }

        public static string EncryptTunnelPwd(string pwd, string guid) {
            return EncryptString(pwd, guid, Key2);
        }
    }
}
