// Stand-in for the display maker's card SDK (RallaRia.EIC), which is not served: the logged points of a task region.
// Written from the callers in part 018; the card model is kept in a JSON file of its own.

using Newtonsoft.Json;
using RallaRia.EIC.Models.RCD.Log;
using RallaRia.EIC.Models.RCD.Setup;
using RallaRia.EIC.Models.RCD.Spatial;
using RallaRia.EIC.Models.RCD;
using RallaRia.EIC.SpatialTools.Interfaces;
using RallaRia.Representation.RepresentationSystem;
using RallaRia.Representation.UnitSystem;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System;

namespace RallaRia.EIC.ModelsImpl
{
    /// <summary>
    /// The points of a task region in degrees, metres and seconds.
    /// </summary>
    public class LogShapeLayer : ILogTaskRegionSpatialShapeLayer
    {
        private int _cursor = -1;

        public List<LogShape> Shapes { get; set; } = new List<LogShape>();

        [JsonIgnore]
        public LogShape CurrentShape
        {
            get { return _cursor >= 0 && _cursor < Shapes.Count ? Shapes[_cursor] : null; }
        }

        public void ResetShapeCursor()
        {
            _cursor = -1;
        }

        public bool MoveToNextShape()
        {
            if (_cursor + 1 >= Shapes.Count) return false;
            _cursor++;
            return true;
        }

        [JsonIgnore]
        public DateTime UtcTime { get { return CurrentShape.UtcTime; } }

        [JsonIgnore]
        public VariableNumber Latitude { get { return new VariableNumber("vrLatitude", "arcdeg", CurrentShape.Latitude); } }

        [JsonIgnore]
        public VariableNumber Longitude { get { return new VariableNumber("vrLongitude", "arcdeg", CurrentShape.Longitude); } }

        [JsonIgnore]
        public VariableNumber Elevation { get { return new VariableNumber("vrElevation", "m", CurrentShape.Elevation); } }

        [JsonIgnore]
        public VariableNumber Heading { get { return new VariableNumber("vrHeading", "arcdeg", CurrentShape.Heading); } }

        [JsonIgnore]
        public VariableNumber DeltaDistance { get { return new VariableNumber("vrDistanceTraveled", "m", CurrentShape.DeltaDistance); } }

        [JsonIgnore]
        public VariableNumber DeltaTime { get { return new VariableNumber((VariableRepresentation)null, new BaseNumber(CurrentShape.DeltaTime, UnitSystemManager.Instance.UnitOfMeasures["sec"])); } }
    }
}
