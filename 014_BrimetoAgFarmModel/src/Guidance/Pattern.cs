/*
 * Base for guidance patterns: a keyed object with an optional origin point and nullable swath
 * width.
 */
using System;
using Brimeto.Ag.FarmModel.Spatial;

namespace Brimeto.Ag.FarmModel.Guidance
{
    public class Pattern : BaseObject
    {
        public Pattern(String key)
            : base(key)
        {
        }

        public Point Origin { get; set; }
        public Double? SwathWidth { get; set; }
    }
}
