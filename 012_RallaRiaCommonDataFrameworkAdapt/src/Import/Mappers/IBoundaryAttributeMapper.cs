/*
 * Declares the import contract that builds one list of framework BoundaryAttribute objects from
 * two inputs: ADAPT InteriorBoundaryAttribute objects and ADAPT Headland objects.
 */
using System.Collections.Generic;
using AgGateway.ADAPT.ApplicationDataModel.FieldBoundaries;
using RallaRia.CommonDataFramework.ObjectModel.Setup;

namespace RallaRia.CommonDataFramework.AdaptMapper.Import.Mappers
{
    public interface IBoundaryAttributeMapper
    {
        List<BoundaryAttribute> Map(List<InteriorBoundaryAttribute> interiorBoundaryAttributes, List<Headland> headlands);
    }
}
