namespace RallaRia.Representation.UnitSystem
{
    /// <summary>
    /// The system of units values are shown in.
    /// </summary>
    public enum UnitSystem
    {
        Metric,
        Imperial
    }
}
