using System.Collections.Generic;

namespace RallaRia.CommonDataFramework.ObjectModel.Log
{
    /// <summary>
    /// The product allocations of a session.
    /// </summary>
    public class OperationsContext
    {
        public IEnumerable<ProductAllocation> ProductAllocations { get; set; }
    }
}
