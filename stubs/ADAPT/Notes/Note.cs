// Stand-in for the AgGateway ADAPT framework, which is not served: written from this project's callers only.

namespace AgGateway.ADAPT.ApplicationDataModel.Notes
{
    using System.Collections.Generic;
    using AgGateway.ADAPT.ApplicationDataModel.Common;
    using AgGateway.ADAPT.ApplicationDataModel.Representations;

    /// <summary>
    /// A note with its time.
    /// </summary>
    public class Note
    {
        public string Description { get; set; }

        public List<TimeScope> TimeStamps { get; set; } = new List<TimeScope>();

        public EnumeratedValue Value { get; set; }
    }
}
