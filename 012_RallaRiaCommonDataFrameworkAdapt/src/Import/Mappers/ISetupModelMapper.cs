/*
 * Contract that assembles one setup-model SetupModel from the catalog, the documents and a
 * sequence of ADAPT reference layers.
 */
using System.Collections.Generic;
using AgGateway.ADAPT.ApplicationDataModel.MITEVEX;
using AgGateway.ADAPT.ApplicationDataModel.ReferenceLayers;
using RallaRia.CommonDataFramework.ObjectModel.Setup;

namespace RallaRia.CommonDataFramework.AdaptMapper.Import.Mappers
{
    public interface ISetupModelMapper
    {
        SetupModel Map(Catalog catalog, Documents documents, IEnumerable<ReferenceLayer> referenceLayers);
    }
}
