/*
 * Curve that carries an optional, nullable swath number.
 */
using System;

namespace Brimeto.Ag.FarmModel.Guidance
{
    public class MultiSwathLine : Curve
    {
        public MultiSwathLine(String key) : base(key) { }

        public Int32? SwathNumber { get; set; }
    }
}
