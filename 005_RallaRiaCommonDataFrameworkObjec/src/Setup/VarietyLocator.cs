using System.Collections.Generic;

namespace RallaRia.CommonDataFramework.ObjectModel.Setup
{
    /// <summary>
    /// A map of where each variety was planted.
    /// </summary>
    public class VarietyLocator : SpatialItem
    {
        public UniqueEntity TaggedEntity { get; set; }

        public List<VarietyInfo> Varieties { get; set; }
    }
}
