/*
 * Geometry type plus an ordered coordinate list, with a tolerance-based comparison used to tell
 * whether a shape has changed.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace CalraTro
{
    public class MitevexFeatureGeometry
    {
        #region Constructors

        public MitevexFeatureGeometry()
        {
            // Starting with an empty list lets IsSimilar read Count without a null check.
            Coordinates = new List<MitevexFeatureGeometryCoordinate>();
        }

        #endregion

        #region Properties

        public String Type { get; set; }
        public List<MitevexFeatureGeometryCoordinate> Coordinates { get; set; }

        #endregion

        public Boolean IsSimilar(MitevexFeatureGeometry compare)
        {
            if (Type != compare.Type || Coordinates.Count != compare.Coordinates.Count)
            {
                return false;
            }

            // Coordinates are paired by position, so the same points in another order count as
            // different. Comparing 45.0000005 with 45.0000010 gives a difference of 0.0000005,
            // which is within the 0.000001 tolerance.
            if (Coordinates.Zip(compare.Coordinates, Tuple.Create).Any(pair => (Math.Abs(pair.Item1.Latitude - pair.Item2.Latitude) > 0.000001) ||
                                                                               (Math.Abs(pair.Item1.Longitude - pair.Item2.Longitude) > 0.000001)))
            {
                return false;
            }

            return true;
        }
    }
}
