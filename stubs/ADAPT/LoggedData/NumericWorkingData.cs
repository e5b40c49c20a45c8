// Stand-in for the AgGateway ADAPT framework, which is not served: written from this project's callers only.

namespace AgGateway.ADAPT.ApplicationDataModel.LoggedData
{
    using System.Collections.Generic;
    using AgGateway.ADAPT.ApplicationDataModel.Common;

    /// <summary>
    /// A logged numeric variable.
    /// </summary>
    public class NumericWorkingData : WorkingData
    {
        public UnitOfMeasure UnitOfMeasure { get; set; }

        public List<double> Values { get; set; } = new List<double>();
    }
}
