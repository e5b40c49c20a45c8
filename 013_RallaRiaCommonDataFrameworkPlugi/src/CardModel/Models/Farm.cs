/*
 * A farm: a unique entity with a profile path, its own collections of guidance items and
 * boundaries, and a link to its Client.
 */
using System.Collections.Generic;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.GS4_4600Plugin.CardModel.Models
{
    // ReSharper disable once ClassNeverInstantiated.Global
    public class Farm : UniqueEntity, IGuidanceModel
    {
        public string ProfilePath { get; set; }

        public ICollection<CircleTrack> CircleTracks { get; set; }

        public ICollection<ABLine> AbLines { get; set; }

        public ICollection<ABCurve> AbCurves { get; set; }

        public ICollection<Boundary> Boundaries { get; set; }

        public ICollection<CurvedTrackedLine> CurvedTrackedLines { get; set; }

        public Client Client { get; set; }
    }
}
