// Stand-in for the AgGateway ADAPT framework, which is not served: written from this project's callers only.

namespace AgGateway.ADAPT.ApplicationDataModel.ReferenceLayers
{
    using AgGateway.ADAPT.ApplicationDataModel.Prescriptions;

    /// <summary>
    /// What a reference layer holds.
    /// </summary>
    public enum ReferenceLayerTypeEnum
    {
        AppliedProduct,
        VectorPrescription
    }
}
