// Stand-in for the AgGateway ADAPT framework, which is not served: written from this project's callers only.

namespace AgGateway.ADAPT.ApplicationDataModel.Common
{
    using System.Collections.Generic;

    /// <summary>
    /// Identifies an element: a reference id unique within the running model plus any number of outside ids.
    /// </summary>
    public class CompoundIdentifier
    {
        public CompoundIdentifier(int referenceId)
        {
            ReferenceId = referenceId;
        }

        public int ReferenceId { get; set; }

        public List<UniqueId> UniqueIds { get; set; } = new List<UniqueId>();
    }
}
