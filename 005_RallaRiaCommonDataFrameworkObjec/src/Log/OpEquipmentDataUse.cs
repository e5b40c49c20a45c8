using System.Collections.Generic;
using RallaRia.CommonDataFramework.ObjectModel.Log;

namespace RallaRia.CommonDataFramework.ObjectModel.Log
{
    /// <summary>
    /// The working data one operation used, and on which elements.
    /// </summary>
    public class OpEquipmentDataUse
    {
        public WorkingData WorkingData { get; set; }

        public IEnumerable<WorkingElement> WorkingElements { get; set; }
    }
}
