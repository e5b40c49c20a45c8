using System.Collections.Generic;

namespace RallaRia.CommonDataFramework.ObjectModel.Setup
{
    /// <summary>
    /// A kind of machine, with the implement types it can pull.
    /// </summary>
    public class MachineType : EquipmentType
    {
        public List<ImplementType> ImplementTypes { get; set; }
    }
}
