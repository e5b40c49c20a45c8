/*
 * Turns setup machines and logged frames into ADAPT device elements of type Machine inside a
 * catalog. It reuses an element when one with the same id and the same setup-or-documentation
 * context item already exists. Each element is registered in the catalog when created, and then
 * its model reference, description, serial number and classification are filled in, with the text
 * fields going through the value merger. The machine path also drives the configuration and
 * connector mappers and passes the element's reference id, so the configuration points back at
 * that element.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using AgGateway.ADAPT.ApplicationDataModel.Equipment;

using AgGateway.ADAPT.ApplicationDataModel.MITEVEX;
using MITEVEXCatalog = AgGateway.ADAPT.ApplicationDataModel.MITEVEX.Catalog;
using AgGateway.ADAPT.ApplicationDataModel.Common;
using RallaRia.CommonDataFramework.AdaptMapper.Export.Converters;
using RallaRia.CommonDataFramework.AdaptMapper.Extensions;
using RallaRia.CommonDataFramework.ObjectModel.Log;
using RallaRia.CommonDataFramework.ObjectModel.Setup;
using RallaRia.Representation.RepresentationSystem;

namespace RallaRia.CommonDataFramework.AdaptMapper.Export.Mappers
{
    public class MachineMapper : IMachineMapper
    {
        private readonly IUniqueIdMapper _uniqueIdMapper;
        private readonly IMachineConfigurationMapper _machineConfigurationMapper;
        private readonly IOutOfBoxConverter _outOfBoxConverter;
        private readonly IMachineModelMapper _machineModelMapper;
        private readonly IConnectorMapper _connectorMapper;
        private readonly IValueMerger _valueMerger;

        public MachineMapper() : this(
            new UniqueIdMapper(),
            new MachineConfigurationMapper(),
            new OutOfBoxConverter(),
            new MachineModelMapper(),
            new ConnectorMapper(),
            new ValueMerger())
        {
        }

        public MachineMapper(
            IUniqueIdMapper uniqueIdMapper,
            IMachineConfigurationMapper machineConfigurationMapper,
            IOutOfBoxConverter outOfBoxConverter,
            IMachineModelMapper machineModelMapper,
            IConnectorMapper connectorMapper,
            IValueMerger valueMerger
        )
        {
            _uniqueIdMapper = uniqueIdMapper;
            _machineConfigurationMapper = machineConfigurationMapper;
            _outOfBoxConverter = outOfBoxConverter;
            _machineModelMapper = machineModelMapper;
            _connectorMapper = connectorMapper;
            _valueMerger = valueMerger;
        }

        public List<DeviceElement> Map(List<Machine> cdfMachines, MITEVEXCatalog catalog)
        {
            // A null list yields null here, unlike the empty list the ring and shape mappers
            // return. Every machine in the list is treated as setup data.
            if (cdfMachines == null)
            {
                return null;
            }

            return cdfMachines.Select(x => Map(x, catalog, Context.Setup)).ToList();
        }

        public DeviceElement Map(Machine cdfMachine, MITEVEXCatalog catalog, Context isSetupOrDoc)
        {
            if (cdfMachine == null)
            {
                return null;
            }

            // A match needs both the id and the context item, so a machine exported once as setup
            // and once as documentation becomes two separate device elements.
            var deviceElement = catalog.DeviceElements
                .FirstOrDefault(x => x.Id.FindRallaRiaId() == cdfMachine.Id
                    && x.ContextItems.Any(ci => ci.Code == ContextItemCodes.IsSetupOrDoc && ci.Value == isSetupOrDoc.ToString()));

            if (deviceElement == null)
            {
                deviceElement = new DeviceElement();
                deviceElement.Id.UniqueIds.Add(_uniqueIdMapper.Map<Guid>(cdfMachine.Id));
                // The lookup above reads this context item back, so it must use the same code and
                // the context's ToString form.
                deviceElement.ContextItems = new List<ContextItem>()
                {
                    new ContextItem() { Code = ContextItemCodes.IsSetupOrDoc, Value = isSetupOrDoc.ToString() }
                };
                deviceElement.DeviceElementType = DeviceElementTypeEnum.Machine;

                catalog.AddToCollection(deviceElement);
            }

            var deviceModel = _machineModelMapper.Map(cdfMachine.MachineModel, catalog);
            // A null model leaves any previously set model id in place.
            if (deviceModel != null)
            {
                deviceElement.DeviceModelId = deviceModel.Id.ReferenceId;
            }
            deviceElement.Description = _valueMerger.Merge(deviceElement.Description, cdfMachine.Name);
            deviceElement.SerialNumber = _valueMerger.Merge(deviceElement.SerialNumber, cdfMachine.SerialNumber);

            if (cdfMachine.MachineType != null)
            {
                deviceElement.DeviceClassification = _outOfBoxConverter.ConvertMachineType(cdfMachine.MachineType);
            }

            // This call comes after the element exists in the catalog, because the configuration
            // is tied to the element's reference id. The connector mapper then receives the hitch
            // type, which may be null, together with that configuration.
            var config = _machineConfigurationMapper.Map(catalog, cdfMachine, deviceElement.Id.ReferenceId, isSetupOrDoc);
            var hitchType = cdfMachine.MachineDefinition?.MachineSettings?.HitchType;
            _connectorMapper.Map(catalog, hitchType, config);
            return deviceElement;
        }

        /// <summary>
        /// Frame path: only the device element is built here; no configuration or connector is
        /// mapped.
        /// </summary>
        public DeviceElement Map(Frame frame, Guid uniqueFrameId, MITEVEXCatalog catalog)
        {
            if (frame == null)
            {
                return null;
            }

            // Frames are always matched and stored under the documentation context.
            var deviceElement = catalog.DeviceElements
                .FirstOrDefault(de => de.Id.FindRallaRiaId() == uniqueFrameId
                && de.ContextItems.Any(i => i.Code == ContextItemCodes.IsSetupOrDoc && i.Value == Context.Documentation.ToString()));

            if (deviceElement == null)
            {
                deviceElement = new DeviceElement();
                deviceElement.Id.UniqueIds.Add(_uniqueIdMapper.Map<Guid>(uniqueFrameId));
                deviceElement.DeviceElementType = DeviceElementTypeEnum.Machine;
                deviceElement.ContextItems = new List<ContextItem>()
                {
                    new ContextItem() { Code = ContextItemCodes.IsSetupOrDoc, Value = Context.Documentation.ToString() }
                };

                catalog.AddToCollection(deviceElement);
            }

            // When no model is found, the id becomes 0 and overwrites any earlier value.
            deviceElement.DeviceModelId = FindAndMapMachineModel(frame,uniqueFrameId, catalog) ?? default(int);

            deviceElement.SerialNumber = _valueMerger.Merge(deviceElement.SerialNumber, frame.SerialNumber);
            deviceElement.Description = _valueMerger.Merge(deviceElement.Description, frame.Description);

            if (frame.EquipmentType != null)
            {
                // The as cast yields null when the equipment type is not a setup MachineType, and
                // that null is passed to the converter.
                deviceElement.DeviceClassification = _outOfBoxConverter.ConvertMachineType(frame.EquipmentType as ObjectModel.Setup.MachineType);
            }

            return deviceElement;
        }

        private int? FindAndMapMachineModel(Frame frame, Guid uniqueFrameId, MITEVEXCatalog catalog)
        {
            var deviceModel = _machineModelMapper.Map(frame, uniqueFrameId,catalog);
            return deviceModel?.Id.ReferenceId;
        }
    }
}
