namespace Brimeto.Ag.FarmModel.TaskData
{
    using System;
    using System.Globalization;
    using System.IO;
    using System.Linq;
    using System.Xml.Linq;

    /// <summary>
    /// Extensions for XML elements
    /// </summary>
    internal static class IsoXmlExtensions
    {
        /// <summary>
        /// Gets the name of the element.
        /// </summary>
        /// <param name="type">The type.</param>
        /// <returns>The name of the element.</returns>
        internal static string GetElementName(Type type)
        {
            // Inherited attributes are included, so a subclass without its own name uses its base
            // class's element name.
            object[] customAttributes = type.GetCustomAttributes(typeof(IsoXmlElementNameAttribute), true);
            var att = customAttributes.FirstOrDefault() as IsoXmlElementNameAttribute;
            if (att == null)
            {
                // Types without the name attribute give null rather than an exception.
                return null;
            }

            return att.Name;
        }

        /// <summary>
        /// Gets the XML element name of an isoXmlElement.
        /// </summary>
        /// <param name="isoXmlElement">The instance.</param>
        /// <returns>The element name.</returns>
        internal static string GetElementName(this IsoXmlElement isoXmlElement)
        {
            Type thisType = isoXmlElement.GetType();
            // GetType never returns null on an instance, so this branch does not run in practice;
            // a null instance throws before reaching it.
            if (thisType == null)
            {
                return null;
            }

            object[] customAttributes = thisType.GetCustomAttributes(typeof(IsoXmlElementNameAttribute), true);
            var att = customAttributes.FirstOrDefault() as IsoXmlElementNameAttribute;
            if (att == null)
            {
                return null;
            }

            return att.Name;
        }

        /// <summary>
        /// Uris to local path.
        /// </summary>
        /// <param name="obj">The object.</param>
        /// <returns>The document file path fo the object.</returns>
        internal static string DocumentPath(this XObject obj)
        {
            // BaseUri is only set when the document was loaded with base URI information; an empty
            // BaseUri makes the Uri constructor throw.
            var uri = new Uri(obj.BaseUri);
            return Path.GetDirectoryName(uri.LocalPath);
        }

        /// <summary>
        /// Uris to local path. File name.
        /// </summary>
        /// <param name="obj">The object.</param>
        /// <returns> The document file name.</returns>
        internal static string DocumentFilename(this XObject obj)
        {
            var uri = new Uri(obj.BaseUri);
            return Path.GetFileName(uri.LocalPath);
        }

        /// <summary>
        /// Determines whether [the specified element] [has element].
        /// </summary>
        /// <param name="element">The element.</param>
        /// <param name="name">The name.</param>
        /// <returns>
        ///   <c>true</c> if [it DOES have an element]; otherwise, <c>false</c>.
        /// </returns>
        internal static bool HasElement(this XElement element, string name)
        {
            // Matches only direct children whose name is exactly this one.
            return element.Element(name) != null;
        }

        /// <summary>
        /// Returns a string representation of the attribute. 
        /// </summary>
        /// <param name="element">The element.</param>
        /// <param name="name">The name.</param>
        /// <returns>A string representation of the attribute.</returns>
        internal static string StringAttribute(this XElement element, string name)
        {
            // The explicit string conversion returns null when the attribute is missing, so none
            // of the parsers below throw on a missing attribute.
            return (string)element.Attribute(name);
        }

        /// <summary>
        /// Returns a byte representation of the attribute. 
        /// Returns 0 on empty attribute.
        /// </summary>
        /// <param name="element">The element.</param>
        /// <param name="name">The name.</param>
        /// <returns>A byte representation of the attribute.</returns>
        internal static byte ByteAttribute(this XElement element, string name)
        {
            byte value = 0;
            // TryParse sets value to 0 when it fails, so a missing, empty, non-numeric or
            // out-of-range attribute such as "300" reads as 0.
            byte.TryParse(element.StringAttribute(name), NumberStyles.Any, CultureInfo.InvariantCulture, out value);
            return value;
        }

        /// <summary>
        /// Returns a byte? representation of the attribute. 
        /// Returns null instead of 0 on empty attribute.
        /// </summary>
        /// <param name="element">The element.</param>
        /// <param name="name">The name.</param>
        /// <returns>A byte representation of the attribute, or null if there is no value. </returns>
        internal static byte? NullableByteAttribute(this XElement element, string name)
        {
            byte value = 0;
            // Unlike ByteAttribute, a failed parse gives null, so a missing attribute can be told
            // apart from an explicit "0".
            if (byte.TryParse(element.StringAttribute(name), NumberStyles.Any, CultureInfo.InvariantCulture, out value))
            {
                return value;
            }

            return null;
        }

