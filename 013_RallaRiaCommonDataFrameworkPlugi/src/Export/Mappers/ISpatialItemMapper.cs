/*
 * Generic spatial item mapping on export: a setup-model SpatialItem subtype goes in and a
 * card-model SpatialItem subtype comes out, created through its parameterless constructor.
 */
using RallaRia.CommonDataFramework.Plugins.Protobuf.GS4_4600Plugin.CardModel.Models;
using CDFSpatialItem = RallaRia.CommonDataFramework.ObjectModel.Setup.SpatialItem;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.GS4_4600Plugin.Export.Mappers
{
    public interface ISpatialItemMapper
    {
        TTo Map<TFrom, TTo>(TFrom spatialItem)
            where TFrom : CDFSpatialItem
            where TTo : SpatialItem, new();
    }
}
