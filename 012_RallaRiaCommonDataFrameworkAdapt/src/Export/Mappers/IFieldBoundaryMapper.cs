/*
 * Declares the export contract that turns framework Boundary objects into ADAPT FieldBoundary
 * objects, singly or as a list, each call given an ADAPT Catalog.
 */
using System.Collections.Generic;
using AgGateway.ADAPT.ApplicationDataModel.FieldBoundaries;
using RallaRia.CommonDataFramework.ObjectModel.Setup;
using AgGateway.ADAPT.ApplicationDataModel.MITEVEX;
using Boundary = RallaRia.CommonDataFramework.ObjectModel.Setup.Boundary;

namespace RallaRia.CommonDataFramework.AdaptMapper.Export.Mappers
{
    public interface IFieldBoundaryMapper
    {
        List<FieldBoundary> Map(List<Boundary> boundaries, Catalog catalog);
        FieldBoundary Map(Boundary boundary, Catalog catalog);
    }
}
