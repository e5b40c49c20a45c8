/*
 * Routes a setup-model product to the card-model mapper for its concrete kind, checking Chemical,
 * then CropVariety, then Fertilizer. The parameterless constructor wires in default mappers, and
 * the other constructor accepts substitutes. A null product, or a product of any other kind,
 * yields null.
 */
using RallaRia.CommonDataFramework.ObjectModel.Setup;
using Product = RallaRia.CommonDataFramework.ObjectModel.Setup.Product;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.GS4_4600Plugin.Export.Mappers
{
    public class GSixProductMapper : IGSixProductMapper
    {
        private readonly IChemicalMapper _chemicalMapper;
        private readonly ICropVarietyMapper _cropVarietyMapper;
        private readonly IFertilizerMapper _fertilizerMapper;

        public GSixProductMapper()
            : this(new ChemicalMapper(), new CropVarietyMapper(), new FertilizerMapper())
        {
        }

        public GSixProductMapper(IChemicalMapper chemicalMapper, ICropVarietyMapper cropVarietyMapper, IFertilizerMapper fertilizerMapper)
        {
            _chemicalMapper = chemicalMapper;
            _cropVarietyMapper = cropVarietyMapper;
            _fertilizerMapper = fertilizerMapper;
        }

        public CardModel.Models.Product Map(Product product)
        {
            // The first matching type test wins, so this check order decides which mapper runs. A
            // null product fails every test and falls through to the null return.
            if (product is Chemical)
            {
                return _chemicalMapper.Map(product as Chemical);
            }

            if (product is CropVariety)
            {
                return _cropVarietyMapper.Map(product as CropVariety);
            }

            if (product is Fertilizer)
            {
                return _fertilizerMapper.Map(product as Fertilizer);
            }

            return null;
        }
    }
}
