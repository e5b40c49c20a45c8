using RallaRia.CommonDataFramework.Plugins.Protobuf.GS4_4600Plugin.CardModel.Models;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.GS4_4600Plugin.Export.Mappers
{
    /// <summary>
    /// Maps a CDF Boundary Sequence to a Card Boundary Sequence
    /// </summary>
    public interface IBoundarySequenceMapper
    {
        /// <summary>
        /// Maps the specified boundary sequence.
        /// </summary>
        /// <param name="boundarySequence">The boundary sequence.</param>
        /// <returns></returns>
        BoundarySequence Map(ObjectModel.Setup.BoundarySequence boundarySequence);
    }
}
