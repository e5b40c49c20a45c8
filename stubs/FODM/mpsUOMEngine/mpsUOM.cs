// Stand-in for the host's unit-of-measure COM library (mpsUOMEngine), which can't be had: a unit.
using System.Collections.Generic;
using MapShots.COM.UOM;

namespace mpsUOMEngine
{
    /// <summary>
    /// A unit given as numerator over denominator.
    /// </summary>
    public class mpsUOM : ImpsUOM
    {
        /// <summary>
        /// The size of each unit in the base unit of its dimension: time in seconds, length in metres, area in
        /// square metres, mass in kilograms, volume in cubic metres, mass flow in kilograms per second. A unit
        /// named after its quantity alone is that base; counts, sacks and moisture percent are their own base.
        /// </summary>
        private static readonly Dictionary<MPS_UOM_Units, double> Sizes = new Dictionary<MPS_UOM_Units, double>
        {
            { MPS_UOM_Units.MPS_UOM_Units_None, 1.0 },
            { MPS_UOM_Units.MPS_UOM_Units_TImeHour, 3600.0 },
            { MPS_UOM_Units.MPS_UOM_Units_DistanceMeter, 1.0 },
            { MPS_UOM_Units.MPS_UOM_Units_Thickness, 1.0 },
            { MPS_UOM_Units.MPS_UOM_Units_AreaHectare, 10000.0 },
            { MPS_UOM_Units.MPS_UOM_Units_Mass, 1.0 },
            { MPS_UOM_Units.MPS_UOM_Units_Volume, 1.0 },
            { MPS_UOM_Units.MPS_UOM_Units_MassFlow, 1.0 },
            { MPS_UOM_Units.MPS_UOM_Units_GrainMoistureDryBasisPercent, 1.0 },
            { MPS_UOM_Units.MPS_UOM_SACK, 1.0 },
        };

        public mpsUOM(MPS_UOM_Units numerator, MPS_UOM_Units denominator)
        {
            Numerator = numerator;
            Denominator = denominator;
        }

        public MPS_UOM_Units Numerator { get; private set; }
        public MPS_UOM_Units Denominator { get; private set; }

        /// <summary>
        /// Converts a value given in the base units of the dimensions to the units numerator over denominator.
        /// </summary>
        internal static double FromBase(double value, MPS_UOM_Units numerator, MPS_UOM_Units denominator)
        {
            return value * Sizes[denominator] / Sizes[numerator];
        }

        public override string ToString()
        {
            return Denominator == MPS_UOM_Units.MPS_UOM_Units_None ? Numerator.ToString() : Numerator + "/" + Denominator;
        }
    }
}
