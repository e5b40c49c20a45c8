/*
 * Declares the export contract that produces ADAPT ReferenceLayer objects from a whole
 * ISetupModel, given the Catalog, and returns them as an IEnumerable rather than a list.
 */
using System.Collections.Generic;
using AgGateway.ADAPT.ApplicationDataModel.MITEVEX;
using AgGateway.ADAPT.ApplicationDataModel.ReferenceLayers;
using RallaRia.CommonDataFramework.ObjectModel.Setup;

namespace RallaRia.CommonDataFramework.AdaptMapper.Export.Mappers
{
    public interface IReferenceLayerMapper
    {
        IEnumerable<ReferenceLayer> Map(ISetupModel setupModel, Catalog catalog);
    }
}
