// Stand-in for the display maker's card SDK (RallaRia.EIC), which is not served: the type reference of a machine or implement.
// Written from the callers in part 018; the card model is kept in a JSON file of its own.

using RallaRia.EIC.Models.RCD.Setup;

namespace RallaRia.EIC.ModelsImpl
{
    public class EquipmentType : IEquipmentType
    {
        public int RefID { get; set; }
    }
}
