/*
 * Converts a value held in one fixed base unit per dimension into a metric or imperial display
 * value, together with the matching unit label. The shared InMetricMode flag picks the branch for
 * every call, and each DimensionType selects a factor or formula. Dimensions with no imperial form
 * pass the value through and only set a label. The two-argument ConvertToMode overload wraps the
 * out-parameter one and drops the label.
 */
namespace Brimeto.Ag.FarmModel.AgLeader
{
    internal static class UnitsConverter
    {
        /// <summary>
        /// The trailing comment on each member names the base unit the incoming value is taken to
        /// be in.
        /// </summary>
        public enum DimensionType
        {
            Length,                 // VL_METERS
            Area,                   // VL_METERSQ
            Volume,                 // VL_METERCUBIC
            VolumeLiquid,           // VL_METERCUBIC_L
            Velocity,               // VL_METERS_PER_SECOND
            Temperature,            // VL_KELVIN
            Mass,                   // VL_KILOGRAMS
            Density,                // VL_KILOGRAMS_PER_METERCUBIC
            Pressure,               // VL_PASCAL
            MassPerArea,            // VL_KILOGRAMS_PER_METERSQ
            VolumePerArea,          // VL_METERCUBIC_PER_METERSQ
            VolumeLiquidPerArea,    // VL_METERCUBIC_L_PER_METERSQ
            SeedCount,              // VL_COUNT
            SeedCountPerTime,       // VL_COUNT_PER_SECOND
            SeedCountPerArea,       // VL_COUNT_PER_METERSQ
            MassPerTime,            // VL_KILOGRAMS_PER_SECOND
            VolumePerTime,          // VL_METERCUBIC_PER_SECOND
            VolumeLiquidPerTime,    // VL_METERCUBIC_L_PER_SECOND
            Percentage,             // VL_DIMENSIONLESS_PERCENT_1_0
            AngularVelocity,        // VL_RPM
            Dimensionless,          // VL_DIMENSIONLESS_1_1
            PlaneAngle,             // VL_RADIANS
            Force,                  // VL_NEWTON
            ForcePerTime,           // VL_NEWTON_PER_SECOND
        };

        /// <summary>
        /// This is a process-wide setting that is read on every call rather than captured, so
        /// changing it alters all later conversions; it starts in metric mode.
        /// </summary>
        public static bool InMetricMode { get; set; } = true;

