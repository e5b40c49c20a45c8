namespace RallaRia.CommonDataFramework.ObjectModel.Log
{
    /// <summary>
    /// The on/off states of a set of sections over time.
    /// </summary>
    public class ConsolidatedWorkingState
    {
        public uint Id { get; set; }

        public bool IsControllable { get; set; }

        public uint NumberOfStates { get; set; }

        public StateStream Stream { get; set; }
    }
}
