using RallaRia.CommonDataFramework.ObjectModel;

namespace RallaRia.CommonDataFramework.AdaptMapper.Export.Mappers
{
    /// <summary>
    /// Builds an exchange application data model from the object model.
    /// </summary>
    public interface IExporter
    {
        AgGateway.ADAPT.ApplicationDataModel.MITEVEX.ApplicationDataModel Export(IObjectModel objectModel);
    }
}
