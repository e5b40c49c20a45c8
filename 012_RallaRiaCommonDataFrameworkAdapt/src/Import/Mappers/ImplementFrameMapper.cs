/*
 * Converts an ADAPT implement configuration into an implement Frame for the setup model. Name,
 * description, serial number, model and equipment type come from the related device element and
 * device model in the catalog. A configuration whose device element carries a Setup context item
 * is skipped and yields null. Most distances are picked out of the configuration's flat Offsets
 * list by representation code and converted through the injected number mapper. The drop point,
 * GPS offset, widths, length, track spacing and turn radius come from their own configuration
 * properties. The GPS record is attached after the frame exists because it points back to it.
 */
using System;
using System.Linq;
using AgGateway.ADAPT.ApplicationDataModel.MITEVEX;
using AgGateway.ADAPT.ApplicationDataModel.Common;
using AgGateway.ADAPT.ApplicationDataModel.Equipment;
using AgGateway.ADAPT.ApplicationDataModel.Representations;
using AgGateway.ADAPT.Representation.RepresentationSystem;
using AgGateway.ADAPT.Representation.RepresentationSystem.ExtensionMethods;
using RallaRia.CommonDataFramework.AdaptMapper.Extensions;
using RallaRia.CommonDataFramework.AdaptMapper.Import.Converters;
using RallaRia.CommonDataFramework.ObjectModel.Log;
using RallaRia.CommonDataFramework.ObjectModel.Setup;
using RallaRia.Representation.RepresentationSystem;
using NumericRepresentation = AgGateway.ADAPT.Representation.RepresentationSystem.NumericRepresentation;
using RepresentationInstanceList = AgGateway.ADAPT.Representation.RepresentationSystem.RepresentationInstanceList;
using ReferencePoint = AgGateway.ADAPT.ApplicationDataModel.Equipment.ReferencePoint;

namespace RallaRia.CommonDataFramework.AdaptMapper.Import.Mappers
{
    public class ImplementFrameMapper : IImplementFrameMapper
    {
        private readonly IVariableNumberMapper _variableNumberMapper;
        private readonly IOutOfBoxDataConverter _outOfBoxConverter;

        /// <summary>
        /// Uses the concrete number mapper and out-of-box converter; the second constructor accepts
        /// substitutes.
        /// </summary>
        public ImplementFrameMapper()
            : this(new VariableNumberMapper(), new OutOfBoxDataConverter())
        {
        }

        public ImplementFrameMapper(IVariableNumberMapper variableNumberMapper, IOutOfBoxDataConverter outOfBoxConverter)
        {
            _variableNumberMapper = variableNumberMapper;
            _outOfBoxConverter = outOfBoxConverter;
        }

        public Frame Map(Catalog catalog, ImplementConfiguration implementConfiguration)
        {
            if (implementConfiguration == null)
                return null;

            // SingleOrDefault throws on duplicate device element ids and gives null when none
            // matches. A missing element leaves description, name, model, serial number and
            // equipment type null, and the equipment id Guid.Empty.
            var relatedImplement = catalog.DeviceElements.SingleOrDefault(x => x.Id.ReferenceId == implementConfiguration.DeviceElementId);
            // an implement marked as setup context is not converted to a frame
            var isSetupOrDoc = relatedImplement?.ContextItems?.FirstOrDefault(ci => ci.Code == ContextItemCodes.IsSetupOrDoc);
            // Only the value Setup suppresses the frame; any other value, or no such context item,
            // lets mapping continue.
            if (isSetupOrDoc != null)
            {
                if (isSetupOrDoc.Value == Context.Setup.ToString())
                    return null;
            }

            // The model is looked up only through the device element, so without an element the
            // frame has no model description.
            var relatedModel = relatedImplement != null ? catalog.DeviceModels.SingleOrDefault(x => x.Id.ReferenceId == relatedImplement.DeviceModelId) : null;

            var frame = new Frame
                {
                    Id = implementConfiguration.Id.FindRallaRiaLongId(),
                    Description = relatedImplement != null ? relatedImplement.Description : null,
                    DropPoint = CreateDropPoint(implementConfiguration.ControlPoint),
                    EquipmentId = relatedImplement != null ? relatedImplement.Id.FindRallaRiaId() : Guid.Empty,
                    EquipmentType = relatedImplement != null ? _outOfBoxConverter.ConvertImplementType(relatedImplement.DeviceClassification) : null,
                    FrameType = FrameType.ImplementFrame,
                    FrontOffset = CreateOffset(implementConfiguration, RepresentationInstanceList.vrImplementFrontOffset),
                    LastModified = implementConfiguration.TimeScopes.GetLastModified(),
                    LastModifiedDate = implementConfiguration.TimeScopes.GetLastModified(),
                    Model = relatedModel != null ? relatedModel.Description : null,
                    Name = relatedImplement != null ? relatedImplement.Description : null,
                    PhysicalLength = CreateOffset(implementConfiguration, RepresentationInstanceList.vrImplementLength),
                    SerialNumber = relatedImplement != null ? relatedImplement.SerialNumber : null,
                    ReceiverOffset = new Offset()
                    {
                        Height = CreateOffset(implementConfiguration, RepresentationInstanceList.vrImplementVerticalReceiverToCuttingEdgeOffset),
                        InlineOffset = CreateOffset(implementConfiguration, RepresentationInstanceList.vrInlineConnectionPointToReceiverOffset),
                        LateralOffset = CreateOffset(implementConfiguration, RepresentationInstanceList.vrLateralConnectionPointToReceiverOffset),
                    },
                    RowWidth = CreateOffset(implementConfiguration, RepresentationInstanceList.vrRowWidth),
                };

            // Created after the initializer so the GPS can hold a reference to the frame, giving a
            // two-way link between Frame and GPS.
            frame.GPS = new GPS
                {
                    Frame = frame,
                    GpsOffset = CreateGpsOffset(implementConfiguration.Offsets),
                };

            // Runs last and fills the five size and turn values from the configuration's own
            // properties rather than from Offsets.
            AddRelatedConnectorsAndImplementConfigurationProperties(frame, implementConfiguration);

            return frame;
        }

