// Stand-in for the display maker's card SDK (RallaRia.EIC), which is not served: a shape of a shape layer.
// Written from the callers in part 018; the card model is kept in a JSON file of its own.

using Newtonsoft.Json;
using System.Collections.Generic;
using System;

namespace RallaRia.EIC.SpatialTools
{
    public class DefShape
    {
        public List<DefPart> Parts { get; set; } = new List<DefPart>();

        public Dictionary<int, int> Values { get; set; } = new Dictionary<int, int>();

        [JsonIgnore]
        public DefPart CurrentPart { get; private set; }

        private int _cursor = -1;

        public DefPart NewPart()
        {
            var part = new DefPart();
            Parts.Add(part);
            return part;
        }

        public void ResetPartCursor()
        {
            _cursor = -1;
            CurrentPart = null;
        }

        public bool MoveToNextPart()
        {
            if (_cursor + 1 >= Parts.Count) return false;
            CurrentPart = Parts[++_cursor];
            return true;
        }
    }
}
