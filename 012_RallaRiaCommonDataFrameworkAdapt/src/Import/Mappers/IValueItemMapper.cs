/*
 * Contract that turns ADAPT working data at one spatial record, with a start date, into a sequence
 * of Log-namespace ValueItem objects. The WorkingData alias selects the ADAPT type over the Log
 * one.
 */
using AgGateway.ADAPT.ApplicationDataModel.LoggedData;
using RallaRia.CommonDataFramework.ObjectModel.Log;
using System;
using System.Collections.Generic;
using WorkingData = AgGateway.ADAPT.ApplicationDataModel.LoggedData.WorkingData;

namespace RallaRia.CommonDataFramework.AdaptMapper.Import.Mappers
{
    public interface IValueItemMapper
    {
        IEnumerable<ValueItem> Map(IEnumerable<AgGateway.ADAPT.ApplicationDataModel.LoggedData.WorkingData> workingData, SpatialRecord spatialRecord, DateTime startDate);
    }
}
