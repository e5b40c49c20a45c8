namespace RallaRia.CommonDataFramework.ObjectModel.Setup
{
    /// <summary>
    /// A shape that can be wrapped in a Geometry.
    /// </summary>
    public abstract class Shape
    {
        /// <summary>
        /// Wraps this shape in a Geometry of the matching GeometryType.
        /// </summary>
        public abstract Geometry ToGeometry();
    }
}
