/*
 * Contract that turns one ADAPT OperationData into a WorkingFunction, using the catalog,
 * documents, a start date and setup-model Products.
 */
using AgGateway.ADAPT.ApplicationDataModel.MITEVEX;
using AgGateway.ADAPT.ApplicationDataModel.LoggedData;
using RallaRia.CommonDataFramework.ObjectModel.Log;
using RallaRia.CommonDataFramework.ObjectModel.Setup;
using System;

namespace RallaRia.CommonDataFramework.AdaptMapper.Import.Mappers
{
    public interface IWorkingFunctionMapper
    {
        WorkingFunction Map(Catalog catalog, Documents documents, OperationData operationData, DateTime startDate, Products products);
    }
}
