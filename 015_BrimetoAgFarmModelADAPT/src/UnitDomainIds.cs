/*
 * Maps C# member names to compact unit-of-measure codes held as fixed strings, in the same
 * constant-only style as the sensor ids in this namespace. Each code writes a unit followed by its
 * exponent, with square brackets around a compound unit such as m2 or m3; for example "kg1[m2]-1"
 * reads kg to the power one times m2 to the power minus one, that is kilograms per square meter,
 * while plain units such as "m" or "kg" carry no exponent.
 */
using Brimeto.Ag.FarmModel.ADAPT;

namespace Brimeto.Ag.FarmModel.ADAPT
{
    public class UnitDomainIds
    {
        public const string Meter = "m";
        public const string Seed_SquareMeter = "seeds1[m2]-1";
        public const string Liter_SquareMeter = "l1[m2]-1";
        public const string Kilogram_SquareMeter = "kg1[m2]-1";
        public const string Unknown_SquareMeter = "seeds1[m2]-1";
        public const string Liter_CubicMeter = "l1[m3]-1";
        public const string Kilogram_CubicMeter = "kg1[m3]-1";
        public const string Second = "sec";
        public const string Kilogram = "kg";
        public const string Liter = "l";
        public const string Kilogram_Second = "kg1sec-1";
        public const string Liter_Second = "l1sec-1";
        public const string Count_Second = "count1sec-1";
        public const string Meter_Second = "m1sec-1";
        public const string Kilometers_Hour = "km1hr-1";
        public const string SquareMeter_Hour = "[m2]1hr-1";
        public const string Liter_Hour = "l1hr-1";
        public const string Celsius = "C";
        public const string Degree = "arcdeg";
        public const string Newton = "N";
        public const string Percent = "prcnt";
        public const string Pascal = "Pa";
        public const string Hectacre = "ha";
        public const string SquareMeter = "m2";
        public const string Count = "count";
        public const string Rotation_Minute = "rpm";
        public const string Hertz = "hz";

        /// <summary>
        /// These three codes reverse the order used above: "[m2]1l-1" is square meters per liter,
        /// the reciprocal of Liter_SquareMeter's "l1[m2]-1".
        /// </summary>
        public const string SquareMeter_Liter = "[m2]1l-1";
        public const string Liter_Kilogram = "l1kg-1";
        public const string Meter_Seed = "m1seeds-1";
    }
}
