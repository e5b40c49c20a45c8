// Stand-in for the AgGateway ADAPT framework, which is not served: written from this project's callers only.

namespace AgGateway.ADAPT.ApplicationDataModel.LoggedData
{
    using System.Collections.Generic;

    /// <summary>
    /// A logged enumerated variable.
    /// </summary>
    public class EnumeratedWorkingData : WorkingData
    {
        public List<int> ValueCodes { get; set; } = new List<int>();
    }
}
