/*
 * Builds reference layers from the setup model. The work is handed to the variety locator mapper,
 * which is given the setup's VarietyLocator and the catalog.
 */
using AgGateway.ADAPT.ApplicationDataModel.MITEVEX;
using AgGateway.ADAPT.ApplicationDataModel.ReferenceLayers;
using RallaRia.CommonDataFramework.ObjectModel.Setup;
using System.Collections.Generic;

namespace RallaRia.CommonDataFramework.AdaptMapper.Export.Mappers
{
    public class ReferenceLayerMapper : IReferenceLayerMapper
    {
        private readonly IVarietyLocatorMapper _varietyLocatorMapper;

        public ReferenceLayerMapper()
            : this(new VarietyLocatorMapper())
        {
        }

        public ReferenceLayerMapper(IVarietyLocatorMapper varietyLocatorMapper)
        {
            _varietyLocatorMapper = varietyLocatorMapper;
        }

        public IEnumerable<ReferenceLayer> Map(ISetupModel setupModel, Catalog catalog)
        {
            // A null setup model gives an empty list, not null.
            if (setupModel == null)
            {
                return new List<ReferenceLayer>();
            }

            return _varietyLocatorMapper.Map(setupModel.VarietyLocator, catalog);
        }
    }
}