        /// <summary>
        /// Returns a short representation of the attribute. 
        /// Returns 0 on empty attribute.
        /// </summary>
        /// <param name="element">The element.</param>
        /// <param name="name">The name.</param>
        /// <returns>A short representation of the attribute.</returns>
        internal static short ShortAttribute(this XElement element, string name)
        {
            short value = 0;
            // NumberStyles.Any accepts a sign, surrounding spaces, thousands separators and a
            // decimal point, but a fractional value such as "1.5" still fails and reads as 0.
            short.TryParse(element.StringAttribute(name), NumberStyles.Any, CultureInfo.InvariantCulture, out value);
            return value;
        }

        /// <summary>
        /// Returns a ushort representation of the attribute. 
        /// Returns 0 on empty attribute.
        /// </summary>
        /// <param name="element">The element.</param>
        /// <param name="name">The name.</param>
        /// <returns>A ushort representation of the attribute.</returns>
        internal static ushort UShortAttribute(this XElement element, string name)
        {
            ushort value = 0;
            // Negative text such as "-1" does not fit a ushort and reads as 0.
            ushort.TryParse(element.StringAttribute(name), NumberStyles.Any, CultureInfo.InvariantCulture, out value);
            return value;
        }

        /// <summary>
        /// Returns a ushort representation of the attribute. 
        /// Returns null instead of 0 on empty attribute.
        /// </summary>
        /// <param name="element">The element.</param>
        /// <param name="name">The name.</param>
        /// <returns>A ushort representation of the attribute or null if it is null.</returns>
        internal static ushort? NullableUShortAttribute(this XElement element, string name)
        {
            ushort value = 0;
            // Values outside 0 to 65535 give null, the same as a missing attribute.
            if (ushort.TryParse(element.StringAttribute(name), NumberStyles.Any, CultureInfo.InvariantCulture, out value))
            {
                return value;
            }

            return null;
        }

        /// <summary>
        /// Returns a integer representation of the attribute. 
        /// Returns 0 on empty attribute.
        /// </summary>
        /// <param name="element">The element.</param>
        /// <param name="name">The name.</param>
        /// <returns>A integer representation of the attribute.</returns>
        internal static int IntegerAttribute(this XElement element, string name)
        {
            int value = 0;
            // Overflowing text beyond int range reads as 0, not as a clamped value.
            int.TryParse(element.StringAttribute(name), NumberStyles.Any, CultureInfo.InvariantCulture, out value);
            return value;
        }

        /// <summary>
        /// Returns a long representation of the attribute. 
        /// Returns 0 on empty attribute.
        /// </summary>
        /// <param name="element">The element.</param>
        /// <param name="name">The name.</param>
        /// <returns>A long representation of the attribute.</returns>
        internal static long LongAttribute(this XElement element, string name)
        {
            long value = 0;
            // Parsing uses the invariant culture, so "1,000" is read as 1000 whatever the
            // machine's locale is.
            long.TryParse(element.StringAttribute(name), NumberStyles.Any, CultureInfo.InvariantCulture, out value);
            return value;
        }

        /// <summary>
        /// Returns a long representation of the attribute, or null of there is no value. 
        /// </summary>
        /// <param name="element">The element.</param>
        /// <param name="name">The name.</param>
        /// <returns>A long representation of the attribute, or null of there is no value.</returns>
        internal static long? NullableLongAttribute(this XElement element, string name)
        {
            long value = 0;
            // Null means the attribute was missing or not a valid long.
            if (long.TryParse(element.StringAttribute(name), NumberStyles.Any, CultureInfo.InvariantCulture, out value))
            {
                return value;
            }

            return null;
        }

        /// <summary>
        /// Returns a ulong representation of the attribute. 
        /// Returns 0 on empty attribute.
        /// </summary>
        /// <param name="element">The element.</param>
        /// <param name="name">The name.</param>
        /// <returns>A ulong representation of the attribute.</returns>
        internal static ulong ULongAttribute(this XElement element, string name)
        {
            ulong value = 0UL;
            // Negative text reads as 0 because it cannot be parsed as a ulong.
            ulong.TryParse(element.StringAttribute(name), NumberStyles.Any, CultureInfo.InvariantCulture, out value);
            return value;
        }

        /// <summary>
        /// Returns a ulong representation of the attribute. 
        /// Returns null instead of 0 on empty attribute.
        /// </summary>
        /// <param name="element">The element.</param>
        /// <param name="name">The name.</param>
        /// <returns>Returns the ulong?.</returns>
        internal static ulong? NullableULongAttribute(this XElement element, string name)
        {
            ulong value = 0UL;
            // Null means missing or unparsable; callers use this to tell "not given" apart from
            // zero.
            if (ulong.TryParse(element.StringAttribute(name), NumberStyles.Any, CultureInfo.InvariantCulture, out value))
            {
                return value;
            }

            return null;
        }

