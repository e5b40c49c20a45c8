// Stand-in for the logged-data model of the display maker's SDK: log files, log groups, log
// contexts (one per load), data streams, spatial samples, section segments, sample values, load
// message values and mark samples.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.Json.Serialization;

using AgLeader.VersaComponent.BaseTypes;

namespace AgLeader.VersaComponent
{
    /// <summary>Objects a data stream links to.</summary>
    public enum AgLVLogDataStreamObjectType
    {
        Field = 0,
        Farm,
        Business,
        Product,
        Person,
        Vehicle,
        Implement,
        Region,
        InstanceSet
    }

    public class AgLVLogFile
    {
        public List<AgLVLogGroup> LogGroupList { get; set; } = new List<AgLVLogGroup>();
    }

    public class AgLVLogGroup
    {
        public Guid LogGroupID { get; set; } = Guid.NewGuid();

        public List<AgLVLogContext> LogContextList { get; set; } = new List<AgLVLogContext>();
    }

    /// <summary>The logging of one load inside a log group.</summary>
    public class AgLVLogContext
    {
        public Guid LoadID { get; set; }

        public int SequenceNumber { get; set; }

        public DateTime StartTime { get; set; }

        public List<AgLVLogDataStream> LogDataStreamList { get; set; } = new List<AgLVLogDataStream>();

        [JsonIgnore]
        public AgLVLogGroup LogGroup { get; internal set; }

        /// <summary>The load object of LoadID, looked up in the file's database.</summary>
        [JsonIgnore]
        public AgLVObjDataLoad LoadObject => Reader?.FindObject(LoadID) as AgLVObjDataLoad;

        [JsonIgnore]
        internal AgLVFileReader Reader { get; set; }
    }

    /// <summary>A value of a whole load, such as its total mass.</summary>
    public class AgLVLogLoadMsgValue
    {
        public AgLVMessageID MessageID { get; set; }

        public double LoadDataValue { get; set; }
    }

    /// <summary>The samples of one operation and product within a context.</summary>
    public class AgLVLogDataStream
    {
        public Guid LogStreamID { get; set; } = Guid.NewGuid();

        public AgLVOperationType OperationType { get; set; }

        /// <summary>Ids of the linked objects, keyed by what they are.</summary>
        public Dictionary<AgLVLogDataStreamObjectType, Guid> LinkedObjects { get; set; } = new Dictionary<AgLVLogDataStreamObjectType, Guid>();

        /// <summary>Seconds between two samples.</summary>
        public float SampleInterval { get; set; }

        public TimeSpan DeviceControllerDataDelay { get; set; }

        public TimeSpan DeviceControllerStartDelay { get; set; }

        public TimeSpan DeviceControllerStopDelay { get; set; }

        public double AreaCovered { get; set; }

        public List<AgLVLogLoadMsgValue> LoadMsgValueList { get; set; } = new List<AgLVLogLoadMsgValue>();

        public List<AgLVObjDataLoadAttribute> LoadAttributeList { get; set; } = new List<AgLVObjDataLoadAttribute>();

        public List<AgLVLogDSSample> SampleList { get; set; } = new List<AgLVLogDSSample>();

        [JsonIgnore]
        public AgLVLogContext LogContext { get; internal set; }

        /// <summary>True when every linked id names an object of the file.</summary>
        [JsonIgnore]
        public bool StreamObjectsValid => LinkedObjects.Keys.All(type => FindLinkedObject(type) != null);

        public AgLVObjBase FindLinkedObject(AgLVLogDataStreamObjectType objectType)
        {
            return LinkedObjects.TryGetValue(objectType, out Guid id) ? LogContext?.Reader?.FindObject(id) : null;
        }

        public void ClearSampleLists()
        {
            SampleList.Clear();
        }
    }

    /// <summary>One spatial sample of a stream.</summary>
    public class AgLVLogDSSample
    {
        public DateTime TimeStamp { get; set; }

        public AgLVGeodeticPoint Position { get; set; }

        public double Heading { get; set; }

        public double Distance { get; set; }

        public AgLVLogAreaCountStatusType AreaCount { get; set; }

        public double ActiveSwathWidth { get; set; }

        public List<AgLVLogDSSampleSegment> SampleSegmentList { get; set; } = new List<AgLVLogDSSampleSegment>();
    }

    /// <summary>Geometry of a section segment relative to the machine's reference point.</summary>
    public class AgLVLogDSSegmentInfo
    {
        public ushort SectionNumber { get; set; }

        public ushort SegmentNumber { get; set; }

        public double LeftEdgeYOffset { get; set; }

        public double RightEdgeYOffset { get; set; }

        public double FrontPtXOffset { get; set; }

        public double RearPtXOffset { get; set; }
    }

    /// <summary>What one section segment logged in a sample.</summary>
    public class AgLVLogDSSampleSegment
    {
        public ushort SectionNumber { get; set; }

        public AgLVLogDSSegmentInfo SegmentInfo { get; set; }

        public AgLVLogSectionStatusType SectionReportedStatus { get; set; }

        public double ActiveSwathWidth { get; set; }

        public List<AgLVLogDSSampleValue> SampleValueList { get; set; } = new List<AgLVLogDSSampleValue>();
    }

    public class AgLVLogDSSampleValueInfo
    {
        public AgLVMessageID MessageID { get; set; }
    }

    public class AgLVLogDSSampleValue
    {
        public AgLVLogDSSampleValueInfo SampleValueInfo { get; set; }

        public double DataValue { get; set; }
    }

    /// <summary>A mark placed while logging.</summary>
    public class AgLVLogMarksSample
    {
        public Guid MarkID { get; set; }

        public DateTime TimeStamp { get; set; }

        public AgLVGeodeticPoint Position { get; set; }

        /// <summary>The mark object of MarkID, looked up in the file's database.</summary>
        [JsonIgnore]
        public AgLVObjDataMark MarkObject => Reader?.FindObject(MarkID) as AgLVObjDataMark;

        [JsonIgnore]
        internal AgLVFileReader Reader { get; set; }
    }

    public class AgLVLogMarksStream
    {
        public Guid LoadID { get; set; }

        public List<AgLVLogMarksSample> LogMarksSampleList { get; set; } = new List<AgLVLogMarksSample>();
    }

    public class AgLVLogMarksData
    {
        public List<AgLVLogMarksStream> MarksStreamList { get; set; } = new List<AgLVLogMarksStream>();
    }
}
