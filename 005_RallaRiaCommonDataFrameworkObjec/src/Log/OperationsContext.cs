using System.Collections.Generic;

namespace RallaRia.CommonDataFramework.ObjectModel.Log
{
    /// <summary>
    /// The product allocations and the crop season of a session.
    /// </summary>
    public class OperationsContext
    {
        public IEnumerable<ProductAllocation> ProductAllocations { get; set; }

        public CropSeason CropSeason { get; set; }
    }
}
