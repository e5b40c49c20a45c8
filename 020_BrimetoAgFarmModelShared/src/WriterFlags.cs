using System;

namespace Brimeto.Ag.FarmModel.Shared
{
    /// <summary>
    /// What a writer writes.
    /// </summary>
    [Flags]
    public enum WriterFlags
    {
        /// <summary>Work orders.</summary>
        WorkOrders = 1,
        /// <summary>Prescriptions (Rx maps).</summary>
        Prescriptions = 2,
        /// <summary>Variety maps.</summary>
        VarietyMaps = 4,
        /// <summary>Everything.</summary>
        All = WorkOrders | Prescriptions | VarietyMaps
    }
}
