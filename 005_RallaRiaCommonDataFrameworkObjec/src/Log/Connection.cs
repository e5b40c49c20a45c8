namespace RallaRia.CommonDataFramework.ObjectModel.Log
{
    /// <summary>
    /// A connection point of a frame.
    /// </summary>
    public class Connection
    {
        public uint Id { get; set; }

        public Offset ConnectionOffset { get; set; }
    }
}
