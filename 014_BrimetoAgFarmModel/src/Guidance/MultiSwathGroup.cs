/*
 * Keyed group of multi-swath lines; the constructor copies any given lines into its own list, or
 * starts empty on null.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Brimeto.Ag.FarmModel.Guidance
{
    public class MultiSwathGroup : BaseObject
    {
        public MultiSwathGroup(String key, IEnumerable<MultiSwathLine> lines = null)
            : base(key)
        {
            Lines = (lines ?? Enumerable.Empty<MultiSwathLine>()).ToList();
        }

        public IList<MultiSwathLine> Lines { get; private set; }
    }
}
