using RallaRia.Representation.RepresentationSystem;

namespace RallaRia.CommonDataFramework.ObjectModel.Setup
{
    /// <summary>
    /// A width given as a distance.
    /// </summary>
    public class DistanceChoice
    {
        public VariableNumber Width { get; set; }
    }
}
