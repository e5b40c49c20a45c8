using RallaRia.Representation.RepresentationSystem;

namespace RallaRia.CommonDataFramework.ObjectModel.Setup
{
    /// <summary>
    /// A width given as a number of rows.
    /// </summary>
    public class RowDistance : DistanceChoice
    {
        public VariableNumber NumberOfRows { get; set; }
    }
}
