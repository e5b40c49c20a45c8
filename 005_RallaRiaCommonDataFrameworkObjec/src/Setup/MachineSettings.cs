using RallaRia.Representation.RepresentationSystem;

namespace RallaRia.CommonDataFramework.ObjectModel.Setup
{
    /// <summary>
    /// The hitch and offsets of a machine.
    /// </summary>
    public class MachineSettings
    {
        public DefinedTypeValue HitchType { get; set; }

        public MachineOffsets Offsets { get; set; }
    }
}
