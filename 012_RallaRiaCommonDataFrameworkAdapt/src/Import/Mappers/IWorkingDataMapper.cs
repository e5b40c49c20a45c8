/*
 * Contract for turning ADAPT working data plus spatial records into Log-namespace WorkingData.
 * Full qualification keeps the two same-named types apart.
 */
using AgGateway.ADAPT.ApplicationDataModel.LoggedData;
using RallaRia.CommonDataFramework.ObjectModel.Log;
using System.Collections.Generic;

namespace RallaRia.CommonDataFramework.AdaptMapper.Import.Mappers
{
    public interface IWorkingDataMapper
    {
        IEnumerable<ObjectModel.Log.WorkingData> Map(IEnumerable<AgGateway.ADAPT.ApplicationDataModel.LoggedData.WorkingData> workingDatas, IEnumerable<SpatialRecord> spatialRecords);
    }
}
