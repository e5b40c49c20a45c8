/*
 * Builds or updates ADAPT machine configurations in a catalog, from either a setup machine or a
 * logged frame. Both entry points first look for a configuration tied to the source id and create
 * and register one when none exists. They then fold new GPS receiver offsets into the stored ones
 * through the value merger, so repeated exports of the same source enrich one configuration
 * instead of adding duplicates. Offsets read from the source have their sign adjusted before
 * merging, according to axle location, lateral side and vertical direction.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using AgGateway.ADAPT.ApplicationDataModel.Common;
using AgGateway.ADAPT.ApplicationDataModel.Equipment;
using AgGateway.ADAPT.ApplicationDataModel.Representations;
using RallaRia.CommonDataFramework.AdaptMapper.Extensions;
using RallaRia.CommonDataFramework.ObjectModel.Log;
using RallaRia.CommonDataFramework.ObjectModel.Setup;
using RallaRia.Representation.RepresentationSystem;
using MITEVEXCatalog = AgGateway.ADAPT.ApplicationDataModel.MITEVEX.Catalog;
using EnumerationMember = RallaRia.Representation.RepresentationSystem.EnumerationMember;

namespace RallaRia.CommonDataFramework.AdaptMapper.Export.Mappers
{
    public class MachineConfigurationMapper : IMachineConfigurationMapper
    {
        private readonly INumericRepresentationValueMapper _numericRepresentationValueMapper;
        private readonly IUniqueIdMapper _uniqueIdMapper;
        private readonly ITimeScopeMapper _timeScopeMapper;
        private readonly IValueMerger _valueMerger;

        public MachineConfigurationMapper() : this(
            new NumericRepresentationValueMapper(),
            new UniqueIdMapper(),
            new TimeScopeMapper(),
            new ValueMerger())
        {
        }

        public MachineConfigurationMapper(
                INumericRepresentationValueMapper numericRepresentationValueMapper,
                IUniqueIdMapper uniqueIdMapper,
                ITimeScopeMapper timeScopeMapper,
                IValueMerger valueMerger
            )
        {
            _numericRepresentationValueMapper = numericRepresentationValueMapper;
            _uniqueIdMapper = uniqueIdMapper;
            _timeScopeMapper = timeScopeMapper;
            _valueMerger = valueMerger;
        }

        /// <summary>
        /// Setup path: the lookup uses the caller's context, so one machine can own separate setup
        /// and documentation configurations. A null machine returns null; a missing definition or
        /// missing settings just give null offsets to the merger and a Rear origin axle.
        /// </summary>
        public MachineConfiguration Map(MITEVEXCatalog catalog, Machine machine, int machineReferenceId, Context isSetupOrDoc)
        {
            if (machine == null)
            {
                return null;
            }

            var machineConfig = catalog.FindDeviceConfiguration<MachineConfiguration>(machine.Id, isSetupOrDoc);
            if (machineConfig == null)
            {
                machineConfig = CreateMachineConfiguration(catalog, machine.Id, machineReferenceId);
            }

           var machineSettings = machine.MachineDefinition?.MachineSettings;

            machineConfig.GpsReceiverYOffset = _valueMerger.Merge(machineConfig.GpsReceiverYOffset, GetGpsReceiverYOffset(machineSettings));
            machineConfig.GpsReceiverXOffset = _valueMerger.Merge(machineConfig.GpsReceiverXOffset, GetGpsReceiverXOffset(machineSettings));
            machineConfig.GpsReceiverZOffset = _valueMerger.Merge(machineConfig.GpsReceiverZOffset, GetGpsReceiverZOffset(machineSettings));
            // Unlike the offsets, the axle location is not merged: it is recomputed and overwrites
            // any stored value on every call.
            machineConfig.OriginAxleLocation = GetAxleLocation(machineSettings);

            return machineConfig;

        }

        /// <summary>
        /// Frame path: the lookup always uses the documentation context and is keyed by the
        /// caller's frame guid rather than the frame's own id.
        /// </summary>
        public MachineConfiguration Map(
                MITEVEXCatalog catalog,
                Frame frame,
                Guid uniqueFrameId,
                int machineReferenceId
            )
        {
            var config = catalog.FindDeviceConfiguration<MachineConfiguration>(uniqueFrameId, Context.Documentation);

            if (config == null)
            {
                config = CreateMachineConfiguration(catalog, uniqueFrameId, machineReferenceId);
                // A newly created configuration carries two unique ids: the frame guid added
                // during creation and the frame's numeric id mapped as a long.
                config.Id.UniqueIds.Add(_uniqueIdMapper.Map<long>(frame.Id));
            }

            // Offsets and time scopes are replaced, not appended. Afterwards Offsets holds at most
            // the merged turn-radius entry, or nothing when the merge yields null, and TimeScopes
            // holds only the frame's last-modified validity range.
            config.Offsets = CreateOffsets(frame, config.Offsets);
            config.TimeScopes = new List<TimeScope>() { CreateLastModifiedTimeScope(frame, catalog) };
            SetGps(frame, config);

            // Without a non-steering axle, the stored origin axle location is left as it was.
            if (frame.NonSteeringAxle != null)
            {
                config.OriginAxleLocation = GetOriginAxleLocation(frame.NonSteeringAxle.EnumerationMember);
            }
            return config;
        }

        /// <summary>
        /// Registers the new configuration in the catalog at once, so the next lookup for the same
        /// id finds it instead of creating another. DeviceElementId links it to the device element
        /// whose reference id the caller passed.
        /// </summary>
        private MachineConfiguration CreateMachineConfiguration(MITEVEXCatalog catalog, Guid machineId, int machineReferenceId)
        {
            var deviceConfig = new MachineConfiguration();

            deviceConfig.Id.UniqueIds.Add(_uniqueIdMapper.Map<Guid>(machineId));
            deviceConfig.DeviceElementId = machineReferenceId;

            catalog.AddToCollection(deviceConfig);
            return deviceConfig;
        }

        private List<NumericRepresentationValue> CreateOffsets(Frame frame, List<NumericRepresentationValue> machineConfigOffsets)
        {
            // An existing offset counts as the same turn radius when its representation code
            // equals the frame's representation domain id. The first such match is merged with the
            // freshly mapped frame value.
            var machineConfigOffsetTurnRadius = machineConfigOffsets?.FirstOrDefault(o => o.Representation.Code == frame.TurnRadius.Representation.DomainId);

            var frameOffsetTurnRadius = _numericRepresentationValueMapper.Map(frame.TurnRadius);
            var result = new List<NumericRepresentationValue>();
            var nullableOffset = _valueMerger.Merge(machineConfigOffsetTurnRadius, frameOffsetTurnRadius);
            if (nullableOffset != null)
            {
                result.Add(nullableOffset);
            }

            return result;
        }

        private TimeScope CreateLastModifiedTimeScope(Frame frame, MITEVEXCatalog catalog)
        {
            return _timeScopeMapper.Map(frame.LastModified, catalog, DateContextEnum.ValidityRange);
        }

        private void SetGps(Frame frame, MachineConfiguration machineConfig)
        {
            // Receiver offsets change only when the frame carries a GPS offset; otherwise the
            // stored X, Y and Z values stay untouched.
            if (frame.GPS?.GpsOffset != null)
                {
                var receiverVerticalOffset = _numericRepresentationValueMapper.Map(frame.GPS.GpsOffset.Height);

                if (receiverVerticalOffset != null)
                {
                    // The frame's height is negated before merging, so a height of 1.2 is stored
                    // as a Z offset of -1.2, the same vertical sign the setup path produces.
                    receiverVerticalOffset.Value.Value *= -1;
            }

                machineConfig.GpsReceiverZOffset = _valueMerger.Merge(machineConfig.GpsReceiverZOffset, receiverVerticalOffset);
                machineConfig.GpsReceiverXOffset = _valueMerger.Merge(machineConfig.GpsReceiverXOffset, _numericRepresentationValueMapper.Map(frame.GPS.GpsOffset.InlineOffset));
                machineConfig.GpsReceiverYOffset = _valueMerger.Merge(machineConfig.GpsReceiverYOffset, _numericRepresentationValueMapper.Map(frame.GPS.GpsOffset.LateralOffset));
            }
        }

        private static OriginAxleLocationEnum GetAxleLocation(MachineSettings machineSettings)
        {
            // A missing settings object, missing offsets or a missing axle location all count as
            // the rear axle. Any member other than the rear axle gives Front.
            if (machineSettings?.Offsets?.NonSteeringAxleLocation == null
                || machineSettings.Offsets.NonSteeringAxleLocation.EnumerationMember ==
                DefinedTypeEnumerationInstanceList.dtiRearAxle)
            {
                return OriginAxleLocationEnum.Rear;
            }
            return OriginAxleLocationEnum.Front;
        }

        /// <summary>
        /// Maps the GPS-to-non-steering-axle distance. When that axle is the front axle the sign is
        /// reversed, so 2.5 becomes -2.5; a rear or missing axle location keeps it at 2.5.
        /// </summary>
        private NumericRepresentationValue GetGpsReceiverXOffset(MachineSettings machineSettings)
        {
            if (machineSettings?.Offsets == null)
            {
                return null;
            }

            var offset = _numericRepresentationValueMapper.Map(machineSettings.Offsets.GPSToNonSteeringAxleOffset);

            if (offset?.Value != null &&
                machineSettings.Offsets.NonSteeringAxleLocation != null &&
                machineSettings.Offsets.NonSteeringAxleLocation.EnumerationMember ==
                DefinedTypeEnumerationInstanceList.dtiFrontAxle)
            {
                // As with the Z offset, the sign flips only when the mapped offset is present.
                offset.Value.Value *= -1;
            }

            return offset;
        }

        private NumericRepresentationValue GetGpsReceiverZOffset(MachineSettings machineSettings)
        {
            if (machineSettings?.Offsets == null)
            {
                return null;
            }

            // The vertical offset is always negated when present, so 0.8 becomes -0.8 before the
            // merger sees it.
            var numericRepresentationValue = _numericRepresentationValueMapper.Map(machineSettings.Offsets.MachineReceiverVerticalOffset);
            if (numericRepresentationValue?.Value != null)
            {
                numericRepresentationValue.Value.Value *= -1;
            }

            return numericRepresentationValue;
        }

        /// <summary>
        /// Lateral receiver offset: a left lateral type reverses the sign, so 0.4 becomes -0.4. A
        /// missing type or any other type keeps the mapped sign.
        /// </summary>
        private NumericRepresentationValue GetGpsReceiverYOffset(MachineSettings machineSettings)
        {
            if (machineSettings?.Offsets == null)
            {
                return null;
            }

            var offset = machineSettings.Offsets.ReceiverOffset;
            var numericRepresentationValue = _numericRepresentationValueMapper.Map(offset);

            if (numericRepresentationValue?.Value != null &&
                machineSettings.Offsets.LateralOffsetType != null &&
                machineSettings.Offsets.LateralOffsetType.EnumerationMember ==
                DefinedTypeEnumerationInstanceList.dtiLateralLeft)
            {
                numericRepresentationValue.Value.Value *= -1;
            }

            return numericRepresentationValue;
        }

        /// <summary>
        /// Frame-path counterpart of GetAxleLocation, but it tests only for the front axle, so any
        /// other member, null included, maps to Rear.
        /// </summary>
        private OriginAxleLocationEnum GetOriginAxleLocation(EnumerationMember enumerationMember)
        {
            if (enumerationMember == DefinedTypeEnumerationInstanceList.dtiFrontAxle)
            {
                return OriginAxleLocationEnum.Front;
            }
            return OriginAxleLocationEnum.Rear;
        }
    }
}