        /// <summary>
        /// Returns a uint representation of the attribute. 
        /// Returns null instead of 0 on empty attribute.
        /// </summary>
        /// <param name="element">The instance.</param>
        /// <param name="name">The name.</param>
        /// <returns>Returns the uint? representation of the attribute or null if there is no value.</returns>
        internal static uint? NullableUIntAttribute(this XElement element, string name)
        {
            uint value = 0U;
            // Null means missing or unparsable, including negative text.
            if (uint.TryParse(element.StringAttribute(name), NumberStyles.Any, CultureInfo.InvariantCulture, out value))
            {
                return value;
            }

            return null;
        }

        /// <summary>
        /// Returns a double representation of the attribute. 
        /// Returns 0 on empty attribute.
        /// </summary>
        /// <param name="element">The element.</param>
        /// <param name="name">The name.</param>
        /// <returns>A double representation of the attribute.</returns>
        internal static double DoubleAttribute(this XElement element, string name)
        {
            double value = 0;
            // Invariant culture means the decimal separator is always '.', so "1,5" is read with
            // ',' as a thousands separator and gives 15.
            double.TryParse(element.StringAttribute(name), NumberStyles.Any, CultureInfo.InvariantCulture, out value);
            return value;
        }

        /// <summary>
        /// Returns a double representation of the attribute. 
        /// Returns null instead of 0 on empty attribute.
        /// </summary>
        /// <param name="element">The instance.</param>
        /// <param name="name">The name.</param>
        /// <returns>Returns the double?.</returns>
        internal static double? NullableDoubleAttribute(this XElement element, string name)
        {
            double value = 0;
            // Null is returned instead of 0 so an absent value stays distinct from 0.0.
            if (double.TryParse(element.StringAttribute(name), NumberStyles.Any, CultureInfo.InvariantCulture, out value))
            {
                return value;
            }

            return null;
        }

        /// <summary>
        /// Returns a DDI representation of the attribute. 
        /// Returns 0 on empty attribute.
        /// </summary>
        /// <param name="element">The instance.</param>
        /// <param name="name">The name.</param>
        /// <returns>a DDI representation of the attribute.</returns>
        internal static ushort DDIAttribute(this XElement element, string name)
        {
            ushort value = 0;
            // DDI values are parsed as hexadecimal with no "0x" prefix allowed, so "0001" gives 1
            // and "00FF" gives 255.
            ushort.TryParse(
                element.StringAttribute(name), NumberStyles.HexNumber, CultureInfo.InvariantCulture, out value);
            return value;
        }

        /// <summary>
        /// Returns a DDI representation of the attribute. 
        /// Returns null instead of 0 on empty attribute.
        /// </summary>
        /// <param name="element">The instance.</param>
        /// <param name="name">The name.</param>
        /// <returns>the Nullable DDI representation of the attribute, or null if there is no value.</returns>
        internal static ushort? NullableDDIAttribute(this XElement element, string name)
        {
            ushort value = 0;
            // Hex text longer than four digits overflows and gives null, as does a missing
            // attribute.
            if (ushort.TryParse(
                element.StringAttribute(name), NumberStyles.HexNumber, CultureInfo.InvariantCulture, out value))
            {
                return value;
            }

            return null;
        }

        /// <summary>
        /// Returns a DateTime representation of the attribute. 
        /// Returns the default on empty attribute.
        /// </summary>
        /// <param name="element">The instance.</param>
        /// <param name="name">The name.</param>
        /// <param name="def">The default DateTime.</param>
        /// <returns>Returns the DateTime.</returns>
        internal static DateTime DateTimeAttribute(this XElement element, string name, DateTime def)
        {
            DateTime value = DateTime.MinValue;
            // The invariant culture is used and no time zone adjustment is asked for, so text
            // without an offset keeps DateTimeKind.Unspecified.
            if (!DateTime.TryParse(element.StringAttribute(name), CultureInfo.InvariantCulture, DateTimeStyles.None, out value))
            {
                // Any missing or unparsable text falls back to the caller's default, which lets
                // callers pick MinValue or MaxValue as markers.
                value = def;
            }

            return value;
        }

        /// <summary>
        /// Gets the XML Attribute.
        /// </summary>
        /// <typeparam name="TAttribute">The type of attribute.</typeparam>
        /// <param name="isoXmlElement">The isoXmlElement.</param>
        /// <returns>The XML attribute of the indicated type.</returns>
        internal static TAttribute GetAttribute<TAttribute>(this IsoXmlElement isoXmlElement) where TAttribute : Attribute
        {
            // Inherited attributes are included; only the first match is returned when several are
            // present.
            object[] customAttributes
                = isoXmlElement.GetType().GetCustomAttributes(typeof(TAttribute), true);
            return customAttributes.FirstOrDefault() as TAttribute;
        }
    }
}
