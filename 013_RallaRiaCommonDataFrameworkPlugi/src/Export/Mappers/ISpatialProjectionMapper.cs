/*
 * Defines how a single setup-model spatial projection is converted into the card-model
 * SpatialProjection used on export.
 */
using RallaRia.CommonDataFramework.Plugins.Protobuf.GS4_4600Plugin.CardModel.Models;
using CDFSpatialProjection = RallaRia.CommonDataFramework.ObjectModel.Setup.SpatialProjection;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.GS4_4600Plugin.Export.Mappers
{
    public interface ISpatialProjectionMapper
    {
        SpatialProjection Map(CDFSpatialProjection spatialProjection);
    }
}
