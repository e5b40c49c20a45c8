/*
 * Pivot pattern described by center, radius, points A and B and a direction; SimilarComparer
 * compares pivots by center only.
 */
using System;
using Brimeto.Ag.FarmModel.Spatial;

namespace Brimeto.Ag.FarmModel.Guidance
{
    public class Pivot : Pattern
    {
        public Pivot(String key)
            : base(key)
        {
        }

        public Point Center { get; set; }
        public Double Radius { get; set; }
        public Point A { get; set; }
        public Point B { get; set; }
        public PivotDirection Direction { get; set; }
    }
}
