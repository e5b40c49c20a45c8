/*
 * Keyed group of patterns, copied into its own list, empty when null is given; SimilarComparer
 * compares groups pattern by pattern.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Brimeto.Ag.FarmModel.Guidance
{
    public class PatternGroup : BaseObject
    {
        public PatternGroup(String key, IEnumerable<Pattern> patterns = null)
            : base(key)
        {
            Patterns = (patterns ?? Enumerable.Empty<Pattern>()).ToList();
        }

        public IList<Pattern> Patterns { get; private set; }
    }
}
