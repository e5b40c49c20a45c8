/*
 * Contract that turns a sequence of ADAPT spatial records into SpatialRow objects. It uses device
 * element uses, a start date, the catalog, documents, already mapped setup-model Products and a
 * list of equipment configuration ids.
 */
using AgGateway.ADAPT.ApplicationDataModel.MITEVEX;
using AgGateway.ADAPT.ApplicationDataModel.Equipment;
using AgGateway.ADAPT.ApplicationDataModel.LoggedData;
using RallaRia.CommonDataFramework.ObjectModel.Log;
using RallaRia.CommonDataFramework.ObjectModel.Setup;
using System;
using System.Collections.Generic;

namespace RallaRia.CommonDataFramework.AdaptMapper.Import.Mappers
{
    public interface ISpatialRowMapper
    {
        IEnumerable<SpatialRow> Map(IEnumerable<SpatialRecord> spatialRecords, List<DeviceElementUse> deviceElementUses, DateTime startDate, Catalog catalog, Documents documents, Products products, List<int> equipmentConfigurationIds);
    }
}
