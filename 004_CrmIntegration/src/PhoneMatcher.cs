/*
 * Phone number helpers that reduce text to dialable characters, decide whether two numbers match
 * by their trailing digits, check text for phone characters only, and normalize a number's
 * international prefix and length. The public TelephoneMatches tries an exact check, then a skype
 * check, then a stripped suffix check through StripNonDigits and the private overload.
 */
using System;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;

namespace CrmIntegration
{
    public static class PhoneMatcher
    {
        /// <summary>
        /// Text after a case-insensitive skype: prefix is returned as it is. Otherwise only digits,
        /// +, # and * are kept, so "+1 (234) 56-78" becomes "+12345678".
        /// </summary>
        public static string StripNonDigits(string input)
        {
            if (input.StartsWith("skype:", StringComparison.OrdinalIgnoreCase))
            {
                return input.Substring(6);
            }

            var sb = new StringBuilder();
            foreach (var c in input)
            {
                if (char.IsDigit(c) || c == '+' || c == '#' || c == '*')
                {
                    sb.Append(c);
                }
            }
            return sb.ToString();
        }

        /// <summary>
        /// Compares only the last maxCompareLength characters of telephone against the end of
        /// contactNumber, with the limit raised to at least 3. A telephone no longer than the limit
        /// must equal contactNumber exactly. With limit 4, "+12345678" gives the tail "5678", and
        /// "005678" matches.
        /// </summary>
        private static bool TelephoneMatches(string contactNumber, string telephone, int maxCompareLength)
        {
            if (maxCompareLength < 3)
                maxCompareLength = 3;

            if (string.IsNullOrEmpty(telephone) || string.IsNullOrEmpty(contactNumber))
                return false;
            if (telephone.Length <= maxCompareLength)
                return contactNumber == telephone;

            return contactNumber.EndsWith(telephone.Substring(telephone.Length - maxCompareLength));
        }

        public static bool TelephoneMatches(string contactNumber, string telephone, bool exactMatch, int maxCompareLength)
        {
            if (string.IsNullOrEmpty(telephone) || string.IsNullOrEmpty(contactNumber))
                return false;

            // Exact mode compares the raw strings before any stripping.
            if (exactMatch)
                return contactNumber == telephone;

            // A stored skype: entry matches the bare contact name, ignoring case.
            if (telephone.Equals("skype:" + contactNumber, StringComparison.OrdinalIgnoreCase))
                return true;

            return PhoneMatcher.TelephoneMatches(PhoneMatcher.StripNonDigits(contactNumber),
                                      PhoneMatcher.StripNonDigits(telephone),
                                      maxCompareLength);
        }

        /// <summary>
        /// Spaces between digit groups pass because of the Trim, but any letter fails.
        /// </summary>
        public static bool TelephoneContainsValidChars(string contactNumber)
        {
            //empty space after removing(all the symbols and chars used in a valid phone number)
            return (string.IsNullOrEmpty(Regex.Replace(contactNumber, @"[+\d#*()-]+", "", RegexOptions.Compiled).Trim()));
        }

        internal static string NormalizePhoneNumber(string input, NumberOptions options, EscapedExpressionEvaluator expressionEvaluator)
        {
            string number = input;

            // Unlike StripNonDigits, this step keeps only digits and +, so # and * are dropped.
            number = Regex.Replace(number, @"[^+\d]+", "", RegexOptions.Compiled);

            switch (options.Prefix)
            {
                case InternationalPrefix.Off:
                    // The 00 forms are rewritten only when the number is longer than 5 characters,
                    // so a short code such as 0012 stays unchanged.
                    if (number.StartsWith("+"))
                        number = number.Substring(1);
                    else if ((number.StartsWith("00")) && (number.Length > 5))
                        number = number.Substring(2);

                    // Each prefix case jumps to AsIs so that the length limit applies after the
                    // prefix rewrite.
                    goto case InternationalPrefix.AsIs;

                case InternationalPrefix.Plus:
                    if ((number.StartsWith("00")) && (number.Length > 5))
                        number = "+" + number.Substring(2);

                    goto case InternationalPrefix.AsIs;

                case InternationalPrefix.Zeros:
                    if (number.StartsWith("+"))
                        number = "00" + number.Substring(1);

                    goto case InternationalPrefix.AsIs;

                case InternationalPrefix.AsIs:
                    if (!string.IsNullOrEmpty(options.MaxLength))
                    {
                        // MaxLength is an expression and is evaluated first. A non-integer result
                        // makes int.Parse throw, and zero or less means no limit. With 4,
                        // "0012345" becomes "2345".
                        int maxLength = int.Parse(expressionEvaluator.ParseExpression(options.MaxLength, false));
                        if (maxLength > 0)
                        {
                            if (number.Length > maxLength)
                                number = number.Substring(number.Length - maxLength);
                        }
                    }
                    break;

                default:
                    throw new ArgumentException(string.Format("Unknown Prefix option: {0}", options.Prefix));
            }
            return number;
        }
    }
}
