using Newtonsoft.Json;
using RallaRia.Representation.UnitSystem;

namespace RallaRia.Representation.RepresentationSystem
{
    /// <summary>
    /// A measured value: its representation, the unit it was given in (source) and the unit it
    /// is to be read in (target, the source unit until SetTarget is called).
    /// </summary>
    public class VariableNumber
    {
        public VariableNumber(VariableRepresentation representation, UnitOfMeasure unitOfMeasure, double value)
            : this(representation, new BaseNumber(value, unitOfMeasure))
        {
        }

        public VariableNumber(VariableRepresentation representation, BaseNumber value)
        {
            Representation = representation;
            Value = value;
            TargetUnitOfMeasure = value.SourceUnitOfMeasure;
        }

        /// <summary>
        /// Looks the representation up by its domain tag.
        /// </summary>
        public VariableNumber(int representationDomainTag, BaseNumber value)
            : this(RepresentationManager.Instance.Representations[representationDomainTag] as VariableRepresentation, value)
        {
        }

        /// <summary>
        /// Looks the representation and unit up by domain id and code.
        /// </summary>
        [JsonConstructor]
        public VariableNumber(string representation, string unitOfMeasure, double value)
            : this(RepresentationManager.Instance.Representations[representation] as VariableRepresentation, UnitSystemManager.Instance.UnitOfMeasures[unitOfMeasure], value)
        {
        }

        /// <summary>
        /// A value of 0 in the given representation and unit.
        /// </summary>
        public VariableNumber(string representation, string unitOfMeasure)
            : this(representation, unitOfMeasure, 0)
        {
        }

        public VariableRepresentation Representation { get; private set; }

        /// <summary>
        /// The value in its source unit.
        /// </summary>
        public BaseNumber Value { get; private set; }

        public UnitOfMeasure SourceUnitOfMeasure
        {
            get { return Value.SourceUnitOfMeasure; }
        }

        public double SourceValue
        {
            get { return Value.SourceValue; }
            set { Value.SourceValue = value; }
        }

        public bool IsNull
        {
            get { return Value.IsNull; }
        }

        public UnitOfMeasure TargetUnitOfMeasure { get; private set; }

        /// <summary>
        /// The value converted into the target unit.
        /// </summary>
        public double TargetValue
        {
            get { return SourceUnitOfMeasure == null ? SourceValue : SourceUnitOfMeasure.ConvertTo(TargetUnitOfMeasure, SourceValue); }
        }

        public void SetTarget(UnitOfMeasure unitOfMeasure)
        {
            TargetUnitOfMeasure = unitOfMeasure;
        }

        /// <summary>
        /// Gives a new number in this number's units holding the sum; the other number is
        /// converted first.
        /// </summary>
        public VariableNumber Add(VariableNumber other)
        {
            var otherValue = other.SourceUnitOfMeasure == null ? other.SourceValue : other.SourceUnitOfMeasure.ConvertTo(SourceUnitOfMeasure, other.SourceValue);
            var sum = new VariableNumber(Representation, SourceUnitOfMeasure, SourceValue + otherValue);
            sum.SetTarget(TargetUnitOfMeasure);
            return sum;
        }
    }
}
