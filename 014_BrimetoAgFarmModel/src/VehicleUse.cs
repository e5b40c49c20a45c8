/*
 * Links a vehicle to area and time totals that are created non-null. Summary writes their
 * estimates in hectares and seconds.
 */
namespace Brimeto.Ag.FarmModel
{
    public class VehicleUse
    {
        public VehicleUse()
        {
            AreaTotals = new ValueTotals();
            TimeTotals = new ValueTotals();

        }

        public Vehicle Vehicle { get; set; }

        public ValueTotals AreaTotals { get; private set; }
        public ValueTotals TimeTotals { get; private set; }
    }
}
