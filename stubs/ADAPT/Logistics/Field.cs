// Stand-in for the AgGateway ADAPT framework, which is not served: written from this project's callers only.

namespace AgGateway.ADAPT.ApplicationDataModel.Logistics
{
    using System.Collections.Generic;
    using AgGateway.ADAPT.ApplicationDataModel.Common;
    using AgGateway.ADAPT.ApplicationDataModel.CommonTypes;
    using AgGateway.ADAPT.ApplicationDataModel.Representations;

    /// <summary>
    /// A field.
    /// </summary>
    public class Field
    {
        public CompoundIdentifier Id { get; set; } = CompoundIdentifierFactory.Instance.Create();

        public int? ActiveBoundaryId { get; set; }

        public NumericRepresentationValue Area { get; set; }

        public string Description { get; set; }

        public int? FarmId { get; set; }

        public List<int> GuidanceGroupIds { get; set; } = new List<int>();

        public List<TimeScope> TimeScopes { get; set; } = new List<TimeScope>();
    }
}
