// Stand-in for the AgGateway ADAPT framework, which is not served: written from this project's callers only.

namespace AgGateway.ADAPT.ApplicationDataModel.Equipment
{
    using AgGateway.ADAPT.ApplicationDataModel.Representations;

    /// <summary>
    /// The configuration of a section.
    /// </summary>
    public class SectionConfiguration : DeviceElementConfiguration
    {
        public NumericRepresentationValue InlineOffset { get; set; }

        public NumericRepresentationValue LateralOffset { get; set; }

        public NumericRepresentationValue SectionWidth { get; set; }
    }
}
