// Stand-in for the AgGateway ADAPT framework, which is not served: written from this project's callers only.

namespace AgGateway.ADAPT.ApplicationDataModel.Prescriptions
{
    using System.Collections.Generic;

    /// <summary>
    /// A prescription in polygons.
    /// </summary>
    public class VectorPrescription : SpatialPrescription
    {
        public List<RxShapeLookup> RxShapeLookups { get; set; } = new List<RxShapeLookup>();
    }
}
