// Stand-in for the AgGateway ADAPT framework, which is not served: written from this project's callers only.

namespace AgGateway.ADAPT.ApplicationDataModel.Common
{
    using System;

    /// <summary>
    /// A point or range in time with its meaning.
    /// </summary>
    public class TimeScope
    {
        public DateContextEnum DateContext { get; set; }

        public DateTime? TimeStamp1 { get; set; }

        public DateTime? TimeStamp2 { get; set; }
    }
}
