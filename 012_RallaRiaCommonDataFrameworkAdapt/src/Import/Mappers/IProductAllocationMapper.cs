/*
 * Contract that turns a sequence of ADAPT OperationData, with the catalog, documents and a start
 * date, into a sequence of Log-namespace ProductAllocation objects.
 */
using AgGateway.ADAPT.ApplicationDataModel.MITEVEX;
using AgGateway.ADAPT.ApplicationDataModel.LoggedData;
using RallaRia.CommonDataFramework.ObjectModel.Log;
using System;
using System.Collections.Generic;

namespace RallaRia.CommonDataFramework.AdaptMapper.Import.Mappers
{
    public interface IProductAllocationMapper
    {
        IEnumerable<ProductAllocation> Map(Catalog catalog, Documents documents, IEnumerable<OperationData> operations, DateTime startDate);
    }
}
