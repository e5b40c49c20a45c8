/*
 * Converts a setup spatial projection into its card-model counterpart. Null input returns null.
 * Otherwise the elevation reference point is converted as a variable number and the projection
 * type as a defined-type value.
 */
using RallaRia.CommonDataFramework.Plugins.Protobuf.GS4_4600Plugin.Export.Converters;
using SpatialProjection = RallaRia.CommonDataFramework.Plugins.Protobuf.GS4_4600Plugin.CardModel.Models.SpatialProjection;
using Setup = RallaRia.CommonDataFramework.ObjectModel.Setup;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.GS4_4600Plugin.Export.Mappers
{
    public class SpatialProjectionMapper : ISpatialProjectionMapper
    {
        public SpatialProjection Map(Setup.SpatialProjection spatialProjection)
        {
            if (spatialProjection == null)
                return null;

            // No Id or other entity fields are copied; only these two properties are set.
            return new SpatialProjection
            {
                ElevationReferencePoint = VariableNumberConverter.Convert(spatialProjection.ElevationReferencePoint),
                ProjectionType = DefinedTypeValueConverter.Convert(spatialProjection.ProjectionType)
            };
        }
    }
}
