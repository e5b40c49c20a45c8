/*
 * Contract for turning ADAPT device models into setup-model MachineModel objects, either a whole
 * list or one model.
 */
using AgGateway.ADAPT.ApplicationDataModel.Equipment;
using System.Collections.Generic;
using RallaRia.CommonDataFramework.ObjectModel.Setup;

namespace RallaRia.CommonDataFramework.AdaptMapper.Import.Mappers
{
    public interface IMachineModelMapper
    {
        List<MachineModel> Map(List<DeviceModel> machineModels);
        MachineModel Map(DeviceModel machineModel);
    }
}
