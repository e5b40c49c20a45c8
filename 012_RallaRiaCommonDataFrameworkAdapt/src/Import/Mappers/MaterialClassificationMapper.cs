/*
 * Translates an ADAPT product form into the matching material classification, one to one for
 * liquid, solid and gas, and falls back to Unknown for any other form.
 */
using AgGateway.ADAPT.ApplicationDataModel.Products;
using RallaRia.CommonDataFramework.AdaptMapper.Import.Converters;
using RallaRia.CommonDataFramework.ObjectModel.Setup;

namespace RallaRia.CommonDataFramework.AdaptMapper.Import.Mappers
{
    public class MaterialClassificationMapper : IMaterialClassificationMapper
    {
        public MaterialClassification Map(ProductFormEnum formType)
        {
            if (formType == ProductFormEnum.Liquid)
            {
                return MaterialClassification.Liquid;
            }
            if (formType == ProductFormEnum.Solid)
            {
                return MaterialClassification.Solid;
            }
            if (formType == ProductFormEnum.Gas)
            {
                return MaterialClassification.Gas;
            }
            return MaterialClassification.Unknown;
        }
    }
}
