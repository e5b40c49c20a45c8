/*
 * Describes a crop as a DefinedEntity with a weight, a standard payable moisture and a legacy id
 * that is null, not 0, when absent.
 */
namespace RallaRia.CommonDataFramework.Plugins.Protobuf.GS4_4600Plugin.CardModel.Models
{
    public class Crop : DefinedEntity
    {
        public VariableNumberRepresentation Weight { get; set; }
        public VariableNumberRepresentation StandardPayableMoisture { get; set; }
        public int? LegacyId { get; set; }
    }
}
