/*
 * Extension helpers that read a named phone system parameter and handle an absent value by
 * throwing, by reading it as a flag, or by using a default.
 */
using System;
using TCX.Configuration;

namespace OptionalServicesLib
{
    public static class PhoneSystemExtensions
    {
        public static string GetParameterByNameThrowIfNotSet(this IPhoneSystem root, string name)
        {
            string parameterValue = root.GetParameterValue(name);

            if (string.IsNullOrEmpty(parameterValue))
            {
                throw new Exception($"Parameter '{name}' not set");
            }
            return parameterValue;
        }

        public static bool GetParameterByNameBoolean(this IPhoneSystem root, string name)
        {
            // Only the exact string "1" is true; anything else, null included, is false.
            return root.GetParameterValue(name) == "1";
        }

        public static string GetParameterByNameDefault(this IPhoneSystem root, string name, string defaultValue = "")
        {
            // Only null uses the default; an empty value is returned as is, unlike the throwing
            // variant.
            return root.GetParameterValue(name) ?? defaultValue;
        }
    }
}
