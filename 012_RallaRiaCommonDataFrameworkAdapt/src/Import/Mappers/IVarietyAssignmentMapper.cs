/*
 * Contract that turns a sequence of ADAPT crop-variety products, given the catalog, into
 * Log-namespace VarietyAssignment objects. The catalog comes last.
 */
using AgGateway.ADAPT.ApplicationDataModel.MITEVEX;
using AgGateway.ADAPT.ApplicationDataModel.Products;
using RallaRia.CommonDataFramework.ObjectModel.Log;
using System.Collections.Generic;

namespace RallaRia.CommonDataFramework.AdaptMapper.Import.Mappers
{
    public interface IVarietyAssignmentMapper
    {
        IEnumerable<VarietyAssignment> Map(IEnumerable<AgGateway.ADAPT.ApplicationDataModel.Products.Product> cropVarieties, Catalog catalog);
    }
}
