// Stand-in for the AgGateway ADAPT framework, which is not served: written from this project's callers only.

namespace AgGateway.ADAPT.ApplicationDataModel.Equipment
{
    using AgGateway.ADAPT.ApplicationDataModel.Representations;

    /// <summary>
    /// The configuration of a machine.
    /// </summary>
    public class MachineConfiguration : DeviceElementConfiguration
    {
        public OriginAxleLocationEnum OriginAxleLocation { get; set; }

        public NumericRepresentationValue GpsReceiverXOffset { get; set; }

        public NumericRepresentationValue GpsReceiverYOffset { get; set; }

        public NumericRepresentationValue GpsReceiverZOffset { get; set; }
    }
}
