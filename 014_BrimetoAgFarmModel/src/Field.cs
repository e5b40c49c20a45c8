/*
 * Field object under a Farm. It holds an Origin point, a Boundary multipolygon, three optional
 * area figures, a VarietyMap, and lists of landmarks, guidance pattern groups, scouting objects
 * and multi-swath groups. The constructor starts all four lists empty, so callers can add to them
 * without null checks. Origin, Boundary and VarietyMap start null.
 */
using Brimeto.Ag.FarmModel.Guidance;
using Brimeto.Ag.FarmModel.Scouting;
using Brimeto.Ag.FarmModel.Spatial;
using System.Collections.Generic;

namespace Brimeto.Ag.FarmModel
{
    public class Field : BaseObject
    {
        public Field(string key) : base(key)
        {
            Landmarks = new List<Landmark>();
            ScoutObjects = new List<ScoutObject>();
            GuidanceGroups = new List<PatternGroup>();
            MultiSwathGroups = new List<MultiSwathGroup>();
        }

        public Farm Farm { get; set; }

        public Point Origin { get; set; }

        public double? MappableArea{ get; set; }

        public double? TillableArea { get; set; }

        public double? LegalArea { get; set; }

        public MultiPolygon Boundary { get; set; }
        
        public IList<Landmark> Landmarks { get; set; }

        public IList<PatternGroup> GuidanceGroups { get; set; }

        public IList<ScoutObject> ScoutObjects { get; set; }

        public VarietyMap VarietyMap { get; set; }

        public IList<MultiSwathGroup> MultiSwathGroups { get; set; }
    }
}
