/*
 * Extends DitchData with the parameters of one drain design: equipment width, cut volume, drain
 * type, linear-fit offset and slope, and the minimum and maximum best-fit cut depth and slope.
 */
namespace RallaRia.CommonDataFramework.Plugins.Protobuf.GS4_4600Plugin.CardModel.Models
{
    public class DrainDesign : DitchData
    {
        public VariableNumberRepresentation EquipmentWidth { get; set; }
        public VariableNumberRepresentation CutVolume { get; set; }
        public DefinedValueRepresentation DrainType { get; set; }
        public VariableNumberRepresentation LinearFitDrainOffset { get; set; }
        public VariableNumberRepresentation LinearFitDrainSlope { get; set; }
        public VariableNumberRepresentation MaxBestFitDrainCutDepth { get; set; }
        public VariableNumberRepresentation MaxBestFitDrainSlope { get; set; }
        public VariableNumberRepresentation MinBestFitDrainCutDepth { get; set; }
        public VariableNumberRepresentation MinBestFitDrainSlope { get; set; }
        /// <summary>
        /// This string id is separate from the DitchTrackID and DitchTrackDataSetID inherited from
        /// DitchData.
        /// </summary>
        public string DitchDataID { get; set; }
    }
}
