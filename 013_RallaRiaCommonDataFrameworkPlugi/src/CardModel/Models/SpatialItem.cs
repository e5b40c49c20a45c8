/*
 * A unique entity with a bounding rectangle, raw geometry bytes and a signal type given as a
 * defined value.
 */
namespace RallaRia.CommonDataFramework.Plugins.Protobuf.GS4_4600Plugin.CardModel.Models
{
    public class SpatialItem : UniqueEntity
    {
        /// <summary>
        /// REQUIRED
        /// </summary>
        public  MBR Mbr { get; set; }

        public byte[] WellKnownBinary { get; set; }

        public DefinedValueRepresentation SignalType { get; set; }
    }
}
