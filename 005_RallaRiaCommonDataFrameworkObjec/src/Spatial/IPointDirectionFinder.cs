/*
 * Declares a finder that reports the rotational direction of a sequence of points.
 */
using System.Collections.Generic;
using RallaRia.CommonDataFramework.ObjectModel.Setup;

namespace RallaRia.CommonDataFramework.ObjectModel.Utilities.Spatial
{
    public interface IPointDirectionFinder
    {
        PointDirection Find(IEnumerable<Point> points);
    }
}
