/*
 * Contract that maps an ADAPT ProductFormEnum value to a setup-model MaterialClassification.
 */
using AgGateway.ADAPT.ApplicationDataModel.Products;
using RallaRia.CommonDataFramework.ObjectModel.Setup;

namespace RallaRia.CommonDataFramework.AdaptMapper.Import.Mappers
{
    public interface IMaterialClassificationMapper
    {
        MaterialClassification Map(ProductFormEnum formType);
    }
}
