/*
 * Maps each WizardResponseFields value to two strings: a readable name used in help sentences and
 * the key expected under the contact object in a response. SetJsonHelpText uses both to describe
 * and highlight the field being mapped. The two switches cover the same eleven members, and each
 * throws ArgumentException for any other value, including an undefined number cast to the enum.
 */
using System;

namespace CrmIntegrationTool.Wizard
{
    static class WizardResponseFieldsMethods
    {
        /// <summary>
        /// Returns words separated by spaces, as they read in the sentence "To map contact ...
        /// specify".
        /// </summary>
        public static string GetFriendlyName(this WizardResponseFields responseField)
        {
            switch (responseField) {
                case WizardResponseFields.Id:                return "id";
                case WizardResponseFields.FirstName:         return "first name";
                case WizardResponseFields.LastName:          return "last name";
                case WizardResponseFields.Company:           return "company";
                case WizardResponseFields.Email:             return "email";
                case WizardResponseFields.BusinessPhone:     return "business phone";
                case WizardResponseFields.BusinessPhone2:    return "business phone 2";
                case WizardResponseFields.MobilePhone:       return "mobile phone";
                case WizardResponseFields.MobilePhone2:      return "mobile phone 2";
                // Kept upper-case as an abbreviation, unlike the other names.
                case WizardResponseFields.URL:               return "URL";
                case WizardResponseFields.CustomValue:       return "custom value";
                default: throw new ArgumentException("Invalid WizardResponseFields: " + responseField.ToString());
            }
        }

        /// <summary>
        /// Each code is the friendly name lower-cased with spaces removed, for example "business
        /// phone 2" gives "businessphone2"; it must match the keys shown in the sample JSON.
        /// </summary>
        public static string GetCode(this WizardResponseFields responseField)
        {
            switch (responseField) {
                case WizardResponseFields.Id:                return "id";
                case WizardResponseFields.FirstName:         return "firstname";
                case WizardResponseFields.LastName:          return "lastname";
                case WizardResponseFields.Company:           return "company";
                case WizardResponseFields.Email:             return "email";
                case WizardResponseFields.BusinessPhone:     return "businessphone";
                case WizardResponseFields.BusinessPhone2:    return "businessphone2";
                case WizardResponseFields.MobilePhone:       return "mobilephone";
                case WizardResponseFields.MobilePhone2:      return "mobilephone2";
                case WizardResponseFields.URL:               return "url";
                case WizardResponseFields.CustomValue:       return "customvalue";
                // Thrown before any text is returned, so callers never receive a partial or empty
                // code.
                default: throw new ArgumentException("Invalid WizardResponseFields: " + responseField.ToString());
            }
        }
    }
}
