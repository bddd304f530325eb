using System;
using System.Linq;

namespace GenericUtilsNet {
    public static class AttributeExtensions {
        /// <summary>
        /// Retrieves an attribute of type TAttribute from value that.
		/// NOTE: This method is very computationally expensive. Consider saving value to the static collection and refer to it afterwards
        /// </summary>
        /// <typeparam name="TAttribute">Type of the attribute to retrieve</typeparam>
        /// <param name="value">Generic enumeration value to extract attribute from</param>
        /// <returns>Attribute if attribute of given type exists. null otherwise</returns>
        public static TAttribute GetAttribute<TAttribute>(this object value)
            where TAttribute : Attribute {
            Type type = value.GetType();
            // Only enum values are looked up, and any other type yields null. A null value throws
            // at GetType.
            if(type.IsEnum) {
                // GetName returns null for a value with no named member, such as an unnamed flag
                // combination. That also yields null.
                string name = Enum.GetName(type, value);
                return name == null ? null : type.GetField(name).GetCustomAttributes(typeof(TAttribute), false).FirstOrDefault() as TAttribute;
            }

            return null;
        }
    }
}
