namespace RallaRia.CommonDataFramework.ObjectModel.Utilities.Spatial
{
    /// <summary>
    /// The turning direction of a ring.
    /// </summary>
    public enum PointDirection
    {
        Unknown,
        Clockwise,
        CounterClockwise
    }
}
