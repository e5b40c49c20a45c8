using System.Collections.Generic;
using System.ComponentModel;
using System.Reflection;
using System;

namespace Brimeto.Ag.FarmModel.Extensions
{
    /// <summary>
    /// Provides a collection of extension methods which help to work with DescriptionAttribute.
    /// Allow to get attribute's value or can create a dictionary with description-value pairs.
    /// </summary>
    public static class DescriptionExtensions
    {
        /// <summary>
        /// Gets the description attribute value.
        /// </summary>
        /// <param name="provider">The provider.</param>
        /// <returns>Value which reside in description attribute.</returns>
        public static String GetDescription(this ICustomAttributeProvider provider)
        {
            // Inherited attributes are ignored; returns null when no description is present.
            Object[] attributes = provider.GetCustomAttributes(typeof(DescriptionAttribute), false);
            return (attributes == null || attributes.Length == 0) ? null : ((DescriptionAttribute)attributes[0]).Description;
        }

        /// <summary>
        /// Keys are boxed enum values; fields without a description map to null.
        /// </summary>
        public static IDictionary<Object, String> GetEnumValuesWithDescriptions(this Type enumType)
        {
            if (enumType == null)
            {
                throw new ArgumentNullException("enumType");
            }

            if (!enumType.IsEnum)
            {
                throw new ArgumentException("Parameter is not an enum", "enumType");
            }

            var dict = new Dictionary<Object, String>();
            FieldInfo[] fi = enumType.GetFields(BindingFlags.Public | BindingFlags.Static);

            foreach (FieldInfo info in fi)
            {
                String desc = info.GetDescription();
                Object value = info.GetValue(null);
                // Aliased enum members share a boxed value, so Add throws on the duplicate.
                dict.Add(value, desc);
            }

            return dict;
        }
    }
}
