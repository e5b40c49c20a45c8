/*
 * Ties an Implement to area and time totals; both ValueTotals are created in the constructor and
 * cannot be replaced from outside.
 */
namespace Brimeto.Ag.FarmModel
{
    public class ImplementUse
    {
        public ImplementUse()
        {
            AreaTotals = new ValueTotals();
            TimeTotals = new ValueTotals();
        }

        public Implement Implement { get; set; }

        public ValueTotals AreaTotals { get;  private set; }

        public ValueTotals TimeTotals { get; private set; }
    }
}
