/*
 * Declares the export contract that converts a list of framework BoundaryAttribute objects into
 * ADAPT InteriorBoundaryAttribute objects, with no Catalog argument.
 */
using System.Collections.Generic;
using AgGateway.ADAPT.ApplicationDataModel.FieldBoundaries;
using RallaRia.CommonDataFramework.ObjectModel.Setup;

namespace RallaRia.CommonDataFramework.AdaptMapper.Export.Mappers
{
    public interface IInteriorBoundaryAttributeMapper
    {
        List<InteriorBoundaryAttribute> Map(List<BoundaryAttribute> boundaryAttributes);
    }
}
