/*
 * Finds or creates ADAPT device models in a catalog, for setup machine models and for logged
 * frames. Each model is keyed on a guid whose string form is matched against the model's ids. New
 * models are added to the catalog at once, so later calls with the same guid update the same
 * model.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using AgGateway.ADAPT.ApplicationDataModel.Equipment;
using AgGateway.ADAPT.ApplicationDataModel.MITEVEX;
using MITEVEXCatalog = AgGateway.ADAPT.ApplicationDataModel.MITEVEX.Catalog;
using RallaRia.CommonDataFramework.AdaptMapper.Extensions;
using RallaRia.CommonDataFramework.ObjectModel.Log;
using RallaRia.CommonDataFramework.ObjectModel.Setup;

namespace RallaRia.CommonDataFramework.AdaptMapper.Export.Mappers
{
    public class MachineModelMapper : IMachineModelMapper
    {
        private readonly IUniqueIdMapper _uniqueIdMapper;

        public MachineModelMapper() : this(new UniqueIdMapper())
        {
        }

        public MachineModelMapper(IUniqueIdMapper uniqueIdMapper)
        {
            _uniqueIdMapper = uniqueIdMapper;
        }
        public List<DeviceModel> Map(List<MachineModel> machineModels, MITEVEXCatalog catalog)
        {
            if (machineModels == null)
            {
                return null;
            }

            return machineModels.Select(x => Map(x, catalog)).ToList();
        }

        public DeviceModel Map(Frame frame, Guid uniqueFrameId, MITEVEXCatalog catalog)
        {
            if (frame == null)
            {
                return null;
            }

            // The model is keyed on the frame's equipment id, not on the frame guid argument. Its
            // description changes only when the frame names a model.
            var deviceModel = GetOrCreateDeviceModel(catalog, frame.EquipmentId);
            if (!string.IsNullOrEmpty(frame.Model))
            {
                deviceModel.Description = frame.Model;
            }

            return deviceModel;
        }

        public DeviceModel Map(MachineModel machineModel, MITEVEXCatalog catalog)
        {
            if (machineModel == null) return null;

            var deviceModel = GetOrCreateDeviceModel(catalog, machineModel.Id);

            if (!string.IsNullOrEmpty(machineModel.Name))
            {
                deviceModel.Description = machineModel.Name;
            }
            // SeriesId is overwritten on every call, while a null or empty name keeps the earlier
            // description.
            deviceModel.SeriesId = machineModel.ModelId;
            return deviceModel;
        }

        private DeviceModel GetOrCreateDeviceModel(MITEVEXCatalog catalog, Guid machineModelId)
        {
            // Matching compares the guid's string form, and the first matching model wins.
            var deviceModel = catalog.DeviceModels.FirstOrDefault(m => m.Id.IsMatchingId(machineModelId.ToString()));

            if (deviceModel == null)
            {
                deviceModel = new DeviceModel();
                deviceModel.Id.UniqueIds.Add(_uniqueIdMapper.Map<Guid>(machineModelId));

                catalog.AddToCollection(deviceModel);
            }

            return deviceModel;
        }
    }
}
