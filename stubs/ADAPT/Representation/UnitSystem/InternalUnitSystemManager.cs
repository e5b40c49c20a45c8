// Stand-in for the AgGateway ADAPT framework, which is not served: written from this project's callers only.

namespace AgGateway.ADAPT.Representation.UnitSystem
{
    using System;
    using System.Collections.Generic;
    using AgGateway.ADAPT.ApplicationDataModel.Common;

    /// <summary>
    /// The units of the unit system, by code.
    /// </summary>
    public class InternalUnitSystemManager
    {
        private const double Foot = 0.3048;
        private const double Acre = 4046.8564224;
        private const double Pound = 0.45359237;
        private const double Gallon = 3.785411784;

        private readonly Dictionary<string, UnitOfMeasure> _unitOfMeasures = new Dictionary<string, UnitOfMeasure>();

        /// <summary>
        /// This stub knows only the units added in this constructor. The ADAPT unit system defines
        /// many more codes, so a code that ADAPT knows but this table lacks is not found here.
        /// ToInternalUom and UnitSystemManager.GetUnitOfMeasure then return null for it.
        /// </summary>
        private InternalUnitSystemManager()
        {
            Add(UnitOfMeasureDimensionEnum.Length, "m", 1, "mm", 0.001, "cm", 0.01, "km", 1000, "ft", Foot, "in", 0.0254, "yd", 0.9144, "mi", 1609.344);
            Add(UnitOfMeasureDimensionEnum.Area, "m2", 1, "ha", 10000, "ac", Acre, "ft2", Foot * Foot);
            Add(UnitOfMeasureDimensionEnum.Mass, "kg", 1, "g", 0.001, "t", 1000, "lb", Pound);
            Add(UnitOfMeasureDimensionEnum.Volume, "l", 1, "ml", 0.001, "m3", 1000, "gal", Gallon);
            Add(UnitOfMeasureDimensionEnum.Time, "sec", 1, "min", 60, "hr", 3600);
            Add(UnitOfMeasureDimensionEnum.Speed, "m1sec-1", 1, "km1hr-1", 1 / 3.6, "mi1hr-1", 1609.344 / 3600, "ft1sec-1", Foot);
            Add(UnitOfMeasureDimensionEnum.Angle, "arcdeg", 1, "rad", 180 / Math.PI);
            Add(UnitOfMeasureDimensionEnum.DimensionlessRatio, "prcnt", 1, "ratio", 100);
            Add(UnitOfMeasureDimensionEnum.AmountOfSubstance, "count", 1, "seeds", 1, "row", 1);
            Add(UnitOfMeasureDimensionEnum.MassPerArea, "kg1[m2]-1", 1, "kg1ha-1", 0.0001, "t1ha-1", 0.1, "lb1ac-1", Pound / Acre);
            Add(UnitOfMeasureDimensionEnum.VolumePerArea, "l1[m2]-1", 1, "l1ha-1", 0.0001, "gal1ac-1", Gallon / Acre);
            Add(UnitOfMeasureDimensionEnum.CountPerArea, "seeds1[m2]-1", 1, "seeds1ha-1", 0.0001, "seeds1ac-1", 1 / Acre, "count1[m2]-1", 1);
            Add(UnitOfMeasureDimensionEnum.MassFlowRate, "kg1sec-1", 1, "kg1hr-1", 1 / 3600.0, "t1hr-1", 1000 / 3600.0, "lb1sec-1", Pound);
            Add(UnitOfMeasureDimensionEnum.VolumeFlowRate, "l1sec-1", 1, "l1min-1", 1 / 60.0, "l1hr-1", 1 / 3600.0, "gal1min-1", Gallon / 60);
            Add(UnitOfMeasureDimensionEnum.Pressure, "Pa", 1, "kPa", 1000, "bar", 100000, "psi", 6894.757293168);
            Add(UnitOfMeasureDimensionEnum.AreaChange, "[m2]1hr-1", 1, "ha1hr-1", 10000, "ac1hr-1", Acre);
            Add(UnitOfMeasureDimensionEnum.MassDensity, "kg1[m3]-1", 1, "kg1l-1", 1000, "lb1gal-1", Pound * 1000 / Gallon);
            Add(UnitOfMeasureDimensionEnum.Frequency, "hz", 1, "count1sec-1", 1, "rpm", 1 / 60.0);
            Add(UnitOfMeasureDimensionEnum.Force, "N", 1, "kN", 1000);
            Add(UnitOfMeasureDimensionEnum.VolumePerMass, "l1kg-1", 1);
            Add(UnitOfMeasureDimensionEnum.VolumePerVolume, "l1[m3]-1", 1);
            Add(UnitOfMeasureDimensionEnum.AreaPerVolume, "[m2]1l-1", 1);
            Add(UnitOfMeasureDimensionEnum.LengthPerCount, "m1seeds-1", 1, "cm1seeds-1", 0.01, "in1seeds-1", 0.0254);
            Add(UnitOfMeasureDimensionEnum.TemperatureMeasure, "C", 1);
            _unitOfMeasures.Add("F", new UnitOfMeasure("F", UnitOfMeasureDimensionEnum.TemperatureMeasure, 5 / 9.0, -32 * 5 / 9.0));
            _unitOfMeasures.Add("K", new UnitOfMeasure("K", UnitOfMeasureDimensionEnum.TemperatureMeasure, 1, -273.15));
        }

        public static InternalUnitSystemManager Instance { get; } = new InternalUnitSystemManager();

        /// <summary>
        /// The units by code; the indexer throws for a code that is not known.
        /// </summary>
        public IReadOnlyDictionary<string, UnitOfMeasure> UnitOfMeasures
        {
            get { return _unitOfMeasures; }
        }

        /// <summary>
        /// Adds the units of one dimension, given as pairs of code and scale to the base unit.
        /// </summary>
        private void Add(UnitOfMeasureDimensionEnum dimension, params object[] codesAndScales)
        {
            for (int i = 0; i < codesAndScales.Length; i += 2)
            {
                var code = (string)codesAndScales[i];
                _unitOfMeasures.Add(code, new UnitOfMeasure(code, dimension, Convert.ToDouble(codesAndScales[i + 1])));
            }
        }
    }
}
