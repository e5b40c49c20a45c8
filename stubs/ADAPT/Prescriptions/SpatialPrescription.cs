// Stand-in for the AgGateway ADAPT framework, which is not served: written from this project's callers only.

namespace AgGateway.ADAPT.ApplicationDataModel.Prescriptions
{
    using AgGateway.ADAPT.ApplicationDataModel.Representations;
    using AgGateway.ADAPT.ApplicationDataModel.Shapes;

    /// <summary>
    /// A prescription laid over space.
    /// </summary>
    public abstract class SpatialPrescription : Prescription
    {
        public BoundingBox BoundingBox { get; set; }

        public NumericRepresentationValue LossOfGpsRate { get; set; }

        public NumericRepresentationValue OutOfFieldRate { get; set; }
    }
}
