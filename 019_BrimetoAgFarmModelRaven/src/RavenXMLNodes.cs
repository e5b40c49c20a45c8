/*
 * Holds the expanded XML names of elements in Raven job files. Each is a namespace URI in braces
 * followed by a local name, the string form System.Xml.Linq turns into an XName wherever a string
 * is passed in place of an XName. Lookups such as XElement.Element with these names match only
 * elements in that namespace whose local name is equal, case included. Elements in no namespace or
 * in another namespace are not found, and Element then returns null.
 */
namespace Brimeto.Ag.FarmModel.Raven
{
    /// <summary>
    /// The names are static readonly strings, not constants, so assemblies that use them read the
    /// value at run time instead of copying it in at build time. They also cannot serve as case
    /// labels in a switch or as attribute arguments.
    /// </summary>
    public static class RavenXMLNodes
    {
        /// <summary>
        /// RavenReader reads this child of the root to name the job file. Every field repeats the
        /// same namespace text, so changing it in one field alone makes that name stop matching
        /// elements the others still find.
        /// </summary>
        public static readonly string JobName = "{https://api.ravenslingshot.com/schema/fmis.xsd}JobName";
        /// <summary>
        /// RavenReader checks this element is present before reading it, then stores its text under
        /// the taskGuid property.
        /// </summary>
        public static readonly string JobUUID = "{https://api.ravenslingshot.com/schema/fmis.xsd}JobUUID";
        public static readonly string StartDate = "{https://api.ravenslingshot.com/schema/fmis.xsd}StartDate";
        public static readonly string EndDate = "{https://api.ravenslingshot.com/schema/fmis.xsd}EndDate";
        public static readonly string Operators = "{https://api.ravenslingshot.com/schema/fmis.xsd}Operators";
        /// <summary>
        /// Differs from JobUUID in both local name and casing, so the two never match the same
        /// element.
        /// </summary>
        public static readonly string Uuid = "{https://api.ravenslingshot.com/schema/fmis.xsd}Uuid";
        public static readonly string LicenseNumber = "{https://api.ravenslingshot.com/schema/fmis.xsd}LicenseNumber";
        public static readonly string Customer = "{https://api.ravenslingshot.com/schema/fmis.xsd}Customer";
        public static readonly string Farm = "{https://api.ravenslingshot.com/schema/fmis.xsd}Farm";
        public static readonly string Field = "{https://api.ravenslingshot.com/schema/fmis.xsd}Field";
        public static readonly string Area = "{https://api.ravenslingshot.com/schema/fmis.xsd}Area";
        public static readonly string Crop = "{https://api.ravenslingshot.com/schema/fmis.xsd}Crop";
        public static readonly string FieldConditions = "{https://api.ravenslingshot.com/schema/fmis.xsd}FieldConditions";
        public static readonly string SoilCondition = "{https://api.ravenslingshot.com/schema/fmis.xsd}SoilCondition";
        public static readonly string Moisture = "{https://api.ravenslingshot.com/schema/fmis.xsd}Moisture";
        public static readonly string Notes = "{https://api.ravenslingshot.com/schema/fmis.xsd}Notes";
        public static readonly string REI = "{https://api.ravenslingshot.com/schema/fmis.xsd}REI";
        /// <summary>
        /// The field name capitalizes Shots but the local name is WeatherSnapshots. Only the string
        /// value takes part in matching, so the field name need not equal the element name.
        /// </summary>
        public static readonly string WeatherSnapShots = "{https://api.ravenslingshot.com/schema/fmis.xsd}WeatherSnapshots";
        public static readonly string Temperature = "{https://api.ravenslingshot.com/schema/fmis.xsd}Temperature";
        public static readonly string Humidity = "{https://api.ravenslingshot.com/schema/fmis.xsd}Humidity";
        public static readonly string DewPoint = "{https://api.ravenslingshot.com/schema/fmis.xsd}DewPoint";
        public static readonly string BarometricPressure = "{https://api.ravenslingshot.com/schema/fmis.xsd}BarometricPressure";
        public static readonly string WindGust = "{https://api.ravenslingshot.com/schema/fmis.xsd}WindGust";
        public static readonly string WindDirection = "{https://api.ravenslingshot.com/schema/fmis.xsd}WindDirection";
        public static readonly string WindSpeed = "{https://api.ravenslingshot.com/schema/fmis.xsd}WindSpeed";
        /// <summary>
        /// Implements and Implement differ by one letter. Passing one where the other is meant
        /// finds a different element or none, and no error is raised.
        /// </summary>
        public static readonly string Implements = "{https://api.ravenslingshot.com/schema/fmis.xsd}Implements";
        public static readonly string Implement = "{https://api.ravenslingshot.com/schema/fmis.xsd}Implement";
        public static readonly string ImplementName = "{https://api.ravenslingshot.com/schema/fmis.xsd}ImplementName";
        public static readonly string TABFileName = "{https://api.ravenslingshot.com/schema/fmis.xsd}TABFileName";
        public static readonly string ImplementType = "{https://api.ravenslingshot.com/schema/fmis.xsd}ImplementType";
        public static readonly string RecordedArea = "{https://api.ravenslingshot.com/schema/fmis.xsd}RecordedArea";
        public static readonly string Segment = "{https://api.ravenslingshot.com/schema/fmis.xsd}Segment";
        public static readonly string Product = "{https://api.ravenslingshot.com/schema/fmis.xsd}Product";
        /// <summary>
        /// A bare local name. Element searches only direct children, so the element this name finds
        /// depends on which parent it is called on.
        /// </summary>
        public static readonly string Name = "{https://api.ravenslingshot.com/schema/fmis.xsd}Name";
        /// <summary>
        /// Like Implements and Implement, this pair differs only by the plural letter.
        /// </summary>
        public static readonly string Ingredients = "{https://api.ravenslingshot.com/schema/fmis.xsd}Ingredients";
        public static readonly string Ingredient = "{https://api.ravenslingshot.com/schema/fmis.xsd}Ingredient";
        public static readonly string Manufacturer = "{https://api.ravenslingshot.com/schema/fmis.xsd}Manufacturer";
        public static readonly string LotNumber = "{https://api.ravenslingshot.com/schema/fmis.xsd}LotNumber";
        public static readonly string EPANumber = "{https://api.ravenslingshot.com/schema/fmis.xsd}EPANumber";
        public static readonly string TargetPests = "{https://api.ravenslingshot.com/schema/fmis.xsd}TargetPests";
        public static readonly string MixRatio = "{https://api.ravenslingshot.com/schema/fmis.xsd}MixRatio";
        public static readonly string ID = "{https://api.ravenslingshot.com/schema/fmis.xsd}ID";
        public static readonly string IsMixed = "{https://api.ravenslingshot.com/schema/fmis.xsd}IsMixed";
        public static readonly string EquipmentSetup = "{https://api.ravenslingshot.com/schema/fmis.xsd}EquipmentSetup";
        public static readonly string EquipmentSection = "{https://api.ravenslingshot.com/schema/fmis.xsd}EquipmentSection";
        public static readonly string EquipmentData = "{https://api.ravenslingshot.com/schema/fmis.xsd}EquipmentData";
        public static readonly string ForwardOffset = "{https://api.ravenslingshot.com/schema/fmis.xsd}ForwardOffset";
        public static readonly string LeftOffset = "{https://api.ravenslingshot.com/schema/fmis.xsd}LeftOffset";
        public static readonly string Width = "{https://api.ravenslingshot.com/schema/fmis.xsd}Width";
        public static readonly string TipType = "{https://api.ravenslingshot.com/schema/fmis.xsd}TipType";
        public static readonly string TipSpacing = "{https://api.ravenslingshot.com/schema/fmis.xsd}TipSpacing";
        public static readonly string TipPressure = "{https://api.ravenslingshot.com/schema/fmis.xsd}TipPressure";
        public static readonly string TipSize = "{https://api.ravenslingshot.com/schema/fmis.xsd}TipSize";
        public static readonly string Height = "{https://api.ravenslingshot.com/schema/fmis.xsd}Height";
        public static readonly string EquipmentSubSection = "{https://api.ravenslingshot.com/schema/fmis.xsd}EquipmentSubSection";
        /// <summary>
        /// Unlike the other fields, both the field name and the local name start lowercase, so an
        /// element spelled TabFormat would not match.
        /// </summary>
        public static readonly string tabFormat = "{https://api.ravenslingshot.com/schema/fmis.xsd}tabFormat";
        public static readonly string SegmentFormat = "{https://api.ravenslingshot.com/schema/fmis.xsd}SegmentFormat";
        public static readonly string DDI = "{https://api.ravenslingshot.com/schema/fmis.xsd}DDI";
        public static readonly string Address1 = "{https://api.ravenslingshot.com/schema/fmis.xsd}Address1";
        public static readonly string FirstName = "{https://api.ravenslingshot.com/schema/fmis.xsd}FirstName";
        public static readonly string LastName = "{https://api.ravenslingshot.com/schema/fmis.xsd}LastName";
    }
}
