/*
 * Bundles an implement's working dimensions, its automation settings and a list of look-ahead
 * timings; Implement and ImplementModel both hold one.
 */
using System.Collections.Generic;

namespace RallaRia.CommonDataFramework.ObjectModel.Setup
{
    /// <summary>
    /// The settings of an implement.
    /// </summary>
    public class ImplementDefinition
    {
        public ImplementSettings ImplementSettings { get; set; }

        public ImplementAutomationSettings ImplementAutomationSettings { get; set; }

        public List<LookAheadTimes> SwathSettings { get; set; }
    }
}
