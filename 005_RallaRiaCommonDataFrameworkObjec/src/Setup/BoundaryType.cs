namespace RallaRia.CommonDataFramework.ObjectModel.Setup
{
    /// <summary>
    /// The kind of a boundary.
    /// </summary>
    public enum BoundaryType
    {
        FieldBoundary
    }
}
