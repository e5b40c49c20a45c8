/*
 * A client with its own guidance items. Its folder paths are built from the profile path and the
 * Id.
 */
using System.IO;
using System.Collections.Generic;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.GS4_4600Plugin.CardModel.Models
{
    public class Client : UniqueEntity, IGuidanceModel
    {
        public string ClientsPath
        {
            get { return Path.Combine(ProfilePath, "Clients"); }
        }

        public string ClientDirectory
        {
            // With ProfilePath "P", this gives "P\Clients\" followed by the Id in the default
            // hyphenated Guid format.
            get { return Path.Combine(ClientsPath, Id.ToString()); }
        }

        public string ProfilePath { get; set; }

        public ICollection<CircleTrack> CircleTracks { get; set; }
        public ICollection<ABLine> AbLines { get; set; }
        public ICollection<ABCurve> AbCurves { get; set; }
        public ICollection<Boundary> Boundaries { get; set; }
        public ICollection<CurvedTrackedLine> CurvedTrackedLines { get; set; }
    }
}
