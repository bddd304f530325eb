/*
 * Checks and cleans user-supplied strings: phone numbers, DIDs and E.164 numbers through
 * precompiled regexes, emails through the EmailValidation library after a length check, and hosts
 * with an optional port. ParseDomainOrIpWithPort accepts a whole valid host first and splits on
 * the last colon only when it is not one.
 */
using System;
using System.Text.RegularExpressions;
using EmailValidation;
using System.Linq;
using System.Net;

namespace GenericUtilsNet {
    public static class GenericValidators {
        public static readonly Regex InvalidPhoneNumberChars   = new Regex(@"[^\+()\*\-\.\#\s0-9]", RegexOptions.Compiled);
        public static readonly Regex PhoneNumberRegex          = new Regex(@"^([\+()\*\-\.\#\s0-9]*)$", RegexOptions.Compiled);

        /// <summary>
        /// \p{C} covers control, format, private-use, surrogate and unassigned characters, so
        /// newlines and tabs are removed too.
        /// </summary>
        public static readonly Regex SanitizePrintable         = new Regex(@"\p{C}+", RegexOptions.Compiled);

        //DID validations
        public static readonly Regex InvalidDIDChars           = new Regex(@"[^a-zA-Z0-9+*]", RegexOptions.Compiled);
        public static readonly Regex ValidDid                  = new Regex(@"^[a-zA-Z0-9+*+#]+$", RegexOptions.Compiled);

        // E.164 number validation
        public static readonly Regex InvalidE164Chars          = new Regex(@"[^0-9+*]", RegexOptions.Compiled);
        /// <summary>
        /// A plus sign, a nonzero digit, then 1 to 14 more digits: 2 to 15 digits in total.
        /// </summary>
        public static readonly Regex E164Validatation          = new Regex(@"^\+[1-9]\d{1,14}$", RegexOptions.Compiled);

        public static bool IsValidEmail( string email, int maxLength = 254 ) {
            if (email == null) return false;

            if (email.Length > maxLength)
                return false;

            return EmailValidator.Validate(email, allowTopLevelDomains: true, allowInternational: true);
        }

        public static string SanitizePrintableCharacters(string src) {
            return SanitizePrintable.Replace(src, string.Empty);
        }

        public static bool IsValidPhone(string phoneNumber) {
            // The pattern allows zero characters, so an empty string passes.
            return PhoneNumberRegex.IsMatch(phoneNumber) && phoneNumber.Length <= 50;
        }

        /// <summary>
        /// Attempts to parse port from the given <paramref name="urlWithPort"/>
        /// </summary>
        /// <returns>
        /// Valid <see cref="string"/> url representation with port if valid or null otherwise if able to split; null if input is invalid
        /// </returns>
        public static (string Url, ushort? Port)? ParseDomainOrIpWithPort( string urlWithPort ) {
            string urlWithoutPort = urlWithPort;
            ushort? port          = null;
            // A bare IPv6 address contains colons, so the whole string is tested first; e.g. "::1"
            // passes with no port, while "host:8080" is Unknown and goes to the split.
            if( Uri.CheckHostName( urlWithPort ) == UriHostNameType.Unknown ) {
                int portSepIndex = urlWithPort.LastIndexOf( ':' );
                if( portSepIndex > -1 ) {
                    urlWithoutPort = urlWithPort.Substring( 0, portSepIndex );
                    // Rejects when the part before the last colon is not a host or the rest is not
                    // a number from 0 to 65535.
                    if( Uri.CheckHostName( urlWithoutPort ) == UriHostNameType.Unknown ||
                        !ushort.TryParse( urlWithPort.Substring( portSepIndex + 1 ), out ushort parsedPort )
                    ) {
                        return null;
                    }
                    port = parsedPort;
                } else {
                    return null;
                }
            }

            if( IPAddress.TryParse( urlWithoutPort, out var addr ) &&
                addr.AddressFamily == System.Net.Sockets.AddressFamily.InterNetworkV6
            ) {
                // IPv6 addresses come back bracketed so a port can follow without ambiguity.
                urlWithoutPort = $"[{addr.ToString()}]";
            }

            return ( urlWithoutPort, port );
        }

        public static bool IsE164(string number) {
            return E164Validatation.IsMatch(number);
        }
    }
}
