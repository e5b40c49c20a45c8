// Stand-in for the AgGateway ADAPT framework, which is not served: written from this project's callers only.

namespace AgGateway.ADAPT.ApplicationDataModel.Guidance
{
    using System.Collections.Generic;
    using AgGateway.ADAPT.ApplicationDataModel.Common;
    using AgGateway.ADAPT.ApplicationDataModel.CommonTypes;
    using AgGateway.ADAPT.ApplicationDataModel.Shapes;

    /// <summary>
    /// Guidance patterns kept together.
    /// </summary>
    public class GuidanceGroup
    {
        public CompoundIdentifier Id { get; set; } = CompoundIdentifierFactory.Instance.Create();

        public MultiPolygon BoundingPolygon { get; set; }

        public string Description { get; set; }

        public List<int> GuidancePatternIds { get; set; } = new List<int>();
    }
}
