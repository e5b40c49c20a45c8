// Stand-in for the AgGateway ADAPT framework, which is not served: written from this project's callers only.

namespace AgGateway.ADAPT.ApplicationDataModel.Documents
{
    using System;

    /// <summary>
    /// The status of a work order or item at a time.
    /// </summary>
    public class StatusUpdate
    {
        public WorkStatusEnum Status { get; set; }

        public DateTime? TimeStamp { get; set; }
    }
}
