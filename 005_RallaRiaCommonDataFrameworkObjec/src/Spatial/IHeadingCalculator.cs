using RallaRia.CommonDataFramework.ObjectModel.Setup;

namespace RallaRia.CommonDataFramework.ObjectModel.Utilities.Spatial
{
    /// <summary>
    /// Calculates the heading from one geographic point to another.
    /// </summary>
    public interface IHeadingCalculator
    {
        double Calculate(Point start, Point end);
    }
}
