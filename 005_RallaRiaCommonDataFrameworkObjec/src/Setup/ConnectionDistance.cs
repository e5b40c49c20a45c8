using RallaRia.Representation.RepresentationSystem;

namespace RallaRia.CommonDataFramework.ObjectModel.Setup
{
    /// <summary>
    /// The distance from the non-steering axle to one connection.
    /// </summary>
    public class ConnectionDistance
    {
        public DefinedTypeValue ConnectionType { get; set; }

        public VariableNumber NonSteeringAxleToConnectionOffset { get; set; }
    }
}
