// Stand-in for the AgGateway ADAPT framework, which is not served: written from this project's callers only.

namespace AgGateway.ADAPT.ApplicationDataModel.Equipment
{
    using AgGateway.ADAPT.ApplicationDataModel.Representations;

    /// <summary>
    /// A point given by its offsets from a reference.
    /// </summary>
    public class ReferencePoint
    {
        public NumericRepresentationValue XOffset { get; set; }

        public NumericRepresentationValue YOffset { get; set; }

        public NumericRepresentationValue ZOffset { get; set; }
    }
}
