/*
 * Ties one working function to the crop, products, equipment data uses and dynamics settings it
 * applied. StreamView is the only property with a default: a new StreamView for each allocation,
 * so it is non-null unless a caller sets it to null. The other properties start null.
 */
using System.Collections.Generic;
using RallaRia.CommonDataFramework.ObjectModel.Setup;

namespace RallaRia.CommonDataFramework.ObjectModel.Log
{
    /// <summary>
    /// Which product and crop one working function applied.
    /// </summary>
    public class ProductAllocation
    {
        public Crop Crop { get; set; }

        public IEnumerable<OpEquipmentDataUse> EquipmentDataUses { get; set; }

        public Products Products { get; set; }

        public StreamView StreamView { get; set; } = new StreamView();

        public WorkingFunction WorkingFunction { get; set; }

        public EquipmentDynamicsSettings EquipmentDynamicsSettings { get; set; }
    }
}