        /// <summary>
        /// Each axis is found by comparing codes with the ADAPT representation converted to its
        /// model form. SingleOrDefault throws if two entries share a code, and a missing axis
        /// passes null to the mapper.
        /// </summary>
        private Offset CreateGpsOffset(System.Collections.Generic.List<NumericRepresentationValue> offsets)
        {
            var composedVerticalOffset = offsets.SingleOrDefault(x => x.Representation.Code == RepresentationInstanceList.vrVerticalOffset.ToModelRepresentation().Code);
            var composedInlineOffset = offsets.SingleOrDefault(x => x.Representation.Code == RepresentationInstanceList.vrInlineOffset.ToModelRepresentation().Code);
            var composedLateralOffset = offsets.SingleOrDefault(x => x.Representation.Code == RepresentationInstanceList.vrLateralOffset.ToModelRepresentation().Code);

            return new Offset
                {
                    Height = _variableNumberMapper.Map(composedVerticalOffset),
                    InlineOffset = _variableNumberMapper.Map(composedInlineOffset),
                    LateralOffset = _variableNumberMapper.Map(composedLateralOffset),
                };
        }

        /// <summary>
        /// Maps the control point's X, Y and Z to inline, lateral and height. A null control point
        /// gives no drop point at all rather than an empty Offset.
        /// </summary>
        private Offset CreateDropPoint(ReferencePoint controlPoint)
        {
            if (controlPoint == null)
                return null;

            return new Offset
            {
                InlineOffset = _variableNumberMapper.Map(controlPoint.XOffset),
                LateralOffset = _variableNumberMapper.Map(controlPoint.YOffset),
                Height = _variableNumberMapper.Map(controlPoint.ZOffset)
            };
        }

        /// <summary>
        /// Shared lookup for single offsets. It matches by representation code, so Offsets must not
        /// hold two values with the same code. A value absent from the list is passed to the mapper
        /// as null.
        /// </summary>
        private VariableNumber CreateOffset(ImplementConfiguration implementConfiguration, NumericRepresentation numericRepresentation)
        {
            var offset = implementConfiguration.Offsets.SingleOrDefault(x => x.Representation.Code == numericRepresentation.ToModelRepresentation().Code);
            return _variableNumberMapper.Map(offset);
        }

        private void AddRelatedConnectorsAndImplementConfigurationProperties(Frame frame, ImplementConfiguration implementConfiguration)
        {
            frame.ImplementLength = _variableNumberMapper.Map(implementConfiguration.ImplementLength);
            frame.ImplementWidth = _variableNumberMapper.Map(implementConfiguration.Width);
            frame.PhysicalWidth = _variableNumberMapper.Map(implementConfiguration.PhysicalWidth);
            frame.TrackSpacing = _variableNumberMapper.Map(implementConfiguration.TrackSpacing);
            frame.TurnRadius = _variableNumberMapper.Map(implementConfiguration.InGroundTurnRadius);
        }
    }
}
