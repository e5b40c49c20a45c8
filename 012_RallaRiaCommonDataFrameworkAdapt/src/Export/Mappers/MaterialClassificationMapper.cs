/*
 * Translates a nullable material classification into the product form enum used on export. Liquid
 * maps to Liquid, Dry maps to Solid and Gaseous maps to Gas.
 */
using AgGateway.ADAPT.ApplicationDataModel.Products;
using RallaRia.CommonDataFramework.ObjectModel.Setup;

namespace RallaRia.CommonDataFramework.AdaptMapper.Export.Mappers
{
    public class MaterialClassificationMapper : IMaterialClassificationMapper
    {
        public ProductFormEnum Map(MaterialClassification? materialClassification)
        {
            switch (materialClassification)
            {
                case MaterialClassification.Liquid:
                    return ProductFormEnum.Liquid;
                case MaterialClassification.Dry:
                    return ProductFormEnum.Solid;
                case MaterialClassification.Gaseous:
                    return ProductFormEnum.Gas;
                // Covers null as well as any value not listed above, so the result is never left
                // unset.
                default:
                    return ProductFormEnum.Unknown;
            }
        }
    }
}
