/*
 * Names a pivot's turn: full circle, clockwise or counterclockwise.
 */
namespace Brimeto.Ag.FarmModel.Guidance
{
    public enum PivotDirection
    {
        FullCircle,

        Clockwise,

        CounterClockwise
    }
}
