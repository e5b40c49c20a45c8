// Stand-in for the AgGateway ADAPT framework, which is not served: written from this project's callers only.

namespace AgGateway.ADAPT.ApplicationDataModel.Prescriptions
{
    using System.Collections.Generic;
    using AgGateway.ADAPT.ApplicationDataModel.Common;
    using AgGateway.ADAPT.ApplicationDataModel.CommonTypes;

    /// <summary>
    /// A prescription: rates of products for a field.
    /// </summary>
    public abstract class Prescription
    {
        public CompoundIdentifier Id { get; set; } = CompoundIdentifierFactory.Instance.Create();

        public int? CropZoneId { get; set; }

        public string Description { get; set; }

        public int FieldId { get; set; }

        public OperationTypeEnum OperationType { get; set; }

        public List<int> ProductIds { get; set; } = new List<int>();

        public List<RxProductLookup> RxProductLookups { get; set; } = new List<RxProductLookup>();
    }
}
