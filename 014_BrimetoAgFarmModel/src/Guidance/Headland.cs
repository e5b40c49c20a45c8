/*
 * Curve adding an optional swath count; SimilarComparer reads its points as an open ring.
 */
using System;
using Brimeto.Ag.FarmModel.Spatial;

namespace Brimeto.Ag.FarmModel.Guidance
{
    public class Headland : Curve
    {
        public Headland(String key)
            : base(key)
        {
        }

        public Int32? NumberOfSwaths { get; set; }
    }
}
