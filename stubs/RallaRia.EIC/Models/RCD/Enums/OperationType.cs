// Stand-in for the display maker's card SDK (RallaRia.EIC), which is not served: enum OperationType.
// Written from the callers in part 018; the card model is kept in a JSON file of its own.

using System;

namespace RallaRia.EIC.Models.RCD.Enums
{
    [Flags]
    public enum OperationType
    {
        Invalid = 0,
        Plant = 1,
        Drill = 2,
        AnyCrop = 4,
        AnyCrop_DifferenceOperation = 8,
    }
}
