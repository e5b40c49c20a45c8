/*
 * Guidance pattern made of an ordered list of points, created empty and filled by callers through
 * Points.
 */
using System;
using System.Collections.Generic;
using Brimeto.Ag.FarmModel.Spatial;

namespace Brimeto.Ag.FarmModel.Guidance
{
    public class Curve : Pattern
    {
        public Curve(String key)
            : base(key)
        {
            Points = new List<Point>();
        }

        public IList<Point> Points { get; private set; }
    }
}