        /// <summary>
        /// Both results come back through out parameters, so one call gives the display value and
        /// its label. Because retVal starts as the input, cases that only set a label need not
        /// assign it.
        /// </summary>
        public static void ConvertToMode(DimensionType dimType, double mksValue, out double retVal, out string retUnits)
        {
            // initialize return values
            retVal = mksValue;
            // With these defaults, a value cast from outside the enum comes back unchanged with an
            // empty label; every declared member has its own case.
            retUnits = "";

            switch (dimType)
            {
                // In imperial mode 100 m × 3.28084 gives 328.084 ft, while metric mode returns the
                // value as it is.
                case DimensionType.Length:
                    // meters to metric/attic
                    if (InMetricMode)
                    {
                        // unit labels
                        retUnits = "m";
                    }
                    else
                    {
                        // feet
                        retVal = mksValue * 3.28084;

                        // unit labels
                        retUnits = "ft";
                    }
                    break;

                // Both modes change the value here: 25,000 m² becomes 2.5 ha in metric mode, and
                // 4046.87 m² becomes exactly 1 ac in imperial mode.
                case DimensionType.Area:
                    // square meters to hectares/acres
                    if (InMetricMode)
                    {
                        // hectares
                        retVal = mksValue / 10000.0;

                        // unit labels
                        retUnits = "ha";
                    }
                    else
                    {
                        // acres
                        retVal = mksValue / 4046.87;

                        // unit labels
                        retUnits = "ac";
                    }
                    break;

                // Metric mode scales by 0.001, so 2500 becomes 2.5 labelled m³, while imperial
                // mode multiplies by 0.0283776 and labels the result bu.
                case DimensionType.Volume:
                    // cubic meters to metric/attic
                    if (InMetricMode)
                    {
                        retVal = mksValue * 0.001;

                        // unit labels
                        retUnits = "m³";
                    }
                    else
                    {
                        // bushels
                        retVal = mksValue * 0.0283776;

                        // unit labels
                        retUnits = "bu";
                    }
                    break;

                // Metric mode keeps the value and labels it L; in imperial mode 100 × 0.264172
                // gives 26.4172 gal.
                case DimensionType.VolumeLiquid:
                    // liters
                    if (InMetricMode)
                    {
                        // unit labels
                        retUnits = "L";
                    }
                    else
                    {
                        // gallons
                        retVal = mksValue * 0.264172;

                        // unit labels
                        retUnits = "gal";
                    }
                    break;

                // This uses the same 3.28084 factor as Length, so 2 m/s becomes 6.56168 ft/s.
                case DimensionType.Velocity:
                    // meters per second to metric/attic
                    if (InMetricMode)
                    {
                        // unit labels
                        retUnits = "m/s";
                    }
                    else
                    {
                        // feet per second
                        retVal = mksValue * 3.28084;

                        // unit labels
                        retUnits = "ft/s";
                    }
                    break;

                // Metric mode returns the input unchanged with a °C label, and only the imperial
                // branch applies a formula, value × 9 / 5 + 32.
                case DimensionType.Temperature:
                    // Kelvin to metric/attic
                    if (InMetricMode)
                    {
                        // unit labels
                        retUnits = "°C";
                    }
                    else
                    {
                        // Fahrenheit
                        retVal = mksValue * 9.0 / 5.0 + 32;

                        // unit labels
                        retUnits = "°F";
                    }
                    break;

                // In imperial mode 10 kg × 2.20462 gives 22.0462 lb; MassPerTime below uses the
                // same factor.
                case DimensionType.Mass:
                    // kilograms to metric/attic
                    if (InMetricMode)
                    {
                        // unit labels
                        retUnits = "kg";
                    }
                    else
                    {
                        // pounds
                        retVal = mksValue * 2.20462;

                        // unit labels
                        retUnits = "lb";
                    }
                    break;

                // In imperial mode 1000 × 0.0776889 gives 77.6889 lb/bu.
                case DimensionType.Density:
                    // kilograms per cubic meter to metric/attic
                    if (InMetricMode)
                    {
                        // unit labels
                        retUnits = "kg/m³";
                    }
                    else
                    {
                        // pounds per bushel
                        retVal = mksValue * 0.0776889;

                        // unit labels
                        retUnits = "lb/bu";
                    }
                    break;

                // This case divides instead of multiplying: 68947.6 Pa / 6894.76 gives 10 psi.
                case DimensionType.Pressure:
                    // pascal to metric/attic
                    if (InMetricMode)
                    {
                        // unit labels
                        retUnits = "Pa";
                    }
                    else
                    {
                        // pounds per square inch
                        retVal = mksValue / 6894.76;

                        // unit labels
                        retUnits = "psi";
                    }
                    break;

                // Metric mode keeps the value and labels it kg/ha, while imperial mode multiplies
                // by 0.892183, so 1000 becomes 892.183 lb/ac.
                case DimensionType.MassPerArea:
                    // kilograms per square meter to metric/attic
                    if (InMetricMode)
                    {
                        // unit labels
                        retUnits = "kg/ha";
                    }
                    else
                    {
                        // pounds per acre
                        retVal = mksValue * 0.892183;

                        // unit labels
                        retUnits = "lb/ac";
                    }
                    break;

                // Metric mode leaves the value unchanged under an L/ha label, the same label
                // VolumeLiquidPerArea uses; imperial mode multiplies by 0.0114841 for bu/ac.
                case DimensionType.VolumePerArea:
                    // cubic meters per square meter to metric/attic
                    if (InMetricMode)
                    {
                        // unit labels
                        retUnits = "L/ha";
                    }
                    else
                    {
                        // bushels per acre
                        retVal = mksValue * 0.0114841;

                        // unit labels
                        retUnits = "bu/ac";
                    }
                    break;

                // In imperial mode 10 × 0.106907 gives 1.06907 gal/ac.
                case DimensionType.VolumeLiquidPerArea:
                    // liters per square meter to metric/attic
                    if (InMetricMode)
                    {
                        // unit labels
                        retUnits = "L/ha";
                    }
                    else
                    {
                        // gallons per acre
                        retVal = mksValue * 0.106907;

                        // unit labels
                        retUnits = "gal/ac";
                    }
                    break;

                // InMetricMode is not consulted here, so the value and the sds label are the same
                // in both modes; SeedCountPerTime works the same way.
                case DimensionType.SeedCount:
                    // count, do not change
                    retUnits = "sds";  // seeds
                    break;

                case DimensionType.SeedCountPerTime:
                    // count per second, do not change
                    retUnits = "sds/s";  // seeds per second
                    break;

                // Only imperial mode scales the value, so 10 × 0.404687 gives 4.04687 sds/ac,
                // while metric mode keeps the value under sds/ha.
                case DimensionType.SeedCountPerArea:
                    // count per square meter to metric/attic
                    if (InMetricMode)
                    {
                        // seeds per hectare
                        retUnits = "sds/ha";
                    }
                    else
                    {
                        // seeds per acre
                        retVal = mksValue * 0.404687;

                        // unit labels
                        retUnits = "sds/ac";
                    }
                    break;

                // This uses the same 2.20462 factor as Mass, so 5 kg/s becomes 11.0231 lb/s.
                case DimensionType.MassPerTime:
                    // kilograms per second to metric/attic
                    if (InMetricMode)
                    {
                        // unit labels
                        retUnits = "kg/s";
                    }
                    else
                    {
                        // pounds per second
                        retVal = mksValue * 2.20462;

                        // unit labels
                        retUnits = "lb/s";
                    }
                    break;

                // VolumePerTime and VolumeLiquidPerTime are handled the same way: L/s in metric
                // mode, and value × 0.264172 labelled gal/s in imperial mode.
                case DimensionType.VolumePerTime:
                    // cubic meters per second to metric/attic
                    if (InMetricMode)
                    {
                        // unit labels
                        retUnits = "L/s";
                    }
                    else
                    {
                        // gal/sec
                        retVal = mksValue * 0.264172;

                        // unit labels
                        retUnits = "gal/s";
                    }
                    break;

                case DimensionType.VolumeLiquidPerTime:
                    // cubic meters per second to metric/attic
                    if (InMetricMode)
                    {
                        // unit labels
                        retUnits = "L/s";
                    }
                    else
                    {
                        // gal/sec
                        retVal = mksValue * 0.264172;

                        // unit labels
                        retUnits = "gal/s";
                    }
                    break;

                // From here through PlaneAngle the value is never changed, the label is the same
                // in both modes and InMetricMode is not consulted.
                case DimensionType.Percentage:
                    retUnits = "%";
                    break;

                case DimensionType.AngularVelocity:
                    retUnits = "rpm";
                    break;

                case DimensionType.Dimensionless:
                    retUnits = "1";
                    break;

                case DimensionType.PlaneAngle:
                    retUnits = "°";
                    break;

                // In imperial mode 100 N × 0.224809 gives 22.4809 lbf; ForcePerTime uses the same
                // factor with a per-second label.
                case DimensionType.Force:
                    // Newton
                    if (InMetricMode)
                    {
                        // unit labels
                        retUnits = "N";
                    }
                    else
                    {
                        // pounds-force
                        retVal = mksValue * 0.224809;

                        // unit labels
                        retUnits = "lbf";
                    }
                    break;

                case DimensionType.ForcePerTime:
                    // Newton per second
                    if (InMetricMode)
                    {
                        // unit labels
                        retUnits = "N/s";
                    }
                    else
                    {
                        // pounds-force per second
                        retVal = mksValue * 0.224809;

                        // unit labels
                        retUnits = "lbf/s";
                    }
                    break;
            }
        }

        /// <summary>
        /// This overload serves callers that need only the number: it throws away the label from
        /// the main overload, and the result still follows the current InMetricMode.
        /// </summary>
        public static double ConvertToMode(DimensionType dimType, double mksValue)
        {
            double retVal;
            string retUnits;

            ConvertToMode(dimType, mksValue, out retVal, out retUnits);

            return retVal;
        }
    }
}
