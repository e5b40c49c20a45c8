/*
 * Pairs one offset, measured from the non-steering axle, with the type of connection that the
 * offset applies to.
 */
namespace RallaRia.CommonDataFramework.Plugins.Protobuf.GS4_4600Plugin.CardModel.Models
{
    public class ConnectionDistance
    {
        public VariableNumberRepresentation NonSteeringAxleToConnectionOffset { get; set; }
        public DefinedValueRepresentation ConnectionType { get; set; }
    }
}
