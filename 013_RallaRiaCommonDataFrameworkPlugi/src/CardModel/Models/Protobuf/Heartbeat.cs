/*
 * Defines protobuf-net message contracts for heartbeats and for requests that look up sessions,
 * data epochs and chunk ranges, so the ProtoBuf serializer can turn instances into protocol buffer
 * bytes and back. Each class only holds data: every property maps onto one numbered field, and the
 * serializer does all of the reading and writing. Several messages nest others. ProtoTeamHeartbeat
 * carries a list of ProtoHeartbeat, ProtoInitDataFlow embeds ProtoDataEpochSearch and
 * ProtoEpochSetChunkSearch, ProtoDataEpochFileRequest reuses ProtoDataEpochSearch, and
 * ProtoRequestMultipleChunkRanges holds ProtoChunkRange items. Every class keeps an extension
 * object, so fields it does not declare survive a read followed by a write.
 */
using ProtoBuf;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.GS4_4600Plugin.CardModel.Models.Protobuf
{
    /// <summary>
    /// On the wire a member is identified by its ProtoMember number, not by the property name or
    /// the Name text. Renumbering or reusing a number breaks exchange with peers that already use
    /// this layout; renaming a property does not. Nullable members model optional fields: a null
    /// value is left off the wire when writing, and it stays null after reading if its tag is
    /// absent.
    /// </summary>
    [ProtoContract(Name = "ProtoHeartbeat")]
    public class ProtoHeartbeat : IExtensible
    {
        private string _session_guid;
        /// <summary>
        /// IsRequired makes the serializer write field 1 even when it holds a default value. The
        /// class itself never checks that a session_guid was assigned.
        /// </summary>
        [ProtoMember(1, IsRequired = true, Name = "session_guid", DataFormat = DataFormat.Default)]
        public string session_guid
        {
            get { return _session_guid; }
            set { _session_guid = value; }
        }
        private long? _last_known_work_timestamp;
        /// <summary>
        /// TwosComplement gives a plain varint. Small positive values take a byte or two, but a
        /// negative long is sign-extended to the full ten bytes, so a timestamp of -1 costs ten
        /// bytes plus its tag.
        /// </summary>
        [ProtoMember(2, IsRequired = false, Name = "last_known_work_timestamp", DataFormat = DataFormat.TwosComplement)]
        public long? last_known_work_timestamp
        {
            get { return _last_known_work_timestamp; }
            set { _last_known_work_timestamp = value; }
        }
        private long? _last_known_heartbeat_timestamp;
        [ProtoMember(3, IsRequired = false, Name = "last_known_heartbeat_timestamp", DataFormat = DataFormat.TwosComplement)]
        public long? last_known_heartbeat_timestamp
        {
            get { return _last_known_heartbeat_timestamp; }
            set { _last_known_heartbeat_timestamp = value; }
        }
        private uint? _count;
        /// <summary>
        /// Written as a varint after tag byte 0x20 (field 4 shifted left three bits, wire type 0).
        /// A count of 300 becomes the bytes AC 02, and a count of 5 fits in the single byte 05.
        /// </summary>
        [ProtoMember(4, IsRequired = false, Name = "count", DataFormat = DataFormat.TwosComplement)]
        public uint? count
        {
            get { return _count; }
            set { _count = value; }
        }
        private long? _last_session_sync_timestamp;
        [ProtoMember(5, IsRequired = false, Name = "last_session_sync_timestamp", DataFormat = DataFormat.TwosComplement)]
        public long? last_session_sync_timestamp
        {
            get { return _last_session_sync_timestamp; }
            set { _last_session_sync_timestamp = value; }
        }
        /// <summary>
        /// This timestamp is a separate field from the sample at tag 7, so either one can be sent
        /// without the other.
        /// </summary>
        private long? _last_known_gps_position_timestamp;
        [ProtoMember(6, IsRequired = false, Name = "last_known_gps_position_timestamp", DataFormat = DataFormat.TwosComplement)]
        public long? last_known_gps_position_timestamp
        {
            get { return _last_known_gps_position_timestamp; }
            set { _last_known_gps_position_timestamp = value; }
        }
        private ProtoGPSSample _last_known_gps_position;
        /// <summary>
        /// The nested message is written length-delimited under tag 7. A null value leaves the
        /// field out, and a reader then gets null back, not an empty sample.
        /// </summary>
        [ProtoMember(7, IsRequired = false, Name = "last_known_gps_position", DataFormat = DataFormat.Default)]
        public ProtoGPSSample last_known_gps_position
        {
            get { return _last_known_gps_position; }
            set { _last_known_gps_position = value; }
        }
        private float? _heading;
        /// <summary>
        /// FixedSize stores the float as four raw little-endian bytes after tag byte 0x45. Every
        /// value, whether 0.5 or 359.9, therefore costs the same five bytes.
        /// </summary>
        [ProtoMember(8, IsRequired = false, Name = "heading", DataFormat = DataFormat.FixedSize)]
        public float? heading
        {
            get { return _heading; }
            set { _heading = value; }
        }
        private uint? _supplementary_data_format;
        /// <summary>
        /// Nothing here ties supplementary_data_format to supplementary_data, so either one may be
        /// sent without the other.
        /// </summary>
        [ProtoMember(9, IsRequired = false, Name = "supplementary_data_format", DataFormat = DataFormat.TwosComplement)]
        public uint? supplementary_data_format
        {
            get { return _supplementary_data_format; }
            set { _supplementary_data_format = value; }
        }
        private byte[] _supplementary_data;
        /// <summary>
        /// The byte array goes out as one length-delimited field with its content untouched. A null
        /// array is omitted.
        /// </summary>
        [ProtoMember(10, IsRequired = false, Name = "supplementary_data", DataFormat = DataFormat.Default)]
        public byte[] supplementary_data
        {
            get { return _supplementary_data; }
            set { _supplementary_data = value; }
        }
        /// <summary>
        /// Unlike the other optional members, this one starts as false, not null. A new instance
        /// therefore writes is_chunks = false unless it is set to null. A message read without tag
        /// 11 still reports false, because the serializer runs the constructor before filling
        /// fields.
        /// </summary>
        private bool? _is_chunks = false;
        [ProtoMember(11, IsRequired = false, Name = "is_chunks", DataFormat = DataFormat.Default)]
        public bool? is_chunks
        {
            get { return _is_chunks; }
            set { _is_chunks = value; }
        }
        private string _work_id;
        [ProtoMember(12, IsRequired = false, Name = "work_id", DataFormat = DataFormat.Default)]
        public string work_id
        {
            get { return _work_id; }
            set { _work_id = value; }
        }
        private long? _chunk_delay_ms;
        /// <summary>
        /// This is a signed long varint, so a negative delay would take ten bytes on the wire.
        /// </summary>
        [ProtoMember(13, IsRequired = false, Name = "chunk_delay_ms", DataFormat = DataFormat.TwosComplement)]
        public long? chunk_delay_ms
        {
            get { return _chunk_delay_ms; }
            set { _chunk_delay_ms = value; }
        }
        private bool? _session_complete;
        /// <summary>
        /// Tri-state: null means the field was absent, which is distinct from false.
        /// </summary>
        [ProtoMember(14, IsRequired = false, Name = "session_complete", DataFormat = DataFormat.Default)]
        public bool? session_complete
        {
            get { return _session_complete; }
            set { _session_complete = value; }
        }
        private string _request_id;
        [ProtoMember(15, IsRequired = false, Name = "request_id", DataFormat = DataFormat.Default)]
        public string request_id
        {
            get { return _request_id; }
            set { _request_id = value; }
        }
        private IExtension extensionObject;
        /// <summary>
        /// Holds fields read from the wire whose numbers this class does not declare, and the
        /// serializer writes them back out. A message passing through this class therefore keeps
        /// data it does not know. Extensible.GetExtensionObject creates the store only when
        /// createIfMissing is true.
        /// </summary>
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// This message has its own numbering. Heading is field 6 here but field 8 in ProtoHeartbeat,
    /// and tag 2 is a string here but a varint there. Bytes of one type given to the other's
    /// deserializer are therefore misread or fail on the wire-type mismatch.
    /// </summary>
    [ProtoContract(Name = "ProtoHeartbeatGen4")]
    public class ProtoHeartbeatGen4 : IExtensible
    {
        private string _session_guid;
        /// <summary>
        /// Only field 1, the required session_guid, sits at the same number and type as in
        /// ProtoHeartbeat.
        /// </summary>
        [ProtoMember(1, IsRequired = true, Name = "session_guid", DataFormat = DataFormat.Default)]
        public string session_guid
        {
            get { return _session_guid; }
            set { _session_guid = value; }
        }
        private string _work_contrib_guid;
        [ProtoMember(2, IsRequired = false, Name = "work_contrib_guid", DataFormat = DataFormat.Default)]
        public string work_contrib_guid
        {
            get { return _work_contrib_guid; }
            set { _work_contrib_guid = value; }
        }
        private long? _heartbeat_timestamp;
        /// <summary>
        /// ProtoHeartbeat has separate work and heartbeat timestamps; this message has a single
        /// timestamp field. The class fixes no unit or epoch for it.
        /// </summary>
        [ProtoMember(3, IsRequired = false, Name = "heartbeat_timestamp", DataFormat = DataFormat.TwosComplement)]
        public long? heartbeat_timestamp
        {
            get { return _heartbeat_timestamp; }
            set { _heartbeat_timestamp = value; }
        }
        private long? _last_known_gps_position_timestamp;
        [ProtoMember(4, IsRequired = false, Name = "last_known_gps_position_timestamp", DataFormat = DataFormat.TwosComplement)]
        public long? last_known_gps_position_timestamp
        {
            get { return _last_known_gps_position_timestamp; }
            set { _last_known_gps_position_timestamp = value; }
        }
        private ProtoGPSSample _last_known_gps_position;
        [ProtoMember(5, IsRequired = false, Name = "last_known_gps_position", DataFormat = DataFormat.Default)]
        public ProtoGPSSample last_known_gps_position
        {
            get { return _last_known_gps_position; }
            set { _last_known_gps_position = value; }
        }
        private float? _heading;
        [ProtoMember(6, IsRequired = false, Name = "heading", DataFormat = DataFormat.FixedSize)]
        public float? heading
        {
            get { return _heading; }
            set { _heading = value; }
        }
        private uint? _supplementary_data_format;
        [ProtoMember(7, IsRequired = false, Name = "supplementary_data_format", DataFormat = DataFormat.TwosComplement)]
        public uint? supplementary_data_format
        {
            get { return _supplementary_data_format; }
            set { _supplementary_data_format = value; }
        }
        private byte[] _supplementary_data;
        [ProtoMember(8, IsRequired = false, Name = "supplementary_data", DataFormat = DataFormat.Default)]
        public byte[] supplementary_data
        {
            get { return _supplementary_data; }
            set { _supplementary_data = value; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Batch wrapper: a required major version, an optional minor version, then zero or more
    /// heartbeats.
    /// </summary>
    [ProtoContract(Name = "ProtoTeamHeartbeat")]
    public class ProtoTeamHeartbeat : IExtensible
    {
        private uint _proto_major_version;
        /// <summary>
        /// Non-nullable and required, so 0 is still written when the value was never set.
        /// </summary>
        [ProtoMember(1, IsRequired = true, Name = "proto_major_version", DataFormat = DataFormat.TwosComplement)]
        public uint proto_major_version
        {
            get { return _proto_major_version; }
            set { _proto_major_version = value; }
        }
        private uint? _proto_minor_version;
        [ProtoMember(2, IsRequired = false, Name = "proto_minor_version", DataFormat = DataFormat.TwosComplement)]
        public uint? proto_minor_version
        {
            get { return _proto_minor_version; }
            set { _proto_minor_version = value; }
        }
        /// <summary>
        /// The list is readonly and get-only: callers add to it rather than replace it. On read,
        /// the serializer appends each decoded ProtoHeartbeat to this list in wire order, so
        /// merging into an instance that already has heartbeats keeps the old ones. Each element is
        /// its own tag-3 length-delimited entry: an empty list writes nothing, and three heartbeats
        /// write three entries.
        /// </summary>
        private readonly global::System.Collections.Generic.List<ProtoHeartbeat> _heartbeats = new global::System.Collections.Generic.List<ProtoHeartbeat>();
        [ProtoMember(3, Name = "heartbeats", DataFormat = DataFormat.Default)]
        public global::System.Collections.Generic.List<ProtoHeartbeat> heartbeats
        {
            get { return _heartbeats; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Search criteria for data epochs: a required session, optional sequence bounds (start and
    /// stop) and optional time bounds (after and before). The class enforces no ordering between
    /// bounds and no rule on which to set. It is embedded at tag 8 of ProtoInitDataFlow and at tag
    /// 2 of ProtoDataEpochFileRequest, so a change here alters both messages.
    /// </summary>
    [ProtoContract(Name = "ProtoDataEpochSearch")]
    public class ProtoDataEpochSearch : IExtensible
    {
        private string _session_guid;
        [ProtoMember(1, IsRequired = true, Name = "session_guid", DataFormat = DataFormat.Default)]
        public string session_guid
        {
            get { return _session_guid; }
            set { _session_guid = value; }
        }
        private uint? _start_data_epoch_seq;
        /// <summary>
        /// The uint sequence bounds are varints: 127 fits in one byte, and 128 needs two (80 01).
        /// </summary>
        [ProtoMember(2, IsRequired = false, Name = "start_data_epoch_seq", DataFormat = DataFormat.TwosComplement)]
        public uint? start_data_epoch_seq
        {
            get { return _start_data_epoch_seq; }
            set { _start_data_epoch_seq = value; }
        }
        private uint? _stop_data_epoch_seq;
        [ProtoMember(3, IsRequired = false, Name = "stop_data_epoch_seq", DataFormat = DataFormat.TwosComplement)]
        public uint? stop_data_epoch_seq
        {
            get { return _stop_data_epoch_seq; }
            set { _stop_data_epoch_seq = value; }
        }
        private long? _epochs_after_time;
        /// <summary>
        /// The time bounds are signed longs and are sent exactly as set; the class does not check
        /// that after is earlier than before.
        /// </summary>
        [ProtoMember(4, IsRequired = false, Name = "epochs_after_time", DataFormat = DataFormat.TwosComplement)]
        public long? epochs_after_time
        {
            get { return _epochs_after_time; }
            set { _epochs_after_time = value; }
        }
        private long? _epochs_before_time;
        [ProtoMember(5, IsRequired = false, Name = "epochs_before_time", DataFormat = DataFormat.TwosComplement)]
        public long? epochs_before_time
        {
            get { return _epochs_before_time; }
            set { _epochs_before_time = value; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Chunk search by explicit sequence numbers, by a start-stop range, or by both. The class does
    /// not reconcile the two forms; both go out as set.
    /// </summary>
    [ProtoContract(Name = "ProtoEpochSetChunkSearch")]
    public class ProtoEpochSetChunkSearch : IExtensible
    {
        private string _session_guid;
        [ProtoMember(1, IsRequired = true, Name = "session_guid", DataFormat = DataFormat.Default)]
        public string session_guid
        {
            get { return _session_guid; }
            set { _session_guid = value; }
        }
        /// <summary>
        /// Packed encoding puts all the numbers in one tag-2 field instead of one tag per value.
        /// For example, [1, 2, 300] becomes tag byte 12, length 04, then 01 02 AC 02. The list is
        /// get-only, so callers fill it in place, and an empty list writes nothing.
        /// </summary>
        private readonly global::System.Collections.Generic.List<uint> _chunk_seq_num = new global::System.Collections.Generic.List<uint>();
        [ProtoMember(2, Name = "chunk_seq_num", DataFormat = DataFormat.TwosComplement, Options = MemberSerializationOptions.Packed)]
        public global::System.Collections.Generic.List<uint> chunk_seq_num
        {
            get { return _chunk_seq_num; }
        }
        private uint? _start_chunk_seq_num;
        [ProtoMember(3, IsRequired = false, Name = "start_chunk_seq_num", DataFormat = DataFormat.TwosComplement)]
        public uint? start_chunk_seq_num
        {
            get { return _start_chunk_seq_num; }
            set { _start_chunk_seq_num = value; }
        }
        private uint? _stop_chunk_seq_num;
        [ProtoMember(4, IsRequired = false, Name = "stop_chunk_seq_num", DataFormat = DataFormat.TwosComplement)]
        public uint? stop_chunk_seq_num
        {
            get { return _stop_chunk_seq_num; }
            set { _stop_chunk_seq_num = value; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Request options: a required version, a set of bool? switches, repeated session guids, nested
    /// epoch and chunk searches, a position and two uint sizes. Any combination of flags
    /// serializes, because nothing here makes them exclusive. An unset bool? is omitted rather than
    /// sent as false.
    /// </summary>
    [ProtoContract(Name = "ProtoInitDataFlow")]
    public class ProtoInitDataFlow : IExtensible
    {
        private uint _version;
        /// <summary>
        /// A required uint, written even when it is 0.
        /// </summary>
        [ProtoMember(1, IsRequired = true, Name = "version", DataFormat = DataFormat.TwosComplement)]
        public uint version
        {
            get { return _version; }
            set { _version = value; }
        }
        private bool? _current_session;
        [ProtoMember(2, IsRequired = false, Name = "current_session", DataFormat = DataFormat.Default)]
        public bool? current_session
        {
            get { return _current_session; }
            set { _current_session = value; }
        }
        private bool? _all_sessions;
        [ProtoMember(3, IsRequired = false, Name = "all_sessions", DataFormat = DataFormat.Default)]
        public bool? all_sessions
        {
            get { return _all_sessions; }
            set { _all_sessions = value; }
        }
        private bool? _session;
        [ProtoMember(4, IsRequired = false, Name = "session", DataFormat = DataFormat.Default)]
        public bool? session
        {
            get { return _session; }
            set { _session = value; }
        }
        private bool? _data_epoch_transmitted;
        [ProtoMember(5, IsRequired = false, Name = "data_epoch_transmitted", DataFormat = DataFormat.Default)]
        public bool? data_epoch_transmitted
        {
            get { return _data_epoch_transmitted; }
            set { _data_epoch_transmitted = value; }
        }
        private bool? _epoch_set_chunk;
        [ProtoMember(6, IsRequired = false, Name = "epoch_set_chunk", DataFormat = DataFormat.Default)]
        public bool? epoch_set_chunk
        {
            get { return _epoch_set_chunk; }
            set { _epoch_set_chunk = value; }
        }
        /// <summary>
        /// Strings cannot be packed, so each guid is its own tag-7 field and an empty list sends
        /// none. Here session_guid is a list, while in the search messages it is a single required
        /// string.
        /// </summary>
        private readonly global::System.Collections.Generic.List<string> _session_guid = new global::System.Collections.Generic.List<string>();
        [ProtoMember(7, Name = "session_guid", DataFormat = DataFormat.Default)]
        public global::System.Collections.Generic.List<string> session_guid
        {
            get { return _session_guid; }
        }
        private ProtoDataEpochSearch _epochs;
        /// <summary>
        /// The nested search messages go in tags 8 and 9, and a null value leaves its tag out
        /// entirely.
        /// </summary>
        [ProtoMember(8, IsRequired = false, Name = "epochs", DataFormat = DataFormat.Default)]
        public ProtoDataEpochSearch epochs
        {
            get { return _epochs; }
            set { _epochs = value; }
        }
        private ProtoEpochSetChunkSearch _chunks;
        [ProtoMember(9, IsRequired = false, Name = "chunks", DataFormat = DataFormat.Default)]
        public ProtoEpochSetChunkSearch chunks
        {
            get { return _chunks; }
            set { _chunks = value; }
        }
        private uint? _data_rate;
        /// <summary>
        /// data_rate and segment_size are uint varints; the class attaches no unit to either.
        /// </summary>
        [ProtoMember(10, IsRequired = false, Name = "data_rate", DataFormat = DataFormat.TwosComplement)]
        public uint? data_rate
        {
            get { return _data_rate; }
            set { _data_rate = value; }
        }
        private bool? _workList;
        [ProtoMember(11, IsRequired = false, Name = "workList", DataFormat = DataFormat.Default)]
        public bool? workList
        {
            get { return _workList; }
            set { _workList = value; }
        }
        private ProtoGPSPosition _position;
        /// <summary>
        /// The position is a ProtoGPSPosition, a different type from the ProtoGPSSample carried by
        /// the heartbeat messages.
        /// </summary>
        [ProtoMember(12, IsRequired = false, Name = "position", DataFormat = DataFormat.Default)]
        public ProtoGPSPosition position
        {
            get { return _position; }
            set { _position = value; }
        }
        private bool? _synched_sessions;
        [ProtoMember(13, IsRequired = false, Name = "synched_sessions", DataFormat = DataFormat.Default)]
        public bool? synched_sessions
        {
            get { return _synched_sessions; }
            set { _synched_sessions = value; }
        }
        private uint? _segment_size;
        [ProtoMember(14, IsRequired = false, Name = "segment_size", DataFormat = DataFormat.TwosComplement)]
        public uint? segment_size
        {
            get { return _segment_size; }
            set { _segment_size = value; }
        }
        private bool? _current_session_status;
        [ProtoMember(15, IsRequired = false, Name = "current_session_status", DataFormat = DataFormat.Default)]
        public bool? current_session_status
        {
            get { return _current_session_status; }
            set { _current_session_status = value; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Request naming sessions by guid: a required version, an optional request_id, any number of
    /// session guids and an optional prisavio_work_definition_guid.
    /// </summary>
    [ProtoContract(Name = "ProtoRequestSessionContexts")]
    public class ProtoRequestSessionContexts : IExtensible
    {
        private uint _version;
        [ProtoMember(1, IsRequired = true, Name = "version", DataFormat = DataFormat.TwosComplement)]
        public uint version
        {
            get { return _version; }
            set { _version = value; }
        }
        private string _request_id;
        [ProtoMember(2, IsRequired = false, Name = "request_id", DataFormat = DataFormat.Default)]
        public string request_id
        {
            get { return _request_id; }
            set { _request_id = value; }
        }
        /// <summary>
        /// Repeated strings, one tag-3 field per guid, appended in order on read.
        /// </summary>
        private readonly global::System.Collections.Generic.List<string> _session_guid = new global::System.Collections.Generic.List<string>();
        [ProtoMember(3, Name = "session_guid", DataFormat = DataFormat.Default)]
        public global::System.Collections.Generic.List<string> session_guid
        {
            get { return _session_guid; }
        }
        private string _prisavio_work_definition_guid;
        /// <summary>
        /// The same name sits at tag 4 here but at tag 5 in ProtoRequestMultipleChunkRanges, so the
        /// field numbers differ between the two messages.
        /// </summary>
        [ProtoMember(4, IsRequired = false, Name = "prisavio_work_definition_guid", DataFormat = DataFormat.Default)]
        public string prisavio_work_definition_guid
        {
            get { return _prisavio_work_definition_guid; }
            set { _prisavio_work_definition_guid = value; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Both ends of the range are optional. The class allows start after end, one end alone, or
    /// neither, and sends exactly what was set.
    /// </summary>
    [ProtoContract(Name = "ProtoChunkRange")]
    public class ProtoChunkRange : IExtensible
    {
        private uint? _start_chunk_seq_num;
        [ProtoMember(1, IsRequired = false, Name = "start_chunk_seq_num", DataFormat = DataFormat.TwosComplement)]
        public uint? start_chunk_seq_num
        {
            get { return _start_chunk_seq_num; }
            set { _start_chunk_seq_num = value; }
        }
        private uint? _end_chunk_seq_num;
        [ProtoMember(2, IsRequired = false, Name = "end_chunk_seq_num", DataFormat = DataFormat.TwosComplement)]
        public uint? end_chunk_seq_num
        {
            get { return _end_chunk_seq_num; }
            set { _end_chunk_seq_num = value; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    [ProtoContract(Name = "ProtoRequestMultipleChunkRanges")]
    public class ProtoRequestMultipleChunkRanges : IExtensible
    {
        private int _version;
        /// <summary>
        /// A signed int with TwosComplement, unlike the uint version of
        /// ProtoRequestSessionContexts. A version of 1 takes one byte, but a negative value is
        /// sign-extended to ten bytes.
        /// </summary>
        [ProtoMember(1, IsRequired = true, Name = "version", DataFormat = DataFormat.TwosComplement)]
        public int version
        {
            get { return _version; }
            set { _version = value; }
        }
        private string _request_id;
        [ProtoMember(2, IsRequired = false, Name = "request_id", DataFormat = DataFormat.Default)]
        public string request_id
        {
            get { return _request_id; }
            set { _request_id = value; }
        }
        private string _session_guid;
        /// <summary>
        /// Here session_guid is a single optional string at tag 3, whereas the search messages
        /// require it at tag 1.
        /// </summary>
        [ProtoMember(3, IsRequired = false, Name = "session_guid", DataFormat = DataFormat.Default)]
        public string session_guid
        {
            get { return _session_guid; }
            set { _session_guid = value; }
        }
        /// <summary>
        /// Each range is its own tag-4 sub-message, read back in order into this get-only list.
        /// Deserializing into an instance that already holds ranges appends to them.
        /// </summary>
        private readonly global::System.Collections.Generic.List<ProtoChunkRange> _chunk_ranges = new global::System.Collections.Generic.List<ProtoChunkRange>();
        [ProtoMember(4, Name = "chunk_ranges", DataFormat = DataFormat.Default)]
        public global::System.Collections.Generic.List<ProtoChunkRange> chunk_ranges
        {
            get { return _chunk_ranges; }
        }
        private string _prisavio_work_definition_guid;
        [ProtoMember(5, IsRequired = false, Name = "prisavio_work_definition_guid", DataFormat = DataFormat.Default)]
        public string prisavio_work_definition_guid
        {
            get { return _prisavio_work_definition_guid; }
            set { _prisavio_work_definition_guid = value; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Carries a required int version, an optional request_id and session_guid, and the flag below.
    /// </summary>
    [ProtoContract(Name = "ProtoEndOfChunksRequestResponse")]
    public class ProtoEndOfChunksRequestResponse : IExtensible
    {
        private int _version;
        [ProtoMember(1, IsRequired = true, Name = "version", DataFormat = DataFormat.TwosComplement)]
        public int version
        {
            get { return _version; }
            set { _version = value; }
        }
        private string _request_id;
        [ProtoMember(2, IsRequired = false, Name = "request_id", DataFormat = DataFormat.Default)]
        public string request_id
        {
            get { return _request_id; }
            set { _request_id = value; }
        }
        private string _session_guid;
        [ProtoMember(3, IsRequired = false, Name = "session_guid", DataFormat = DataFormat.Default)]
        public string session_guid
        {
            get { return _session_guid; }
            set { _session_guid = value; }
        }
        private bool? _some_chunks_found;
        /// <summary>
        /// Tri-state: null when the field was absent, otherwise false or true.
        /// </summary>
        [ProtoMember(4, IsRequired = false, Name = "some_chunks_found", DataFormat = DataFormat.Default)]
        public bool? some_chunks_found
        {
            get { return _some_chunks_found; }
            set { _some_chunks_found = value; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Wraps a ProtoDataEpochSearch with a required int version and an optional compress_response
    /// flag. The class only carries the flag and compresses nothing itself.
    /// </summary>
    [ProtoContract(Name = "ProtoDataEpochFileRequest")]
    public class ProtoDataEpochFileRequest : IExtensible
    {
        private int _version;
        [ProtoMember(1, IsRequired = true, Name = "version", DataFormat = DataFormat.TwosComplement)]
        public int version
        {
            get { return _version; }
            set { _version = value; }
        }
        private ProtoDataEpochSearch _epochs;
        /// <summary>
        /// This is the same ProtoDataEpochSearch type used at tag 8 of ProtoInitDataFlow, placed
        /// here at tag 2.
        /// </summary>
        [ProtoMember(2, IsRequired = false, Name = "epochs", DataFormat = DataFormat.Default)]
        public ProtoDataEpochSearch epochs
        {
            get { return _epochs; }
            set { _epochs = value; }
        }
        private bool? _compress_response;
        [ProtoMember(3, IsRequired = false, Name = "compress_response", DataFormat = DataFormat.Default)]
        public bool? compress_response
        {
            get { return _compress_response; }
            set { _compress_response = value; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
