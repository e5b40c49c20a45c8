/*
 * A reference Point together with a list of TrackData entries.
 */
using System.Collections.Generic;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.GS4_4600Plugin.CardModel.Models
{
    public class Track
    {
        public Point ReferencePoint { get; set; }
        public List<TrackData> TrackData { get; set; }
    }
}
