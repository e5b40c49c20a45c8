namespace RallaRia.CommonDataFramework.ObjectModel.Setup
{
    /// <summary>
    /// How one part of a boundary may be driven.
    /// </summary>
    public class BoundaryAttribute : DefinedEntity
    {
        public bool IsDrivenHeadland { get; set; }

        public bool IsPassable { get; set; }
    }
}
