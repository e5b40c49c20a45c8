/*
 * Declares the import contract that converts ADAPT FieldBoundary objects into framework Boundary
 * objects, with the Catalog passed first.
 */
using System.Collections.Generic;
using AgGateway.ADAPT.ApplicationDataModel.MITEVEX;
using AgGateway.ADAPT.ApplicationDataModel.FieldBoundaries;
using AgGateway.ADAPT.ApplicationDataModel.Shapes;
using RallaRia.CommonDataFramework.ObjectModel.Setup;

namespace RallaRia.CommonDataFramework.AdaptMapper.Import.Mappers
{
    public interface IBoundaryMapper
    {
        List<Boundary> Map(Catalog catalog, List<FieldBoundary> fieldBoundaries);
    }
}
