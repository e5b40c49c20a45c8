// Stand-in for the AgGateway ADAPT framework, which is not served: written from this project's callers only.

namespace AgGateway.ADAPT.ApplicationDataModel.ReferenceLayers
{
    using System.Collections.Generic;
    using AgGateway.ADAPT.ApplicationDataModel.Common;
    using AgGateway.ADAPT.ApplicationDataModel.CommonTypes;
    using AgGateway.ADAPT.ApplicationDataModel.Shapes;

    /// <summary>
    /// A layer of reference data over fields.
    /// </summary>
    public abstract class ReferenceLayer
    {
        public CompoundIdentifier Id { get; set; } = CompoundIdentifierFactory.Instance.Create();

        public Polygon BoundingPolygon { get; set; }

        public string Description { get; set; }

        public List<int> FieldIds { get; set; } = new List<int>();

        public ReferenceLayerTypeEnum LayerType { get; set; }

        public List<TimeScope> TimeScopes { get; set; } = new List<TimeScope>();
    }
}
