// Stand-in for the AgGateway ADAPT framework, which is not served: written from this project's callers only.

namespace AgGateway.ADAPT.ApplicationDataModel.Documents
{
    using System.Collections.Generic;

    /// <summary>
    /// A record of done work that refers to its logged data.
    /// </summary>
    public class WorkRecord : Document
    {
        public List<int> LoggedDataIds { get; set; } = new List<int>();
    }
}
