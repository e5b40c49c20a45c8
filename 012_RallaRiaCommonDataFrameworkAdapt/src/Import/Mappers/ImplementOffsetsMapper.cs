/*
 * Builds RallaRia implement offsets from an ADAPT implement configuration. The control point,
 * implement length and vertical cutting-edge offset are taken straight from configuration
 * properties. The front offset, both connection-point-to-receiver offsets and the inline
 * rear-connection-point offset are found in the configuration's generic Offsets list, matched by
 * their ADAPT representation converted with ToModelRepresentation. The receiver point merges the
 * GPS receiver Z offset with the inline and lateral receiver offsets into one reference point. The
 * rear connection point pairs the configuration's YOffset with an inline value from that same
 * list.
 */
namespace RallaRia.CommonDataFramework.AdaptMapper.Import.Mappers
{
    using AgGateway.ADAPT.ApplicationDataModel.Equipment;
    using AgGateway.ADAPT.Representation.RepresentationSystem.ExtensionMethods;
    using RallaRia.CommonDataFramework.AdaptMapper.Extensions;
    using RallaRia.CommonDataFramework.ObjectModel.Setup;

    using RepresentationInstanceList = AgGateway.ADAPT.Representation.RepresentationSystem.RepresentationInstanceList;
    using ReferencePoint = RallaRia.CommonDataFramework.ObjectModel.Setup.ReferencePoint;

    public class ImplementOffsetsMapper : IImplementOffsetsMapper
    {
        private readonly IReferencePointMapper _referencePointMapper;
        private readonly IVariableNumberMapper _variableNumberMapper;

        /// <summary>
        /// Wires the default reference-point and variable-number mappers. The other constructor
        /// lets callers supply their own implementations.
        /// </summary>
        public ImplementOffsetsMapper()
            : this(new ReferencePointMapper(), new VariableNumberMapper())
        {
        }

        public ImplementOffsetsMapper(IReferencePointMapper referencePointMapper, IVariableNumberMapper variableNumberMapper)
        {
            _referencePointMapper = referencePointMapper;
            _variableNumberMapper = variableNumberMapper;
        }

        /// <summary>
        /// implementConfiguration and its Offsets list are dereferenced with no null check, so both
        /// must be non-null. Each property comes from one mapper call, and the properties do not
        /// depend on each other's results.
        /// </summary>
        public ImplementOffsets Map(ImplementConfiguration implementConfiguration)
        {
            return new ImplementOffsets
            {
                ControlPoint = _referencePointMapper.Map(implementConfiguration.ControlPoint),
                ImplementLength = _variableNumberMapper.Map(implementConfiguration.ImplementLength),
                FrontOffset = _variableNumberMapper.Map(implementConfiguration.Offsets.GetOffset(RepresentationInstanceList.vrImplementFrontOffset.ToModelRepresentation())),
                ReceiverPoint = _referencePointMapper.MapToOffsetReceiverPoint(
                    implementConfiguration.GPSReceiverZOffset,
                    implementConfiguration.Offsets.GetOffset(RepresentationInstanceList.vrInlineConnectionPointToReceiverOffset.ToModelRepresentation()),
                    implementConfiguration.Offsets.GetOffset(RepresentationInstanceList.vrLateralConnectionPointToReceiverOffset.ToModelRepresentation())),
                VerticalCuttingEdgeToInGroundOffset = _variableNumberMapper.Map(implementConfiguration.VerticalCuttingEdgeZOffset),
                RearConnectionPointOffset = CreateRearConnectionPointOffset(implementConfiguration.YOffset, implementConfiguration.Offsets)
            };
        }

        /// <summary>
        /// The lateral part comes from the configuration's YOffset and is tagged with the RallaRia
        /// rear-connection-point lateral representation. Only the inline part is looked up in the
        /// Offsets list.
        /// </summary>
        private ReferencePoint CreateRearConnectionPointOffset(AgGateway.ADAPT.ApplicationDataModel.Representations.NumericRepresentationValue yOffset, System.Collections.Generic.List<AgGateway.ADAPT.ApplicationDataModel.Representations.NumericRepresentationValue> offsets)
        {
            // offsets is passed straight from the configuration and searched without a null check,
            // so it must be non-null here.
            return new ReferencePoint
            {
                LateralOffset = _variableNumberMapper.Map(yOffset, RallaRia.Representation.RepresentationSystem.RepresentationInstanceList.vrLateralRearConnectionPointToConnectionPointOffset),
                InlineOffset = _variableNumberMapper.Map(offsets.GetOffset(RepresentationInstanceList.vrInlineRearConnectionPointToConnectionPointOffset.ToModelRepresentation()))
            };
        }
    }
}
