// Stand-in for the outside EmailValidation package, which no registry here serves: the one call
// that GenericUtilsNet makes, checking the form of an address (local part, '@', domain).
using System.Globalization;
using System.Linq;

namespace EmailValidation
{
    public static class EmailValidator
    {
        private const string AtomChars = "!#$%&'*+-/=?^_`{|}~";

        public static bool Validate(string email, bool allowTopLevelDomains = false, bool allowInternational = false)
        {
            // A null address gives false in this stub, unlike the EmailValidation package, which
            // throws ArgumentNullException.
            if (string.IsNullOrEmpty(email))
                return false;
            var at = email.LastIndexOf('@');
            if (at <= 0 || at == email.Length - 1)
                return false;
            var local = email.Substring(0, at);
            var domain = email.Substring(at + 1);
            return IsLocalPart(local, allowInternational) && IsDomain(domain, allowTopLevelDomains, allowInternational);
        }

        private static bool IsLocalPart(string local, bool allowInternational)
        {
            if (local.Length > 64)
                return false;
            if (local.Length >= 2 && local[0] == '"' && local[local.Length - 1] == '"')
                return local.Substring(1, local.Length - 2).All(c => c != '"' && c != '\\' && (c >= ' ' || allowInternational && c > 127));
            return local.Split('.').All(atom => atom.Length > 0 && atom.All(c => IsAtomChar(c, allowInternational)));
        }

        private static bool IsAtomChar(char c, bool allowInternational)
        {
            return c < 128 ? char.IsLetterOrDigit(c) || AtomChars.IndexOf(c) >= 0 : allowInternational;
        }

        private static bool IsDomain(string domain, bool allowTopLevelDomains, bool allowInternational)
        {
            if (domain.StartsWith("[") && domain.EndsWith("]"))
                return System.Net.IPAddress.TryParse(domain.Substring(1, domain.Length - 2).Replace("IPv6:", ""), out _);
            if (allowInternational && domain.Any(c => c > 127))
            {
                try { domain = new IdnMapping().GetAscii(domain); }
                catch (System.ArgumentException) { return false; }
            }
            if (domain.Length > 255)
                return false;
            var labels = domain.Split('.');
            if (labels.Length < 2 && !allowTopLevelDomains)
                return false;
            return labels.All(label => label.Length > 0 && label.Length <= 63 && label[0] != '-' && label[label.Length - 1] != '-'
                && label.All(c => c < 128 && (char.IsLetterOrDigit(c) || c == '-')));
        }
    }
}
