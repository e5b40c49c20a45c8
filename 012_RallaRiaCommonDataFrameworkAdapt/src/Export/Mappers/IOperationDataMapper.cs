/*
 * Declares the export contract for ADAPT OperationData built from a framework SessionContext.
 * MapSetupDataToCatalog takes the Catalog and the session and returns nothing. Map yields
 * operation data given a LoggedData reference id and a start time.
 */
using System;
using System.Collections.Generic;
using AgGateway.ADAPT.ApplicationDataModel.MITEVEX;
using AgGateway.ADAPT.ApplicationDataModel.LoggedData;
using CDF = RallaRia.CommonDataFramework.ObjectModel;

namespace RallaRia.CommonDataFramework.AdaptMapper.Export.Mappers
{
    public interface IOperationDataMapper
    {
        void MapSetupDataToCatalog(Catalog catalog, CDF.Log.SessionContext session);
        IEnumerable<OperationData> Map(Catalog catalog, Documents documents, CDF.Log.SessionContext sessionContext,
            int loggedDataReferenceId, DateTime startTime);
    }
}
