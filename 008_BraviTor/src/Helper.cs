/*
 * Holds static helpers shared across the driver. Two factory objects are created once through
 * ProgIDs. Reflection helpers read attributes and interfaces, and the XML readers turn a missing
 * attribute into 0 or an empty string. The loader extensions look a keyed object up in the summary
 * and add it only when absent, so repeated calls with one key reuse one object. If either factory
 * cannot be created, type initialization fails on the first use of any Helper member.
 */
namespace BraviTor
{
    using MapShots.COM.FODM;
    using MapShots.COM.UOM;
    using System;
    using System.Globalization;
    using System.Linq;
    using System.Reflection;
    using System.Runtime.InteropServices;
    using System.Xml;
    using System.Xml.Linq;

    internal static class Helper
    {
        public static readonly DateTime UTCEpoch = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);
        /// <summary>
        /// Both factories are built when Helper is first touched, so every Helper call needs them
        /// to resolve.
        /// </summary>
        public static readonly ImpsUOMFactory UOM = CreateProgID<ImpsUOMFactory>("mpsUOMEngine.mpsUOMFactory");
        public static readonly IfoFactory Factory = CreateProgID<IfoFactory>("FODM.foFactory");

        /// <summary>
        /// Serves as the FindInterfaces filter in HasInterface, keeping only interfaces equal to
        /// the Type passed as the criterion.
        /// </summary>
        public static TypeFilter IsEqualTo = (Type type, object param) => type == (Type)param;

        public static string GetCurrentVersion()
        {           
            return Assembly.GetExecutingAssembly().GetName().Version.ToString();
        }

        /// <summary>
        /// Returns only the first matching attribute, or null when there is none.
        /// </summary>
        public static T GetCustomAttribute<T>(this Type type, bool inherit) where T : Attribute
        {
            var attributes = type.GetCustomAttributes(typeof(T), inherit);
            if (attributes.Length < 1)
                return null;

            return (T)attributes[0];
        }

        /// <summary>
        /// A type without ProgIdAttribute gives an empty string rather than null.
        /// </summary>
        public static string GetProgID(this Type type)
        {
            var progAttr = type.GetCustomAttribute<ProgIdAttribute>(false);
            if (progAttr == null)
                return "";

            return progAttr.Value;
        }

        public static T CreateProgID<T>(string progID)
        {
            var type = Type.GetTypeFromProgID(progID);
            // Without COM the class is the loaded one whose [ProgId] matches.
            if (type == null)
                type = AppDomain.CurrentDomain.GetAssemblies().Where(a => !a.IsDynamic).SelectMany(a => a.GetExportedTypes())
                    .FirstOrDefault(t => t.GetProgID() == progID);
            // The type found is created through its parameterless constructor and cast to T, which
            // throws InvalidCastException if it does not implement T.
            if (type == null)
                throw new ApplicationException("type not found");

            return (T)Activator.CreateInstance(type);
        }

        public static bool HasInterface<T>(this Type type)
        {
            // FindInterfaces includes interfaces inherited from base types, so a subclass of a
            // driver also passes.
            var result = type.FindInterfaces(IsEqualTo, typeof(T));
            return result.Length > 0;
        }

        /// <summary>
        /// Treats the timestamp as local time and subtracts that moment's UTC offset, so 1970-01-01
        /// 01:00 at offset +1 h gives 0 seconds.
        /// </summary>
        public static double GetUTC(DateTime timestamp)
        {
            var seconds = timestamp.Subtract(UTCEpoch);
            return seconds.TotalSeconds - TimeZone.CurrentTimeZone.GetUtcOffset(timestamp).TotalSeconds;
        }

        // XML
        public static XDocument LoadXml(string filename)
        {
            // DOCTYPE declarations are skipped and no resolver fetches external content;
            // whitespace-only text nodes are dropped.
            var settings = new XmlReaderSettings { DtdProcessing = DtdProcessing.Ignore, XmlResolver = null, IgnoreWhitespace = true };
            using (var reader = XmlReader.Create(filename, settings))
                return XDocument.Load(reader);
        }

        public static string GetAttribute(this XElement element, string attribute)
        {
            var attr = element.Attribute(attribute);
            if (attr != null)
                return attr.Value;
            return "";
        }

