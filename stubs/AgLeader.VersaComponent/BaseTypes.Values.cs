// Stand-in for the value types of the display maker's SDK (AgLeader.VersaComponent.BaseTypes):
// units, geodetic points, message ids, error items and attribute values.
using System;
using System.Globalization;
using System.Text.Json.Serialization;

namespace AgLeader.VersaComponent.BaseTypes
{
    /// <summary>A unit of measure; its dimension follows from its symbol.</summary>
    public class AgLVUnit
    {
        public enum UnitDimensionType
        {
            UnitDimension_None = 0,
            UnitDimension_Volume,
            UnitDimension_Mass,
            UnitDimension_Number
        }

        public enum UnitSymbolType
        {
            UNKNOWN = 0,
            ApplicationLiquidVolUSGal,
            ApplicationSolidMassLb_m,
            Count
        }

        public AgLVUnit()
        {
        }

        public AgLVUnit(UnitSymbolType unitSymbol)
        {
            UnitSymbol = unitSymbol;
        }

        public UnitSymbolType UnitSymbol { get; set; }

        [JsonIgnore]
        public UnitDimensionType UnitDimension
        {
            get
            {
                switch (UnitSymbol)
                {
                    case UnitSymbolType.ApplicationLiquidVolUSGal:
                        return UnitDimensionType.UnitDimension_Volume;
                    case UnitSymbolType.ApplicationSolidMassLb_m:
                        return UnitDimensionType.UnitDimension_Mass;
                    case UnitSymbolType.Count:
                        return UnitDimensionType.UnitDimension_Number;
                    default:
                        return UnitDimensionType.UnitDimension_None;
                }
            }
        }
    }

    /// <summary>A WGS84 position in degrees with a height in metres.</summary>
    public class AgLVGeodeticPoint
    {
        [JsonConstructor]
        public AgLVGeodeticPoint(double longitude, double latitude, double height)
        {
            Longitude = longitude;
            Latitude = latitude;
            Height = height;
        }

        public double Longitude { get; }

        public double Latitude { get; }

        public double Height { get; }

        /// <summary>A point is valid when both angles are finite and inside their ranges.</summary>
        public bool IsValid(ref AgLVErrorTypesEnum error)
        {
            bool valid = !double.IsNaN(Longitude) && !double.IsNaN(Latitude) &&
                         Math.Abs(Longitude) <= 180 && Math.Abs(Latitude) <= 90;
            error = valid ? AgLVErrorTypesEnum.kUndefined : AgLVErrorTypesEnum.kInvalidPoint;
            return valid;
        }
    }

    /// <summary>Identifies what a logged value is: its message format and data dictionary number.</summary>
    public class AgLVMessageID
    {
        public AgLVMessageIDType MessageType { get; set; }

        public ushort DDIValue { get; set; }

        public AgLVLegacyMessageValueType MessageValueType { get; set; }
    }

    /// <summary>An error reported by the reader or the setup writer.</summary>
    public class AgLVErrorItem
    {
        public AgLVErrorItem(AgLVErrorTypesEnum errorType, string errorStr)
        {
            ErrorType = errorType;
            ErrorStr = errorStr;
        }

        public AgLVErrorTypesEnum ErrorType { get; }

        public string ErrorStr { get; }
    }

    /// <summary>Value of a load attribute.</summary>
    [JsonPolymorphic(TypeDiscriminatorPropertyName = "$kind")]
    [JsonDerivedType(typeof(AgLVValueDouble), "double")]
    [JsonDerivedType(typeof(AgLVValueEnum), "enum")]
    public abstract class AgLVValue
    {
        [JsonIgnore]
        public abstract string ValueAsString { get; }
    }

    public class AgLVValueDouble : AgLVValue
    {
        public double Value { get; set; }

        public override string ValueAsString => Value.ToString(CultureInfo.InvariantCulture);
    }

    public class AgLVValueEnum : AgLVValue
    {
        public int Value { get; set; }

        public override string ValueAsString => Value.ToString(CultureInfo.InvariantCulture);
    }
}
