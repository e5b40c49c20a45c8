/*
 * Defines how a single setup-model point (aliased CDFPoint) is converted into the card-model Point
 * on export.
 */
using RallaRia.CommonDataFramework.Plugins.Protobuf.GS4_4600Plugin.CardModel.Models;
using CDFPoint = RallaRia.CommonDataFramework.ObjectModel.Setup.Point;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.GS4_4600Plugin.Export.Mappers
{
    public interface IPointMapper
    {
        Point Map(CDFPoint point);
    }
}
