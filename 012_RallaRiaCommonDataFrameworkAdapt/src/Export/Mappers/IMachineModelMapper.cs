/*
 * Declares the export contract that builds ADAPT DeviceModel objects from framework MachineModel
 * objects, singly or as a list, or from a logged Frame with a Guid. Each overload takes the
 * Catalog.
 */
using AgGateway.ADAPT.ApplicationDataModel.MITEVEX;
using AgGateway.ADAPT.ApplicationDataModel.Equipment;
using RallaRia.CommonDataFramework.ObjectModel.Log;
using System;
using System.Collections.Generic;
using MachineModel = RallaRia.CommonDataFramework.ObjectModel.Setup.MachineModel;

namespace RallaRia.CommonDataFramework.AdaptMapper.Export.Mappers
{
    public interface IMachineModelMapper
    {
        DeviceModel Map(MachineModel machineModel, Catalog catalog);
        List<DeviceModel> Map(List<MachineModel> machineModels, Catalog catalog);
        DeviceModel Map(Frame machineModels, Guid uniqueFrameId, Catalog catalog);
    }
}
