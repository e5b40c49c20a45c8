// Stand-in for the display maker's card SDK (RallaRia.EIC), which is not served: the filters used when the spatial layers of a log are processed.
// Written from the callers in part 018; the card model is kept in a JSON file of its own.

namespace RallaRia.EIC.Models.RCD.Log
{
    public class EquipmentDynamicsInfo
    {
        public EquipmentDynamicsInfo(bool useHarvestFilter, bool useStatusTransitionFilter)
        {
            UseHarvestFilter = useHarvestFilter;
            UseStatusTransitionFilter = useStatusTransitionFilter;
        }

        public bool UseHarvestFilter { get; private set; }

        public bool UseStatusTransitionFilter { get; private set; }

        public static EquipmentDynamicsInfo GetDefaultEquipmentDynamicsInfo()
        {
            return new EquipmentDynamicsInfo(false, false);
        }
    }
}
