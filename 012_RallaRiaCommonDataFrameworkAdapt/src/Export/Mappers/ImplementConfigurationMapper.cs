/*
 * Each Map overload first looks the configuration up in the catalog by id and context. When none
 * is found, it creates one through CreateImplementConfiguration, which adds it to the catalog at
 * once. It then overwrites the description, control point, dimensions and the whole Offsets list
 * on every call, so mapping the same id twice leaves the values of the last call. The frame path
 * reads logged frame values and uses the offset mapper for the control point; the setup path reads
 * implement settings and uses the reference point mapper. CreateOffsets converts each given value
 * and drops the ones that map to null.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using AgGateway.ADAPT.ApplicationDataModel.MITEVEX;
using AgGateway.ADAPT.ApplicationDataModel.Common;
using AgGateway.ADAPT.ApplicationDataModel.Equipment;
using AgGateway.ADAPT.ApplicationDataModel.Representations;
using AgGateway.ADAPT.Representation.RepresentationSystem;
using AgGateway.ADAPT.Representation.RepresentationSystem.ExtensionMethods;
using RallaRia.CommonDataFramework.AdaptMapper.Extensions;
using RallaRia.CommonDataFramework.ObjectModel.Log;
using RallaRia.CommonDataFramework.ObjectModel.Setup;
using VariableNumber = RallaRia.Representation.RepresentationSystem.VariableNumber;
using AdaptNumericRepresentation = AgGateway.ADAPT.Representation.RepresentationSystem.NumericRepresentation;

namespace RallaRia.CommonDataFramework.AdaptMapper.Export.Mappers
{
    /// <summary>
    /// Builds or updates the implement configuration in the catalog from a logged frame or from a
    /// setup implement definition. Offsets kept in the Offsets list are tagged with the
    /// representation the import looks them up by.
    /// </summary>
    public class ImplementConfigurationMapper : IImplementConfigurationMapper
    {
        private readonly INumericRepresentationValueMapper _numericRepresentationValueMapper;
        private readonly IUniqueIdMapper _uniqueIdMapper;
        private readonly ITimeScopeMapper _timeScopeMapper;
        private readonly IOffsetMapper _offsetMapper;
        private readonly IReferencePointMapper _referencePointMapper;

        /// <summary>
        /// Wires in the default concrete mappers.
        /// </summary>
        public ImplementConfigurationMapper() : this(
            new NumericRepresentationValueMapper(),
            new UniqueIdMapper(),
            new TimeScopeMapper(),
            new OffsetMapper(),
            new ReferencePointMapper())
        {
        }

        public ImplementConfigurationMapper(
                INumericRepresentationValueMapper numericRepresentationValueMapper,
                IUniqueIdMapper uniqueIdMapper,
                ITimeScopeMapper timeScopeMapper,
                IOffsetMapper offsetMapper,
                IReferencePointMapper referencePointMapper)
        {
            _numericRepresentationValueMapper = numericRepresentationValueMapper;
            _uniqueIdMapper = uniqueIdMapper;
            _timeScopeMapper = timeScopeMapper;
            _offsetMapper = offsetMapper;
            _referencePointMapper = referencePointMapper;
        }

        /// <summary>
        /// Frames are looked up in the documentation context, keyed by the unique frame id.
        /// </summary>
        public ImplementConfiguration Map(Catalog catalog, Frame frame, Guid uniqueFrameId, int implementReferenceId)
        {
            // The frame path always searches the documentation context, whatever context the
            // caller works in.
            var config = catalog.FindDeviceConfiguration<ImplementConfiguration>(uniqueFrameId, Context.Documentation);
            if (config == null)
            {
                // The frame's own long id is added only on creation, so remapping a frame does not
                // add it again; a new configuration thus carries two unique ids, the Guid and the
                // long.
                config = CreateImplementConfiguration(catalog, uniqueFrameId, implementReferenceId);
                config.Id.UniqueIds.Add(_uniqueIdMapper.Map<long>(frame.Id));
            }

            // These assignments run for found and new configurations alike, replacing what an
            // earlier call wrote.
            config.Description = frame.Description;
            config.ControlPoint = _offsetMapper.Map(frame.DropPoint);
            config.ImplementLength = _numericRepresentationValueMapper.Map(frame.ImplementLength);
            config.Width = _numericRepresentationValueMapper.Map(frame.ImplementWidth);
            config.PhysicalWidth = _numericRepresentationValueMapper.Map(frame.PhysicalWidth);
            config.TrackSpacing = _numericRepresentationValueMapper.Map(frame.TrackSpacing);
            config.InGroundTurnRadius = _numericRepresentationValueMapper.Map(frame.TurnRadius);
            // Nine candidate offsets are passed in. The ?. chains turn a missing ReceiverOffset,
            // GPS or GpsOffset into null inputs instead of exceptions, and any value that maps to
            // null is left out of the list.
            config.Offsets = CreateOffsets(
                Tuple.Create(frame.FrontOffset, RepresentationInstanceList.vrImplementFrontOffset),
                Tuple.Create(frame.PhysicalLength, RepresentationInstanceList.vrImplementLength),
                Tuple.Create(frame.RowWidth, RepresentationInstanceList.vrRowWidth),
                Tuple.Create(frame.ReceiverOffset?.Height, RepresentationInstanceList.vrImplementVerticalReceiverToCuttingEdgeOffset),
                Tuple.Create(frame.ReceiverOffset?.InlineOffset, RepresentationInstanceList.vrInlineConnectionPointToReceiverOffset),
                Tuple.Create(frame.ReceiverOffset?.LateralOffset, RepresentationInstanceList.vrLateralConnectionPointToReceiverOffset),
                Tuple.Create(frame.GPS?.GpsOffset?.Height, RepresentationInstanceList.vrVerticalOffset),
                Tuple.Create(frame.GPS?.GpsOffset?.InlineOffset, RepresentationInstanceList.vrInlineOffset),
                Tuple.Create(frame.GPS?.GpsOffset?.LateralOffset, RepresentationInstanceList.vrLateralOffset));
            // Replaces any earlier time scopes with a single last modified range.
            config.TimeScopes = new List<TimeScope> { _timeScopeMapper.Map(frame.LastModified, catalog, DateContextEnum.ValidityRange) };

            return config;
        }

        /// <summary>
        /// Reuses the configuration that matches both the implement id and the context. A missing
        /// definition leaves the configuration's values empty.
        /// </summary>
        public ImplementConfiguration Map(Catalog catalog, ImplementDefinition implementDefinition, Implement cdfImplement,
            int implementReferenceId, Context isSetupOrDoc)
        {
            // A null implement gives null and leaves the catalog unchanged.
            if (cdfImplement == null)
            {
                return null;
            }

            // Unlike the frame path, the caller chooses the context to search, and no long id is
            // added.
            var config = catalog.FindDeviceConfiguration<ImplementConfiguration>(cdfImplement.Id, isSetupOrDoc)
                ?? CreateImplementConfiguration(catalog, cdfImplement.Id, implementReferenceId);

            // A missing definition, settings or offsets object carries through as null via the ?.
            // chains below.
            var settings = implementDefinition?.ImplementSettings;
            var offsets = settings?.Offsets;

            config.Description = cdfImplement.Name;
            config.ControlPoint = _referencePointMapper.Map(offsets?.ControlPoint);
            config.ImplementLength = _numericRepresentationValueMapper.Map(offsets?.ImplementLength);
            // Here the receiver's vertical offset and the rear connection's lateral offset go to
            // dedicated properties, while the frame path keeps its receiver height in the Offsets
            // list.
            config.GPSReceiverZOffset = _numericRepresentationValueMapper.Map(offsets?.ReceiverPoint?.VerticalReceiverToCuttingEdgeOffset);
            config.VerticalCuttingEdgeZOffset = _numericRepresentationValueMapper.Map(offsets?.VerticalCuttingEdgeToInGroundOffset);
            config.YOffset = _numericRepresentationValueMapper.Map(offsets?.RearConnectionPointOffset?.LateralOffset);
            config.Width = _numericRepresentationValueMapper.Map(settings?.ImplementWidth?.Width);
            config.PhysicalWidth = _numericRepresentationValueMapper.Map(settings?.PhysicalImplementWidth);
            config.TrackSpacing = _numericRepresentationValueMapper.Map(settings?.TrackSpacing?.Width);
            config.InGroundTurnRadius = _numericRepresentationValueMapper.Map(settings?.InGroundTurnRadius);
            // Only four candidates here; the receiver offsets use the same representations as in
            // the frame path, so both paths tag them alike.
            config.Offsets = CreateOffsets(
                Tuple.Create(offsets?.FrontOffset, RepresentationInstanceList.vrImplementFrontOffset),
                Tuple.Create(offsets?.ReceiverPoint?.InlineOffset, RepresentationInstanceList.vrInlineConnectionPointToReceiverOffset),
                Tuple.Create(offsets?.ReceiverPoint?.LateralOffset, RepresentationInstanceList.vrLateralConnectionPointToReceiverOffset),
                Tuple.Create(offsets?.RearConnectionPointOffset?.InlineOffset, RepresentationInstanceList.vrInlineRearConnectionPointToConnectionPointOffset));

            return config;
        }

        /// <summary>
        /// Adds the configuration to the catalog before returning, so the caller's changes land on
        /// the catalog entry.
        /// </summary>
        private ImplementConfiguration CreateImplementConfiguration(Catalog catalog, Guid implementId, int implementReferenceId)
        {
            var deviceConfig = new ImplementConfiguration();

            // The Guid passed in, the unique frame id or the implement id depending on the caller,
            // becomes the configuration's first unique id.
            deviceConfig.Id.UniqueIds.Add(_uniqueIdMapper.Map<Guid>(implementId));
            // Links the configuration to its implement's device element by reference id.
            deviceConfig.DeviceElementId = implementReferenceId;

            catalog.AddToCollection(deviceConfig);
            return deviceConfig;
        }

        /// <summary>
        /// Missing values are left out, so the list holds only the offsets that were given.
        /// </summary>
        private List<NumericRepresentationValue> CreateOffsets(params Tuple<VariableNumber, AdaptNumericRepresentation>[] offsets)
        {
            // Order follows the arguments, and all-missing input gives an empty list, not null;
            // for example, a frame with only FrontOffset and RowWidth yields two values in that
            // order.
            var result = new List<NumericRepresentationValue>();
            foreach (var offset in offsets)
            {
                var value = _numericRepresentationValueMapper.Map(offset.Item1);
                if (value == null)
                {
                    continue;
                }
                // The given representation replaces whatever the value mapper set, after
                // conversion to the model representation type.
                value.Representation = offset.Item2.ToModelRepresentation();
                result.Add(value);
            }
            return result;
        }
    }
}
