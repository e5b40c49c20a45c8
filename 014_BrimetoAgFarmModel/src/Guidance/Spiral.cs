/*
 * Curve subtype with no members of its own beyond Curve's.
 */
using System;
using Brimeto.Ag.FarmModel.Spatial;

namespace Brimeto.Ag.FarmModel.Guidance
{
    public class Spiral : Curve
    {
        public Spiral(String key)
            : base(key)
        {
        }
    }
}
