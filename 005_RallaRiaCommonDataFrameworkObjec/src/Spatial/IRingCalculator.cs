using RallaRia.CommonDataFramework.ObjectModel.Setup;

namespace RallaRia.CommonDataFramework.ObjectModel.Utilities.Spatial
{
    public interface IRingCalculator
    {
        /// <summary>
        /// Tests if every point of the interior is inside the exterior.
        /// </summary>
        bool DoesExteriorContainInterior(MultiPoint exterior, MultiPoint interior);

        /// <summary>
        /// Tests if every point of the interior is inside the exterior.
        /// </summary>
        bool DoesExteriorContainInterior(UtmMultipoint exterior, UtmMultipoint interior);

        /// <summary>
        /// Test if point is within the ring. Inside being defined as an odd number of rightward ray crossings.
        /// </summary>
        bool IsPointInsideRing(Point point, MultiPoint ring);

        /// <summary>
        /// Same test in UTM coordinates; the ring is expected to repeat its first point at the end.
        /// </summary>
        bool IsPointInsideRing(UtmPoint utmPoint, UtmMultipoint utmRing);

        /// <summary>
        /// Tests if a point lies on one of the ring's edges.
        /// </summary>
        bool IsPointOnRing(Point point, MultiPoint ring);

        /// <summary>
        /// Tests if a point lies on one of the ring's edges.
        /// </summary>
        bool IsPointOnRing(UtmPoint utmPoint, UtmMultipoint utmRing);
    }
}
