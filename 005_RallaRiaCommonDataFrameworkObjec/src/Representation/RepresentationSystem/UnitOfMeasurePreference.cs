using RallaRia.Representation.UnitSystem;

namespace RallaRia.Representation.RepresentationSystem
{
    /// <summary>
    /// A unit a quantity may be given in.
    /// </summary>
    public class UnitOfMeasurePreference
    {
        public UnitOfMeasure UnitOfMeasure { get; set; }
    }
}
