// Stand-in for the AgGateway ADAPT framework, which is not served: written from this project's callers only.

namespace AgGateway.ADAPT.ApplicationDataModel.Documents
{
    using System.Collections.Generic;
    using AgGateway.ADAPT.ApplicationDataModel.Common;
    using AgGateway.ADAPT.ApplicationDataModel.CommonTypes;
    using AgGateway.ADAPT.ApplicationDataModel.Notes;
    using AgGateway.ADAPT.ApplicationDataModel.Representations;

    /// <summary>
    /// Common part of the planning and record documents.
    /// </summary>
    public abstract class Document
    {
        public CompoundIdentifier Id { get; set; } = CompoundIdentifierFactory.Instance.Create();

        public string Description { get; set; }

        public List<int> CropIds { get; set; } = new List<int>();

        public NumericRepresentationValue EstimatedArea { get; set; }

        public List<int> FarmIds { get; set; } = new List<int>();

        public List<int> FieldIds { get; set; } = new List<int>();

        public int? GrowerId { get; set; }

        public List<Note> Notes { get; set; } = new List<Note>();

        public List<int> PersonRoleIds { get; set; } = new List<int>();

        public List<TimeScope> TimeScopes { get; set; } = new List<TimeScope>();
    }
}
