using System;
using System.Linq;
using System.Reflection;

namespace Brimeto.JaldaVik.CropInsurance.Service
{
    /// <summary>
    /// Copies values between the service types and the types of IFWData.cs through one of the
    /// IFw interfaces. Only simple-valued properties (primitives, strings, decimals, dates and
    /// enums) are copied; composed items and arrays are left out, as IFwData.CopyValues documents.
    /// </summary>
    public static class FwData
    {
        public static T CopyValues<T, TI>(TI source) where T : IFwData, new()
        {
            if (source == null)
            {
                return default(T);
            }
            T target = new T();
            foreach (PropertyInfo property in typeof(TI).GetProperties())
            {
                if (property.CanRead && property.CanWrite && IsSimple(property.PropertyType))
                {
                    property.SetValue(target, property.GetValue(source));
                }
            }
            return target;
        }

        public static T[] CopyValueArray<T, TI>(TI[] source) where T : IFwData, new()
        {
            return source == null ? null : source.Select(o => CopyValues<T, TI>(o)).ToArray();
        }

        private static bool IsSimple(Type type)
        {
            return type.IsPrimitive || type.IsEnum || type == typeof(string) || type == typeof(decimal)
                || type == typeof(DateTime);
        }
    }
}
