/*
 * Declares the export contract that turns framework VarietyLocator objects into ADAPT
 * ReferenceLayer objects, given the Catalog, and returns them as an IEnumerable.
 */
using System.Collections.Generic;
using AgGateway.ADAPT.ApplicationDataModel.MITEVEX;
using AgGateway.ADAPT.ApplicationDataModel.ReferenceLayers;
using RallaRia.CommonDataFramework.ObjectModel.Setup;

namespace RallaRia.CommonDataFramework.AdaptMapper.Export.Mappers
{
    public interface IVarietyLocatorMapper
    {
        IEnumerable<ReferenceLayer> Map(List<VarietyLocator> varietyLocators, Catalog catalog);
    }
}
