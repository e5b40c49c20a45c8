/*
 * Contract that turns a whole ADAPT ApplicationDataModel into a single IObjectModel instance.
 */
using AgGateway.ADAPT.ApplicationDataModel.MITEVEX;
using RallaRia.CommonDataFramework.ObjectModel;

namespace RallaRia.CommonDataFramework.AdaptMapper.Import.Mappers
{
    public interface IImporter
    {
        IObjectModel Map(ApplicationDataModel applicationDataModel);
    }
}
