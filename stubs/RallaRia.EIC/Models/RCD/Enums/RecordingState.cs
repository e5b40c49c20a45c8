// Stand-in for the display maker's card SDK (RallaRia.EIC), which is not served: enum RecordingState.
// Written from the callers in part 018; the card model is kept in a JSON file of its own.

namespace RallaRia.EIC.Models.RCD.Enums
{
    public enum RecordingState
    {
        SectionOff,
        SectionOn,
    }
}
