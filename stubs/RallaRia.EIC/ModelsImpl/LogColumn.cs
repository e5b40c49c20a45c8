// Stand-in for the display maker's card SDK (RallaRia.EIC), which is not served: a column of the logged points.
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
    /// A column of a task region's points: a number in Unit under Representation, or, when Defined,
    /// the tag of a member of the defined Representation.
    /// </summary>
    public class LogColumn : ISpatialColumn
    {
        public LogShapeLayer Layer { get; set; }

        public string Key { get; set; }

        public global::RallaRia.Representation.RepresentationSystem.Representation Representation { get; set; }

        public UnitOfMeasure Unit { get; set; }

        public bool Defined { get; set; }

        [JsonIgnore]
        public ISpatialValue Value
        {
            get
            {
                double value;
                var shape = Layer?.CurrentShape;
                if (shape == null || !shape.Values.TryGetValue(Key, out value)) return null;
                if (!Defined)
                    return new SpatialValueRepresentationNumber { Value = new VariableNumber(Representation as VariableRepresentation, new BaseNumber(value, Unit)) };
                var defined = Representation as DefinedRepresentation;
                return new SpatialValueDefinedType { Value = new DefinedTypeValue(defined, defined?.EnumerationMembers[(int)value]) };
            }
        }
    }
}
