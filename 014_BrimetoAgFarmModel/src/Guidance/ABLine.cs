/*
 * Guidance pattern holding two points, A and B, besides Pattern's origin and swath width.
 */
using System;
using Brimeto.Ag.FarmModel.Spatial;

namespace Brimeto.Ag.FarmModel.Guidance
{
    public class ABLine : Pattern
    {
        public ABLine(String key) : base(key)
        {
            
        }

        public Point A { get; set; }
        public Point B { get; set; }
    }
}
