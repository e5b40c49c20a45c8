/*
 * A field, with its guidance items and boundaries, area, comment and prescription layers. It links
 * upward to its Client and Farm.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.GS4_4600Plugin.CardModel.Models
{
    // ReSharper disable once ClassNeverInstantiated.Global
    public class Field : UniqueEntity, IGuidanceModel
    {
        public string ProfilePath { get; set; }

        public ICollection<CircleTrack> CircleTracks { get; set; }

        public ICollection<ABLine> AbLines { get; set; }

        public ICollection<ABCurve> AbCurves { get; set; }

        public ICollection<Boundary> Boundaries { get; set; }
 
        /// <summary>
        /// Serializers that honour IgnoreDataMember leave out the curved tracked lines; the other
        /// collections stay in.
        /// </summary>
        [IgnoreDataMember]
        public ICollection<CurvedTrackedLine> CurvedTrackedLines { get; set; }

        public VariableNumberRepresentation Area { get; set; }
        
        public Client Client { get; set; }

        public string Comment { get; set; }
        public List<PrescriptionLayer> PrescriptionLayers { get; set; }

        public Farm Farm { get; set; }
    }
}
