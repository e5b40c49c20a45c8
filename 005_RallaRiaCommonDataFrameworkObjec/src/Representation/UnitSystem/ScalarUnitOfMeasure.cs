/*
 * Defines a unit on one unit type whose base value is value × Scale + Offset, with FromBase
 * undoing it, and ConvertTo chains the two.
 */
namespace RallaRia.Representation.UnitSystem
{
    /// <summary>
    /// A unit of one dimension: base value = value × Scale + Offset (the offset only matters for
    /// temperatures).
    /// </summary>
    public class ScalarUnitOfMeasure : UnitOfMeasure
    {
        public ScalarUnitOfMeasure(string domainId, UnitType unitType, double scale, double offset = 0)
        {
            DomainID = domainId;
            UnitType = unitType;
            Scale = scale;
            Offset = offset;
        }

        public UnitType UnitType { get; private set; }

        public double Scale { get; private set; }

        public double Offset { get; private set; }

        public override string Dimension
        {
            // The trailing "1" makes this text match what a composite with one power-1 factor of
            // this type produces.
            get { return UnitType.DomainID + "1"; }
        }

        public override double ToBase(double value)
        {
            return value * Scale + Offset;
        }

        public override double FromBase(double value)
        {
            // Scale must not be zero. For F, 212 × 5/9 + (273.15 − 32 × 5/9) = 373.15, and this
            // line turns 373.15 back into 212.
            return (value - Offset) / Scale;
        }
    }
}
