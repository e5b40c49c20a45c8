/*
 * Resolves or builds ADAPT EquipmentConfiguration entries in a catalog, either from a pair of
 * frames or from a hitch type plus an implement or machine configuration. For frames, it derives
 * an equipment id and turns each frame into a connector reference id through the machine or
 * implement mappers and then the connector mapper. It reuses a catalog entry only when the id and
 * both connectors match. The hitch overloads look an entry up by the configuration's RallaRia id
 * alone and then overwrite Connector1Id. New entries get a unique id from the unique id mapper and
 * are passed to catalog.AddToCollection.
 */
using System;
using System.Linq;
using AgGateway.ADAPT.ApplicationDataModel.MITEVEX;
using AgGateway.ADAPT.ApplicationDataModel.Equipment;
using RallaRia.CommonDataFramework.AdaptMapper.Extensions;
using RallaRia.CommonDataFramework.ObjectModel.Log;
using RallaRia.CommonDataFramework.ObjectModel.Utilities;
using RallaRia.Representation.RepresentationSystem;

namespace RallaRia.CommonDataFramework.AdaptMapper.Export.Mappers
{
    public class EquipmentConfigurationMapper : IEquipmentConfigurationMapper
    {
        /// <summary>
        /// Collaborators used to build connectors, device elements, configurations and unique ids;
        /// they are set once in the constructor and never replaced.
        /// </summary>
        private readonly IConnectorMapper _connectorMapper;
        private readonly IIdGenerator _idGenerator;
        private readonly IImplementMapper _implementMapper;
        private readonly IImplementConfigurationMapper _implementConfigurationMapper;
        private readonly IMachineMapper _machineMapper;
        private readonly IMachineConfigurationMapper _machineConfigurationMapper;
        private readonly IUniqueIdMapper _uniqueIdMapper;

        /// <summary>
        /// The parameterless constructor wires in the concrete default mappers and id generator.
        /// </summary>
        public EquipmentConfigurationMapper() : this(new ConnectorMapper(),
            new IdGenerator(), new ImplementMapper(),
            new ImplementConfigurationMapper(), new MachineMapper(),
            new MachineConfigurationMapper(), new UniqueIdMapper())
        {
        }

        public EquipmentConfigurationMapper(IConnectorMapper connectorMapper, IIdGenerator idGenerator,
            IImplementMapper implementMapper,
            IImplementConfigurationMapper implementConfigurationMapper, IMachineMapper machineMapper,
            IMachineConfigurationMapper machineConfigurationMapper, IUniqueIdMapper uniqueIdMapper)
        {
            _connectorMapper = connectorMapper;
            _idGenerator = idGenerator;
            _implementMapper = implementMapper;
            _implementConfigurationMapper = implementConfigurationMapper;
            _machineMapper = machineMapper;
            _machineConfigurationMapper = machineConfigurationMapper;
            _uniqueIdMapper = uniqueIdMapper;
        }

        /// <summary>
        /// Returns null when there is no current frame; nextFrame may be null, which leaves
        /// Connector2Id null.
        /// </summary>
        public EquipmentConfiguration Map(Frame currentFrame, Frame nextFrame, Guid sessionContextId,
            Catalog catalog)
        {
            if (currentFrame == null)
            {
                return null;
            }

            // An empty EquipmentId is replaced by a generated id built from the session context
            // id, the frame id and the equipment id, the same inputs MapConnector passes to the
            // generator.
            var equipmentId = currentFrame.EquipmentId != Guid.Empty
                ? currentFrame.EquipmentId
                : _idGenerator.Generate(new object[] { sessionContextId, currentFrame.Id, currentFrame.EquipmentId });
            // GetValueOrDefault turns a missing current connector into 0, while the next frame's
            // connector stays nullable, so an absent committed connector remains null.
            var currentConnector = MapConnector(currentFrame, sessionContextId, catalog).GetValueOrDefault();
            var committedConnector = MapConnector(nextFrame, sessionContextId, catalog);

            // SingleOrDefault matches on all three keys; a null EquipmentConfigurations collection
            // gives null and falls through to creation, and two matching entries make it throw.
            var equipmentConfiguration = catalog.EquipmentConfigurations?.SingleOrDefault(c =>
                c.Id.FindRallaRiaId() == equipmentId && c.Connector1Id == currentConnector &&
                c.Connector2Id == committedConnector);

            if (equipmentConfiguration != null)
            {
                return equipmentConfiguration;
            }

            // A frame whose type is neither machine nor implement yields 0 for Connector1Id or
            // null for Connector2Id.
            var equipment = CreateEquipmentConfiguration(catalog, equipmentId);
            equipment.Connector1Id = currentConnector;
            equipment.Connector2Id = committedConnector;

            return equipment;
        }

