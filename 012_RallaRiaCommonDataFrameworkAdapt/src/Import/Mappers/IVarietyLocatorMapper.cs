/*
 * Contract that builds a list of setup-model VarietyLocator objects from the catalog and a
 * sequence of ADAPT reference layers.
 */
using AgGateway.ADAPT.ApplicationDataModel.MITEVEX;
using AgGateway.ADAPT.ApplicationDataModel.ReferenceLayers;
using RallaRia.CommonDataFramework.ObjectModel.Setup;
using System.Collections.Generic;

namespace RallaRia.CommonDataFramework.AdaptMapper.Import.Mappers
{
    public interface IVarietyLocatorMapper
    {
        List<VarietyLocator> Map(Catalog catalog, IEnumerable<ReferenceLayer> referenceLayers);
    }
}
