using RallaRia.Representation.UnitSystem;

namespace RallaRia.Representation.RepresentationSystem
{
    /// <summary>
    /// A value and the unit it is given in. A value of NaN stands for "no value".
    /// </summary>
    public class BaseNumber
    {
        public BaseNumber(double value, UnitOfMeasure unitOfMeasure)
        {
            SourceValue = value;
            SourceUnitOfMeasure = unitOfMeasure;
        }

        public double SourceValue { get; set; }

        public UnitOfMeasure SourceUnitOfMeasure { get; private set; }

        public bool IsNull
        {
            get { return double.IsNaN(SourceValue); }
        }
    }
}
