/*
 * Uses reflection to give each writable public instance property the value of its single
 * DefaultValue attribute; all other properties keep their values.
 */
using System.Reflection;
using System;
using System.ComponentModel;

namespace Brimeto.Ag.FarmModel.Extensions
{
    public static class DefaultValueExtensions
    {
        public static void SetDefaultValues(this Object obj)
        {
            foreach (var property in obj.GetType().GetProperties(BindingFlags.Public | BindingFlags.Instance))
            {
                if (property.CanWrite)
                {
                    var attributes = property.GetCustomAttributes(typeof(DefaultValueAttribute), true);
                    if (attributes != null && attributes.Length == 1)
                    {
                        // The value is assigned as is, so its type must match the property's or
                        // SetValue throws.
                        property.SetValue(obj, (attributes[0] as DefaultValueAttribute).Value, null);
                    }
                }
            }
        }
    }
}
