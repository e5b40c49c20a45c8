using RallaRia.CommonDataFramework.ObjectModel.Setup;

namespace RallaRia.CommonDataFramework.ObjectModel.Log
{
    /// <summary>
    /// The kind of a logged frame.
    /// </summary>
    public enum FrameType
    {
        FT_UNDEFINED,
        FT_MACHINE,
        FT_IMPLEMENT,
        Machine,
        MachineFrame,
        Implement,
        ImplementFrame,
        InlineFrame,
        TrackingFrame
    }
}
