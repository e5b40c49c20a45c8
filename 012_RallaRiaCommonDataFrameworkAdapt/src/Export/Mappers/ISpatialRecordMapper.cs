/*
 * Declares the export contract that turns framework SpatialRow objects into ADAPT SpatialRecord
 * objects, given a start time plus ADAPT WorkingData and Product objects that the caller must
 * build first.
 */
using System;
using System.Collections.Generic;
using AgGateway.ADAPT.ApplicationDataModel.LoggedData;
using AgGateway.ADAPT.ApplicationDataModel.Products;
using SpatialRow = RallaRia.CommonDataFramework.ObjectModel.Log.SpatialRow;

namespace RallaRia.CommonDataFramework.AdaptMapper.Export.Mappers
{
    public interface ISpatialRecordMapper
    {
        IEnumerable<SpatialRecord> Map(IEnumerable<SpatialRow> spatialRows, DateTime startTime,
            IEnumerable<WorkingData> adaptWorkingData, List<Product> products);
    }
}
