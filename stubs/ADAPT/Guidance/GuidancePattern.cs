// Stand-in for the AgGateway ADAPT framework, which is not served: written from this project's callers only.

namespace AgGateway.ADAPT.ApplicationDataModel.Guidance
{
    using AgGateway.ADAPT.ApplicationDataModel.Common;
    using AgGateway.ADAPT.ApplicationDataModel.CommonTypes;
    using AgGateway.ADAPT.ApplicationDataModel.Logistics;
    using AgGateway.ADAPT.ApplicationDataModel.Representations;
    using AgGateway.ADAPT.ApplicationDataModel.Shapes;

    /// <summary>
    /// A guidance pattern.
    /// </summary>
    public abstract class GuidancePattern
    {
        public CompoundIdentifier Id { get; set; } = CompoundIdentifierFactory.Instance.Create();

        public MultiPolygon BoundingPolygon { get; set; }

        public string Description { get; set; }

        public GuidanceExtensionEnum Extension { get; set; }

        public GpsSource GpsSource { get; set; }

        public GuidancePatternTypeEnum GuidancePatternType { get; set; }

        public string OriginalEpsgCode { get; set; }

        /// <summary>
        /// PropagationDirectionEnum in this stub has only RightOnly, while ADAPT's also offers
        /// LeftOnly, BothDirections and NoPropagation.
        /// </summary>
        public PropagationDirectionEnum PropagationDirection { get; set; }

        public NumericRepresentationValue SwathWidth { get; set; }
    }
}
