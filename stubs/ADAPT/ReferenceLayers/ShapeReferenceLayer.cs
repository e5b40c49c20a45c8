// Stand-in for the AgGateway ADAPT framework, which is not served: written from this project's callers only.

namespace AgGateway.ADAPT.ApplicationDataModel.ReferenceLayers
{
    using System.Collections.Generic;

    /// <summary>
    /// A reference layer in shapes.
    /// </summary>
    public class ShapeReferenceLayer : ReferenceLayer
    {
        public List<ShapeLookup> ShapeLookups { get; set; } = new List<ShapeLookup>();
    }
}
