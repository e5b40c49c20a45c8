/*
 * Declares the export contract that produces ADAPT WorkItemOperation objects: a list from
 * framework Implement objects, or one from a Machine. Both take the Catalog, Documents and a
 * Context.
 */
using System.Collections.Generic;
using AgGateway.ADAPT.ApplicationDataModel.MITEVEX;
using AgGateway.ADAPT.ApplicationDataModel.Documents;
using CDF = RallaRia.CommonDataFramework.ObjectModel.Setup;

namespace RallaRia.CommonDataFramework.AdaptMapper.Export.Mappers
{
    public interface IWorkItemOperationMapper
    {
        List<WorkItemOperation> Map(List<CDF.Implement> implements, Catalog catalog, Documents documents, Context context);
        WorkItemOperation Map(CDF.Machine machine, Catalog catalog, Documents documents, Context context);
    }
}
