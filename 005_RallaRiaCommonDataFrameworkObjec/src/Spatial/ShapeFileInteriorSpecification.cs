/*
 * Treats a ring as interior exactly when the direction finder reports its points as
 * counter-clockwise, so Clockwise and Unknown both give false. The parameterless constructor uses
 * PointDirectionFinder, and the other constructor accepts any finder.
 */
using System.Collections.Generic;
using RallaRia.CommonDataFramework.ObjectModel.Setup;

namespace RallaRia.CommonDataFramework.ObjectModel.Utilities.Spatial
{
    public class ShapeFileInteriorSpecification : IInteriorSpecification
    {
        private readonly IPointDirectionFinder _pointDirectionFinder;

        public ShapeFileInteriorSpecification() : this(new PointDirectionFinder())
        {
        }

        public ShapeFileInteriorSpecification(IPointDirectionFinder pointDirectionFinder)
        {
            _pointDirectionFinder = pointDirectionFinder;
        }

        public bool IsInterior(IEnumerable<Point> points)
        {
            return _pointDirectionFinder.Find(points) == PointDirection.CounterClockwise;
        }
    }
}
