/*
 * Converts ADAPT equipment reference points and offset values into the framework's reference point
 * and receiver offset objects, handing number conversion to a variable number mapper. For a
 * reference point, the sign of the Y offset becomes a separate left, right or center lateral type,
 * while the mapped lateral distance keeps only its magnitude. The X offset becomes the inline
 * offset.
 */
namespace RallaRia.CommonDataFramework.AdaptMapper.Import.Mappers
{
    using System;
    using AgGateway.ADAPT.ApplicationDataModel.Representations;
    using RallaRia.CommonDataFramework.ObjectModel.Setup;
    using RallaRia.Representation.RepresentationSystem;
    using AdaptReferencePoint = AgGateway.ADAPT.ApplicationDataModel.Equipment.ReferencePoint;

    public class ReferencePointMapper : IReferencePointMapper
    {
        private readonly IVariableNumberMapper _variableNumberMapper;

        public ReferencePointMapper()
            : this(new VariableNumberMapper())
        {
        }

        public ReferencePointMapper(IVariableNumberMapper variableNumberMapper)
        {
            _variableNumberMapper = variableNumberMapper;
        }

        /// <summary>
        /// Maps each value independently through the variable number mapper; the GPS receiver Z
        /// offset becomes the vertical receiver-to-cutting-edge offset.
        /// </summary>
        public ImplementOffsetReceiverPoint MapToOffsetReceiverPoint(
            NumericRepresentationValue gpsReceiverZOffset,
            NumericRepresentationValue inlineOffset,
            NumericRepresentationValue lateralOffset)
        {
            return new ImplementOffsetReceiverPoint
            {
                VerticalReceiverToCuttingEdgeOffset = _variableNumberMapper.Map(gpsReceiverZOffset),
                InlineOffset = _variableNumberMapper.Map(inlineOffset),
                LateralOffset = _variableNumberMapper.Map(lateralOffset)
            };
        }

        public ReferencePoint Map(AdaptReferencePoint referencePoint)
        {
            // A null reference point yields null rather than an empty ReferencePoint.
            if (referencePoint == null)
            {
                return null;
            }

            // The type has to come from the signed Y offset before the absolute value is taken, or
            // the side would be lost; for example, a Y offset of -1.5 gives a left type and a
            // lateral offset of 1.5.
            var lateralOffsetType = GetLateralOffsetType(referencePoint.YOffset);

            // cdf dictates the lateral offset should be passed as an absolute value. Only the
            // mapped value is changed, so the source reference point keeps its sign.
            var lateralOffset = _variableNumberMapper.Map(referencePoint.YOffset);
            // Without this check a missing Y offset would throw here; in that case the lateral
            // offset stays null and only the type (also null) is set.
            if (lateralOffset != null)
            {
                lateralOffset.SourceValue = Math.Abs(lateralOffset.SourceValue);
            }

            return new ReferencePoint
            {
                InlineOffset = _variableNumberMapper.Map(referencePoint.XOffset),
                LateralOffset = lateralOffset,
                LateralOffsetType = lateralOffsetType
            };
        }

        /// <summary>
        /// Returns null when there is no offset or no value, which leaves the mapped reference
        /// point without a lateral type.
        /// </summary>
        private static DefinedTypeValue GetLateralOffsetType(NumericRepresentationValue lateralOffset)
        {
            if (lateralOffset == null || lateralOffset.Value == null)
            {
                return null;
            }

            // Both the representation and its value are checked for null above.
            if (lateralOffset.Value.Value > 0d) // offset to right of hitch
            {
                return new DefinedTypeValue(RepresentationInstanceList.dtLateralOffsetType, DefinedTypeEnumerationInstanceList.dtiLateralRight);
            }

            if (lateralOffset.Value.Value < 0d) // offset to left of hitch
            {
                return new DefinedTypeValue(RepresentationInstanceList.dtLateralOffsetType, DefinedTypeEnumerationInstanceList.dtiLateralLeft);
            }

            // center of hitch
            return new DefinedTypeValue(RepresentationInstanceList.dtLateralOffsetType, DefinedTypeEnumerationInstanceList.dtiLateralCenter);
        }
    }
}