        public static int GetIntAttribute(this XElement element, string attribute)
        {
            var value = element.GetAttribute(attribute);
            // Only an empty value counts as missing; text such as "1.5" or an out-of-range number
            // makes Parse throw.
            if (!String.IsNullOrEmpty(value))
                return Int32.Parse(value, CultureInfo.InvariantCulture);
            return 0;
        }

        public static long GetLongAttribute(this XElement element, string attribute)
        {
            var value = element.GetAttribute(attribute);
            if (!String.IsNullOrEmpty(value))
                return Int64.Parse(value, CultureInfo.InvariantCulture);
            return 0;
        }

        public static double GetDoubleAttribute(this XElement element, string attribute)
        {
            var value = element.GetAttribute(attribute);
            if (!String.IsNullOrEmpty(value))
                return Double.Parse(value, CultureInfo.InvariantCulture);
            return 0;
        }

        public static int GetDDIAttribute(this XElement element, string attribute)
        {
            var value = element.GetAttribute(attribute);
            // DDIs are parsed as hexadecimal without a 0x prefix, so "1A" gives 26.
            if (!String.IsNullOrEmpty(value))
                return Int32.Parse(value, NumberStyles.HexNumber);
            return 0;
        }

        // FODM

        public static IfoProperty Assign(this IfoProperties properties, string key, string value)
        {
            // Updates the property in place when the indexer finds it; otherwise a property is
            // created whose key and name are both the key.
            var property = properties[key];
            if (property != null)
                property.Value = value;
            else
                property = properties.Create(key, key, value);
            return property;
        }

        public static IfoDomain GetDomain(this IfoSummaryLoader3 loader, string key, string name, FODM_DomainTypes type, string parentKey = "")
        {
            // The name, type and parentKey take effect only when the domain is created; a later
            // call with the same key returns the existing domain unchanged.
            var domain = loader.Summary.Domains[key];
            if (domain == null)
                domain = loader.AddDomainEx(key, name, type, parentKey, "", "");
            return domain;
        }

        public static IfoCrop GetCrop(this IfoSummaryLoader3 loader, string crop)
        {
            // The prefixes keep crop and commodity keys apart, so "Oats" becomes "CROP:Oats" here
            // and "COM:Oats" in GetCommodity.
            var cropKey = "CROP:" + crop;
            var croptype = loader.Summary.Crops[cropKey];
            if (croptype == null)
                croptype = loader.AddCrop(cropKey, crop, "");
            return croptype;
        }

        public static IfoProduct GetCommodity(this IfoSummaryLoader3 loader, string crop)
        {
            var comKey = "COM:" + crop;
            var commodity = loader.Summary.Products[comKey];
            // Only new commodities get the unit built from MPS_UOM_SACK; existing ones keep
            // theirs.
            if (commodity == null)
                commodity = loader.AddProduct(comKey, crop, "", (ImpsUOM)UOM.GetCommodityUOM(MPS_UOM_Units.MPS_UOM_SACK, MPS_UOM_Units.MPS_UOM_SACK, 0, 0, true, false));
            return commodity;
        }

        public static IfoSensor AddSensorWithNULL(this IfoSummaryLoader3 loader, IfoComponent parent, string partID, ImpsUOMValue uom, IfoContainer container, double nullValue = -1.0)
        {
            // The sensor is registered under "/" plus partID; the cast to IfoSensor3 throws if the
            // sensor lacks that interface, and both the NULL state and the default value use
            // nullValue.
            var sensor = loader.AddSensor(parent, "/" + partID, "", "", partID, uom, false, true, null, container);
            ((IfoSensor3)sensor).SensorStates.Create("NULL", "", 1, nullValue);
            sensor.DefaultValue.LoadValue(nullValue, uom.Numerator, uom.Denominator);
            return sensor;
        }

        public static void LoadValue(this IfoSensorUse sensor, BaleRecord record, int DDI, double factor = 1.0)
        {
            // A null record leaves the sensor untouched, while a missing DDI writes the unscaled
            // default -1.
            if (record != null)
                sensor.Value.Value = record.GetVariableValue<double>(DDI, factor);
        }
    }
}
