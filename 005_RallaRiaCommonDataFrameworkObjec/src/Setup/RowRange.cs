namespace RallaRia.CommonDataFramework.ObjectModel.Setup
{
    /// <summary>
    /// A range of rows, first to last.
    /// </summary>
    public class RowRange
    {
        public int Start { get; set; }

        public int End { get; set; }
    }
}
