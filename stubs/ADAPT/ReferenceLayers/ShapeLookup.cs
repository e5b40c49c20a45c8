// Stand-in for the AgGateway ADAPT framework, which is not served: written from this project's callers only.

namespace AgGateway.ADAPT.ApplicationDataModel.ReferenceLayers
{
    using AgGateway.ADAPT.ApplicationDataModel.Shapes;

    /// <summary>
    /// One shape of a shape reference layer.
    /// </summary>
    public class ShapeLookup
    {
        public MultiPolygon Shape { get; set; }
    }
}
