using RallaRia.Representation.UnitSystem;

namespace Brimeto.Ag.FarmModel.RallaRia
{
    /// <summary>
    /// Unit codes used as keys into the unit system's table. A lookup fails if the text is not a
    /// registered code, so each value must match exactly.
    /// </summary>
    public class JDUnits
    {
        /// <summary>
        /// Liters/Square Meters
        /// </summary>
        public const string Liters_m2 = "l1[m2]-1";

        /// <summary>
        /// Kilograms/Square Meters
        /// </summary>
        public const string Kilograms_m2 = "kg1[m2]-1";

        /// <summary>
        /// Kilograms/Bushel
        /// </summary>
        public const string Kilograms_bu = "kg1bu-1";

        /// <summary>
        /// Seeds/Square Meters
        /// </summary>
        public const string Seeds_m2 = "seeds1[m2]-1";

        /// <summary>
        /// Kilometers/Hour
        /// </summary>
        public const string Kilometers_hour = "km1hr-1";

        /// <summary>
        /// Liters/Second
        /// </summary>
        public const string Liters_second = "l1sec-1";

        /// <summary>
        /// Meters/Second
        /// </summary>
        public const string Meters_second = "m1sec-1";

        /// <summary>
        /// Kilograms
        /// </summary>
        public const string Kilograms = "kg";

        /// <summary>
        /// Gets hectares
        /// </summary>
        public const string Hectares = "ha";

        /// <summary>
        /// Gets meters
        /// </summary>
        public const string Meters = "m";

        /// <summary>
        /// Gets seconds
        /// </summary>
        public const string Seconds = "sec";

        /// <summary>
        /// Gets Celsius
        /// </summary>
        public const string Celsius = "C";

        /// <summary>
        /// Gets degrees
        /// </summary>
        public const string Degrees = "arcdeg";

        /// <summary>
        /// Gets newtons
        /// </summary>
        public const string Newtons = "N";

        /// <summary>
        /// Percent
        /// </summary>
        public const string Percent = "prcnt";



        /// <summary>
        /// Kilograms/Bale
        /// </summary>
        public const string Kilograms_bale = "kg1bale-1";

        /// <summary>
        /// Kilograms/Count
        /// </summary>
        public const string Kilograms_count = "kg1count-1";

        /// <summary>
        /// Kilograms/Cubic Meters
        /// </summary>
        public const string Kilograms_m3 = "kg1[m3]-1";

        /// <summary>
        /// Kilograms/Bag
        /// </summary>
        public const string Kilograms_bag = "kg1bag-1";

        /// <summary>
        /// Bale and Bushel are plain unit codes and have no exponent.
        /// </summary>
        public const string Bale = "bale";
        public const string Bushel = "bu";
    }
}
