/*
 * Contract that builds one Log-namespace OperationsContext from a single ADAPT LoggedData, with
 * the catalog and documents.
 */
using AgGateway.ADAPT.ApplicationDataModel.MITEVEX;
using AgGateway.ADAPT.ApplicationDataModel.LoggedData;
using RallaRia.CommonDataFramework.ObjectModel.Log;

namespace RallaRia.CommonDataFramework.AdaptMapper.Import.Mappers
{
    public interface IOperationContextMapper
    {
        OperationsContext Map(Catalog catalog, Documents documents, LoggedData loggedData);
    }
}
