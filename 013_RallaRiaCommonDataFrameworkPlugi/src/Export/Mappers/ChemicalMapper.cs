/*
 * Converts setup-model chemicals into card-model Chemical objects. The EPA product mapper builds
 * the base object, then this class copies the restricted-use flag and maps the chemical type
 * through the product type mapper.
 */
using System.Collections.Generic;
using System.Linq;
using RallaRia.CommonDataFramework.Plugins.Protobuf.GS4_4600Plugin.CardModel.Models;
using ODM = RallaRia.CommonDataFramework.ObjectModel.Setup;
using PM = RallaRia.CommonDataFramework.Plugins.Protobuf.GS4_4600Plugin.CardModel.Models;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.GS4_4600Plugin.Export.Mappers
{
    public class ChemicalMapper : IChemicalMapper
    {
        private readonly IEpaProductMapper _epaProductMapper;
        private readonly IProductTypeMapper _productTypeMapper;

        public ChemicalMapper() : this(new EpaProductMapper(), new ProductTypeMapper())
        {
        }

        public ChemicalMapper(IEpaProductMapper epaProductMapper, IProductTypeMapper productTypeMapper)
        {
            _epaProductMapper = epaProductMapper;
            _productTypeMapper = productTypeMapper;
        }

        public List<Chemical> Map(List<ODM.Chemical> chemicals)
        {
            // A null list gives an empty list. Otherwise each chemical is mapped in order by the
            // public single-item overload.
            return chemicals == null ? new List<Chemical>() : chemicals.Select(Map).ToList();
        }

        public Chemical Map(ODM.Chemical chemical)
        {
            // The shared product members come from the EPA product mapper. Only IsRestrictedUse
            // and ChemicalType are set here, on top of what it returns.
            var mapped = _epaProductMapper.Map<ODM.Chemical, Chemical>(chemical);
            mapped.IsRestrictedUse = chemical.IsRestrictedUse;
            mapped.ChemicalType = _productTypeMapper.Map(chemical.ChemicalType);
            return mapped;
        }
    }
}
