// Stand-in for the AgGateway ADAPT framework, which is not served: written from this project's callers only.

namespace AgGateway.ADAPT.ApplicationDataModel.FieldBoundaries
{
    using AgGateway.ADAPT.ApplicationDataModel.Shapes;

    /// <summary>
    /// A headland given by its driven shape.
    /// </summary>
    public class DrivenHeadland : Headland
    {
        public MultiPolygon SpatialData { get; set; }
    }
}
