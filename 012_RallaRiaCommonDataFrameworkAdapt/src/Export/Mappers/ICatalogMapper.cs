using AgGateway.ADAPT.ApplicationDataModel.MITEVEX;
using RallaRia.CommonDataFramework.ObjectModel.Setup;

namespace RallaRia.CommonDataFramework.AdaptMapper.Export.Mappers
{
    /// <summary>
    /// Fills the catalog from the setup model.
    /// </summary>
    public interface ICatalogMapper
    {
        void Map(ISetupModel setupModel, string profile, Catalog catalog);
    }
}
