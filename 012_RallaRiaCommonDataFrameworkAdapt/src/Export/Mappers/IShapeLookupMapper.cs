/*
 * Declares the export contract that converts a list of framework Geometry objects into ADAPT
 * ReferenceLayers ShapeLookup entries.
 */
using System.Collections.Generic;
using AgGateway.ADAPT.ApplicationDataModel.ReferenceLayers;
using RallaRia.CommonDataFramework.ObjectModel.Setup;

namespace RallaRia.CommonDataFramework.AdaptMapper.Export.Mappers
{
    public interface IShapeLookupMapper
    {
        List<ShapeLookup> Map(List<Geometry> geometry);
    }
}
