// Stand-in for the AgGateway ADAPT framework, which is not served: written from this project's callers only.

namespace AgGateway.ADAPT.ApplicationDataModel.Equipment
{
    using AgGateway.ADAPT.ApplicationDataModel.Representations;

    /// <summary>
    /// The configuration of an implement.
    /// </summary>
    public class ImplementConfiguration : DeviceElementConfiguration
    {
        public ReferencePoint ControlPoint { get; set; }

        public NumericRepresentationValue GPSReceiverZOffset { get; set; }

        public NumericRepresentationValue ImplementLength { get; set; }

        public NumericRepresentationValue InGroundTurnRadius { get; set; }

        public NumericRepresentationValue PhysicalWidth { get; set; }

        public NumericRepresentationValue TrackSpacing { get; set; }

        public NumericRepresentationValue VerticalCuttingEdgeZOffset { get; set; }

        public NumericRepresentationValue Width { get; set; }

        public NumericRepresentationValue YOffset { get; set; }
    }
}
