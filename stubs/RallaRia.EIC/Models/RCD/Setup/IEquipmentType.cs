// Stand-in for the display maker's card SDK (RallaRia.EIC), which is not served: the type reference of a machine or implement.
// Written from the callers in part 018; the card model is kept in a JSON file of its own.

namespace RallaRia.EIC.Models.RCD.Setup
{
    public interface IEquipmentType
    {
        int RefID { get; set; }
    }
}
