/*
 * Contract that turns one ADAPT spatial record into a list of WorkingElementItem objects. It draws
 * on documents, device element uses, a start time, the catalog, ADAPT working data, setup-model
 * Products, equipment configuration ids and an int depth.
 */
using AgGateway.ADAPT.ApplicationDataModel.MITEVEX;
using AgGateway.ADAPT.ApplicationDataModel.Equipment;
using AgGateway.ADAPT.ApplicationDataModel.LoggedData;
using RallaRia.CommonDataFramework.ObjectModel.Log;
using RallaRia.CommonDataFramework.ObjectModel.Setup;
using System;
using System.Collections.Generic;
using WorkingData = AgGateway.ADAPT.ApplicationDataModel.LoggedData.WorkingData;

namespace RallaRia.CommonDataFramework.AdaptMapper.Import.Mappers
{
    public interface IWorkingElementItemMapper
    {
        List<WorkingElementItem> Map(Documents documents, SpatialRecord spatialRecord, List<DeviceElementUse> deviceElementUses,  DateTime startTime, Catalog catalog, IEnumerable<AgGateway.ADAPT.ApplicationDataModel.LoggedData.WorkingData> adaptWorkingData, Products products, List<int> equipmentConfigurationIds, int depth);
    }
}
