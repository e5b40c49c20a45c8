// Stand-in for the display maker's card SDK (RallaRia.EIC), which is not served: a ring of a shape.
// Written from the callers in part 018; the card model is kept in a JSON file of its own.

using Newtonsoft.Json;
using System.Collections.Generic;
using System;

namespace RallaRia.EIC.SpatialTools
{
    public class DefPart
    {
        public List<DefPoint> Points { get; set; } = new List<DefPoint>();

        [JsonIgnore]
        public DefPoint CurrentPoint { get; private set; }

        private int _cursor = -1;

        public DefPoint NewPoint()
        {
            var point = new DefPoint();
            Points.Add(point);
            return point;
        }

        public void ResetPointCursor()
        {
            _cursor = -1;
            CurrentPoint = null;
        }

        public bool MoveToNextPoint()
        {
            if (_cursor + 1 >= Points.Count) return false;
            CurrentPoint = Points[++_cursor];
            return true;
        }
    }
}
