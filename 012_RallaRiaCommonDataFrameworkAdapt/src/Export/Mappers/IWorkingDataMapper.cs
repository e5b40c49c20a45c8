/*
 * Declares the export contract that converts framework log WorkingData into a list of ADAPT
 * LoggedData WorkingData, tied to one device element use reference id.
 */
using AgGateway.ADAPT.ApplicationDataModel.Guidance;
using AgGateway.ADAPT.ApplicationDataModel.LoggedData;
using System.Collections.Generic;
using WorkingData = RallaRia.CommonDataFramework.ObjectModel.Log.WorkingData;

namespace RallaRia.CommonDataFramework.AdaptMapper.Export.Mappers
{
    public interface IWorkingDataMapper
    {
        /// <summary>
        /// The ADAPT type is fully qualified because the WorkingData alias names the framework
        /// type.
        /// </summary>
        List<AgGateway.ADAPT.ApplicationDataModel.LoggedData.WorkingData> Map(
            IEnumerable<WorkingData> workingData, int deviceElementUseReferenceId);
    }
}