        /// <summary>
        /// Looks up by the implement configuration's RallaRia id, and a null configuration gives a
        /// null id, so a new entry is created. Only Connector1Id is written, and it becomes 0 when
        /// the connector mapper returns null.
        /// </summary>
        public EquipmentConfiguration Map(DefinedTypeValue hitchTypeValue, ImplementConfiguration implementConfiguration,
            Catalog catalog)
        {
            var implementConfigurationId = implementConfiguration?.Id.FindRallaRiaId();
            var equipmentConfiguration =
                GetOrCreateEquipmentConfiguration(catalog, implementConfigurationId);
            var connector1 = _connectorMapper.Map(catalog, hitchTypeValue, implementConfiguration);

            equipmentConfiguration.Connector1Id = connector1?.Id.ReferenceId ?? 0;
            return equipmentConfiguration;
        }

        /// <summary>
        /// Same steps as the implement overload, using a machine configuration.
        /// </summary>
        public EquipmentConfiguration Map(DefinedTypeValue hitchTypeValue, MachineConfiguration machineConfig,
            Catalog catalog)
        {
            var machineConfigurationId = machineConfig?.Id.FindRallaRiaId();
            var equipmentConfiguration = GetOrCreateEquipmentConfiguration(catalog, machineConfigurationId);
            var connector1 = _connectorMapper.Map(catalog, hitchTypeValue, machineConfig);

            equipmentConfiguration.Connector1Id = connector1?.Id.ReferenceId ?? 0;
            return equipmentConfiguration;
        }

        /// <summary>
        /// FirstOrDefault means the first of several matching entries wins; with a null id no
        /// lookup runs and the new entry is created under Guid.Empty.
        /// </summary>
        private EquipmentConfiguration GetOrCreateEquipmentConfiguration(Catalog catalog,
            Guid? equipmentId)
        {
            var equipmentConfig =
                equipmentId != null
                    ? catalog.EquipmentConfigurations?.FirstOrDefault(
                        c => c.Id.FindRallaRiaId() == equipmentId.Value)
                    : null;

            return equipmentConfig ?? CreateEquipmentConfiguration(catalog, equipmentId ?? Guid.Empty);
        }

        private EquipmentConfiguration CreateEquipmentConfiguration(Catalog catalog, Guid equipmentId)
        {
            var equipmentConfiguration = new EquipmentConfiguration();
            equipmentConfiguration.Id.UniqueIds.Add(_uniqueIdMapper.Map(equipmentId));
            catalog.AddToCollection(equipmentConfiguration);
            return equipmentConfiguration;
        }

        /// <summary>
        /// Returns the connector reference id for a machine or implement frame, and null for a null
        /// frame or any other frame type.
        /// </summary>
        private int? MapConnector(Frame frame, Guid sessionContextId, Catalog catalog)
        {
            if (frame == null)
            {
                return null;
            }

            var itemId = frame.EquipmentId != Guid.Empty
                ? frame.EquipmentId
                : _idGenerator.Generate(new object[] { sessionContextId, frame.Id, frame.EquipmentId });

            if (frame.FrameType == FrameType.Machine)
            {
                // When the machine mapper returns no device element, a null configuration is still
                // passed on to the connector mapper.
                var deviceElement = _machineMapper.Map(frame, itemId, catalog);
                var machineConfig =
                    deviceElement != null
                        ? _machineConfigurationMapper.Map(catalog, frame, itemId, deviceElement.Id.ReferenceId)
                        : null;

                var connector = _connectorMapper.Map(catalog, null, machineConfig);
                return connector.Id.ReferenceId;
            }

            if (frame.FrameType == FrameType.Implement)
            {
                var deviceElement = _implementMapper.Map(frame, itemId, catalog);
                var implementConfig =
                    deviceElement != null
                        ? _implementConfigurationMapper.Map(catalog, frame, itemId,
                            deviceElement.Id.ReferenceId)
                        : null;

                var connector = _connectorMapper.Map(catalog, null, implementConfig);
                return connector.Id.ReferenceId;
            }

            return null;
        }
    }
}
