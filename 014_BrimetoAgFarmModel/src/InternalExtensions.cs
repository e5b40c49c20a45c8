using System;
using System.Linq;

namespace Brimeto.Ag.FarmModel
{

    /// <summary>
    /// This class contains internal-only extension method helpers
    /// </summary>
    internal static class InternalExtensions
    {
        /// <summary>
        /// Returns the custom attribute of a specified type from a enum's field.
        /// </summary>
        internal static TAttribute GetAttribute<TAttribute>(this Enum value)
            where TAttribute : Attribute
        {
            // Throws if the value has no named enum member, such as combined flags.
            var type = value.GetType();
            var name = Enum.GetName(type, value);
            // More than one attribute of the requested type on a field throws.
            return type.GetField(name)
                .GetCustomAttributes(false)
                .OfType<TAttribute>()
                .SingleOrDefault();
        }
    }
}
