// Stand-in for the display maker's closed archive format (.agdata exports and .agsetup files):
// this stand-in keeps the whole object graph as JSON of its own classes instead.
using System.Collections.Generic;
using System.IO;
using System.Text.Json;

using AgLeader.VersaComponent.BaseTypes;

namespace AgLeader.VersaComponent
{
    /// <summary>
    /// Everything one archive holds: the object database, logged data, marks and field files.
    /// Tests and tools build one and save it to make an export the reader can open; comment lines
    /// (//) in a file are skipped.
    /// </summary>
    public class AgLVArchive
    {
        private static readonly JsonSerializerOptions Options = new JsonSerializerOptions { ReadCommentHandling = JsonCommentHandling.Skip };

        public string OriginatingAgent { get; set; }

        public string OriginatingAgentID { get; set; }

        public AgLVMonitorCompatibilityType MonitorCompatibility { get; set; }

        public List<AgLVObjBase> Objects { get; set; } = new List<AgLVObjBase>();

        public List<AgLVLogFile> LogFiles { get; set; } = new List<AgLVLogFile>();

        public AgLVLogMarksData LogMarksData { get; set; } = new AgLVLogMarksData();

        public List<AgLVBoundaryFile> BoundaryFiles { get; set; } = new List<AgLVBoundaryFile>();

        public List<AgLVPatternFile> PatternFiles { get; set; } = new List<AgLVPatternFile>();

        public List<AgLVPatternGroupFile> PatternGroupFiles { get; set; } = new List<AgLVPatternGroupFile>();

        public List<AgLVHeadlandsFile> HeadlandsFiles { get; set; } = new List<AgLVHeadlandsFile>();

        public List<AgLVPrescriptionFile> PrescriptionFiles { get; set; } = new List<AgLVPrescriptionFile>();

        public List<AgLVReferenceFile> ReferenceFiles { get; set; } = new List<AgLVReferenceFile>();

        public void Save(string path)
        {
            using (var stream = File.Create(path))
            {
                JsonSerializer.Serialize(stream, this, Options);
            }
        }

        public static AgLVArchive Load(Stream stream)
        {
            return JsonSerializer.Deserialize<AgLVArchive>(stream, Options);
        }
    }
}
