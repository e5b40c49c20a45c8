/*
 * Declares the import contract that converts an ADAPT Products Crop into the framework Crop.
 */
using RallaRia.CommonDataFramework.ObjectModel.Setup;

namespace RallaRia.CommonDataFramework.AdaptMapper.Import.Mappers
{
    public interface ICropMapper
    {
        Crop Map(AgGateway.ADAPT.ApplicationDataModel.Products.Crop crop);
    }
}
