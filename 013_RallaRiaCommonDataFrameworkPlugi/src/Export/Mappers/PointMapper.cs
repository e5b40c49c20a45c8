/*
 * Copies a setup-model point's latitude and longitude into a new card-model point, returning null
 * for a null point.
 */
using RallaRia.CommonDataFramework.Plugins.Protobuf.GS4_4600Plugin.CardModel.Models;
using POINT = RallaRia.CommonDataFramework.ObjectModel.Setup.Point;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.GS4_4600Plugin.Export.Mappers
{
    public class PointMapper : IPointMapper
    {
        public Point Map(POINT point)
        {
            if (point == null)
            {
                return null;
            }

            // Both values are copied unchanged, with no unit or range conversion.
            return new Point
                   {
                       Latitude = point.Latitude,
                       Longitude = point.Longitude
                   };
        }
    }
}
