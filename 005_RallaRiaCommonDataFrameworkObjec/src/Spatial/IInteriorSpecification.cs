/*
 * Declares a test for whether a sequence of points forms an interior ring.
 */
using System.Collections.Generic;
using RallaRia.CommonDataFramework.ObjectModel.Setup;

namespace RallaRia.CommonDataFramework.ObjectModel.Utilities.Spatial
{
    public interface IInteriorSpecification
    {
        bool IsInterior(IEnumerable<Point> points);
    }
}
