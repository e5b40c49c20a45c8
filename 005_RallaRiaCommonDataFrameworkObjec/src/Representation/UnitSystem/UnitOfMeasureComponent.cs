namespace RallaRia.Representation.UnitSystem
{
    /// <summary>
    /// One factor of a composite unit: a unit raised to a power (negative in the denominator).
    /// </summary>
    public class UnitOfMeasureComponent
    {
        public UnitOfMeasureComponent(ScalarUnitOfMeasure unit, int power)
        {
            Unit = unit;
            Power = power;
        }

        public ScalarUnitOfMeasure Unit { get; private set; }

        public int Power { get; private set; }

        public bool Denominator
        {
            get { return Power < 0; }
        }
    }
}
