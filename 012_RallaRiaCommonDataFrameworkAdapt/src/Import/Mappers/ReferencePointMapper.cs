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
        /// Each of the three values goes through the variable number mapper unchanged, so the
        /// receiver height becomes the vertical offset to the cutting edge.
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

        /// <summary>
        /// Returns null for a null reference point rather than an empty one.
        /// </summary>
        public ReferencePoint Map(AdaptReferencePoint referencePoint)
        {
            if (referencePoint == null)
            {
                return null;
            }

            // The side must be read before the value is made absolute below, otherwise a left
            // offset would always read as right.
            var lateralOffsetType = GetLateralOffsetType(referencePoint.YOffset);

            // cdf dictates the lateral offset should be passed as an absolute value
            if (referencePoint.YOffset != null && referencePoint.YOffset.Value != null)
            {
                // This writes back into the source reference point, so the caller's object also
                // loses its sign. Example: -1.5 m becomes 1.5 m with a left offset type.
                referencePoint.YOffset.Value.Value = Math.Abs(referencePoint.YOffset.Value.Value);
            }

            return new ReferencePoint
            {
                InlineOffset = _variableNumberMapper.Map(referencePoint.XOffset),
                LateralOffset = _variableNumberMapper.Map(referencePoint.YOffset),
                LateralOffsetType = lateralOffsetType
            };
        }

        /// <summary>
        /// The sign of the offset decides the side: positive is right, negative is left, and
        /// exactly zero is centre.
        /// </summary>
        private static DefinedTypeValue GetLateralOffsetType(NumericRepresentationValue lateralOffset)
        {
            if (lateralOffset == null)
            {
                return null;
            }

            // Only the representation itself is checked for null here, so a present offset with a
            // null value will throw.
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
