// Stand-in for the AgGateway ADAPT framework, which is not served: written from this project's callers only.

namespace AgGateway.ADAPT.ApplicationDataModel.FieldBoundaries
{
    using System.Collections.Generic;
    using AgGateway.ADAPT.ApplicationDataModel.Common;
    using AgGateway.ADAPT.ApplicationDataModel.CommonTypes;
    using AgGateway.ADAPT.ApplicationDataModel.Logistics;
    using AgGateway.ADAPT.ApplicationDataModel.Shapes;

    /// <summary>
    /// The boundary of a field.
    /// </summary>
    public class FieldBoundary
    {
        public CompoundIdentifier Id { get; set; } = CompoundIdentifierFactory.Instance.Create();

        public string Description { get; set; }

        public int FieldId { get; set; }

        public GpsSource GpsSource { get; set; }

        public List<Headland> Headlands { get; set; } = new List<Headland>();

        public List<InteriorBoundaryAttribute> InteriorBoundaryAttributes { get; set; } = new List<InteriorBoundaryAttribute>();

        public string OriginalEpsgCode { get; set; }

        public MultiPolygon SpatialData { get; set; }

        public List<TimeScope> TimeScopes { get; set; } = new List<TimeScope>();
    }
}
