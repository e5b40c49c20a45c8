/*
 * Defines the outer envelope of a message on the wire: an opaque payload byte array surrounded by
 * eighteen optional header fields, plus nested enums for message type, routing and compression.
 * The class does no work of its own; encoding and decoding happen when protobuf-net serializes or
 * parses an instance. Most fields start null and are left out of the output while null. The
 * exceptions are message_type and compression_type, which start at their UNKNOWN members. Field
 * numbers unknown to this contract are kept in the extension object and written back on
 * re-serialization.
 */
namespace RallaRia.CommonDataFramework.Plugins.Protobuf.GS4_4600Plugin.CardModel.Models.Protobuf.frame
{
  
    [global::ProtoBuf.ProtoContract(Name=@"ProtoMessageFrame")]
    public class ProtoMessageFrame : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Backing fields for the eighteen members. A null value means the member is absent, so
        /// only fields that were set, or that have initializers, carry data.
        /// </summary>
        private uint? _header_version;
        /// <summary>
        /// Starts at MT_UNKNOWN instead of null. The contract does not skip the constructor, so a
        /// frame parsed from bytes without field 2 still reads MT_UNKNOWN, and a null check alone
        /// will not detect a missing type.
        /// </summary>
        private RallaRia.CommonDataFramework.Plugins.Protobuf.GS4_4600Plugin.CardModel.Models.Protobuf.frame.ProtoMessageFrame.EMessageType? _message_type = RallaRia.CommonDataFramework.Plugins.Protobuf.GS4_4600Plugin.CardModel.Models.Protobuf.frame.ProtoMessageFrame.EMessageType.MT_UNKNOWN;
        private string _session_guid;
        private uint? _payload_major_version;
        private byte[] _payload;
        /// <summary>
        /// Initialized like message_type, so a parsed frame without field 6 reports CT_UNKNOWN
        /// rather than null.
        /// </summary>
        private RallaRia.CommonDataFramework.Plugins.Protobuf.GS4_4600Plugin.CardModel.Models.Protobuf.frame.ProtoMessageFrame.ECompressionType? _compression_type = RallaRia.CommonDataFramework.Plugins.Protobuf.GS4_4600Plugin.CardModel.Models.Protobuf.frame.ProtoMessageFrame.ECompressionType.CT_UNKNOWN;
        /// <summary>
        /// Left null by default, unlike the two enum fields above. This matters because
        /// EMessageRouting has no member with value 0, so default(EMessageRouting) would not name
        /// any route.
        /// </summary>
        private RallaRia.CommonDataFramework.Plugins.Protobuf.GS4_4600Plugin.CardModel.Models.Protobuf.frame.ProtoMessageFrame.EMessageRouting? _message_route;
        private uint? _data_epoch_chunk_seq_num;
        private bool? _ack_needed;
        private RallaRia.CommonDataFramework.Plugins.Protobuf.GS4_4600Plugin.CardModel.Models.Protobuf.frame.ProtoMessageFrame.EMessageType? _ack_msg_type;
        private byte[] _ack_response_block;
        private string _debug_string;
        private string _correlation_id;
        private bool? _last_segment;
        private uint? _segment_sequence;
        private string _source_serial_number;
        private string _trace_guid;
        private long? _trace_timestamp;
        /// <summary>
        /// Fields 1 to 15 each take a one-byte tag. For example, header_version = 1 encodes as 08
        /// 01: field 1 shifted left three bits with varint wire type 0, then the value. Renaming a
        /// property leaves the wire format alone, but changing a ProtoMember number breaks
        /// agreement with existing peers.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"header_version", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint? header_version
        {
            get { return _header_version; }
            set { _header_version = value; }
        }
        /// <summary>
        /// The enum is written as a varint of its number. MT_SESSION_CONTEXT (290) becomes tag 10
        /// followed by A2 02: 290 = 2×128 + 34, so the low seven bits 34 (0x22) go first with the
        /// continuation bit set (0xA2), then 2. Every named type except MT_UNKNOWN lies between 290
        /// and 372, so each takes two value bytes.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"message_type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public RallaRia.CommonDataFramework.Plugins.Protobuf.GS4_4600Plugin.CardModel.Models.Protobuf.frame.ProtoMessageFrame.EMessageType? message_type
        {
            get { return _message_type; }
            set { _message_type = value; }
        }
        /// <summary>
        /// A plain string, so nothing here checks its format. It is written as length-prefixed
        /// UTF-8, and null leaves field 3 out.
        /// </summary>
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"session_guid", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string session_guid
        {
            get { return _session_guid; }
            set { _session_guid = value; }
        }
        /// <summary>
        /// An unsigned varint: values below 128 take one byte and the largest uint takes five.
        /// </summary>
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"payload_major_version", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint? payload_major_version
        {
            get { return _payload_major_version; }
            set { _payload_major_version = value; }
        }
        /// <summary>
        /// Opaque bytes written length-prefixed; the frame never looks inside them. The setter
        /// stores the array reference itself, so changing the array after assignment changes what
        /// later gets serialized.
        /// </summary>
        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"payload", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public byte[] payload
        {
            get { return _payload; }
            set { _payload = value; }
        }
        /// <summary>
        /// Only a label travelling with the payload. Nothing in this class compresses or expands
        /// the payload bytes according to it.
        /// </summary>
        [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"compression_type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public RallaRia.CommonDataFramework.Plugins.Protobuf.GS4_4600Plugin.CardModel.Models.Protobuf.frame.ProtoMessageFrame.ECompressionType? compression_type
        {
            get { return _compression_type; }
            set { _compression_type = value; }
        }
        /// <summary>
        /// Uses the EMessageRouting enum, whose values run from 1 to 10. Null leaves field 7 out.
        /// </summary>
        [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"message_route", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public RallaRia.CommonDataFramework.Plugins.Protobuf.GS4_4600Plugin.CardModel.Models.Protobuf.frame.ProtoMessageFrame.EMessageRouting? message_route
        {
            get { return _message_route; }
            set { _message_route = value; }
        }
        /// <summary>
        /// An unsigned 32-bit varint, so the value cannot be negative. The top of the range,
        /// 4294967295, takes five bytes.
        /// </summary>
        [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"data_epoch_chunk_seq_num", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint? data_epoch_chunk_seq_num
        {
            get { return _data_epoch_chunk_seq_num; }
            set { _data_epoch_chunk_seq_num = value; }
        }
        /// <summary>
        /// Three states: null, false and true. In C#, ack_needed == true is false when the value is
        /// null, so a null flag behaves like false in such checks.
        /// </summary>
        [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name=@"ack_needed", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public bool? ack_needed
        {
            get { return _ack_needed; }
            set { _ack_needed = value; }
        }
        /// <summary>
        /// Shares EMessageType with message_type but starts null instead of MT_UNKNOWN. An ack type
        /// cannot be derived by adding one to the request value: MT_SET_POINT_ADJ_ACK is 357 while
        /// MT_SET_POINT_ADJ is 358.
        /// </summary>
        [global::ProtoBuf.ProtoMember(10, IsRequired = false, Name=@"ack_msg_type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public RallaRia.CommonDataFramework.Plugins.Protobuf.GS4_4600Plugin.CardModel.Models.Protobuf.frame.ProtoMessageFrame.EMessageType? ack_msg_type
        {
            get { return _ack_msg_type; }
            set { _ack_msg_type = value; }
        }
        /// <summary>
        /// Field 11 here, while ProtoMessageAck uses field 3 for a member of the same name, so the
        /// encoded bytes of the two differ.
        /// </summary>
        [global::ProtoBuf.ProtoMember(11, IsRequired = false, Name=@"ack_response_block", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public byte[] ack_response_block
        {
            get { return _ack_response_block; }
            set { _ack_response_block = value; }
        }
        /// <summary>
        /// Length-prefixed UTF-8 text; null leaves field 12 out.
        /// </summary>
        [global::ProtoBuf.ProtoMember(12, IsRequired = false, Name=@"debug_string", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string debug_string
        {
            get { return _debug_string; }
            set { _debug_string = value; }
        }
        /// <summary>
        /// A string with no format check here; null leaves field 13 out.
        /// </summary>
        [global::ProtoBuf.ProtoMember(13, IsRequired = false, Name=@"correlation_id", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string correlation_id
        {
            get { return _correlation_id; }
            set { _correlation_id = value; }
        }
        /// <summary>
        /// Field 14 has tag 0x70 (14×8 + 0). Like ack_needed, a null value differs from an explicit
        /// false.
        /// </summary>
        [global::ProtoBuf.ProtoMember(14, IsRequired = false, Name=@"last_segment", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public bool? last_segment
        {
            get { return _last_segment; }
            set { _last_segment = value; }
        }
        /// <summary>
        /// Field 15 is the last field whose tag fits in one byte: 15×8 = 120, or 0x78.
        /// </summary>
        [global::ProtoBuf.ProtoMember(15, IsRequired = false, Name=@"segment_sequence", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint? segment_sequence
        {
            get { return _segment_sequence; }
            set { _segment_sequence = value; }
        }
        /// <summary>
        /// Field 16 needs a two-byte tag: 16×8 + 2 = 130 for a length-delimited string, encoded as
        /// 82 01. Fields 17 and 18 also need two-byte tags.
        /// </summary>
        [global::ProtoBuf.ProtoMember(16, IsRequired = false, Name=@"source_serial_number", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string source_serial_number
        {
            get { return _source_serial_number; }
            set { _source_serial_number = value; }
        }
        [global::ProtoBuf.ProtoMember(17, IsRequired = false, Name=@"trace_guid", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string trace_guid
        {
            get { return _trace_guid; }
            set { _trace_guid = value; }
        }
        /// <summary>
        /// A signed long written as a plain varint rather than zigzag, so any negative value takes
        /// the full ten bytes. For example, -1 encodes as nine FF bytes followed by 01.
        /// </summary>
        [global::ProtoBuf.ProtoMember(18, IsRequired = false, Name=@"trace_timestamp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public long? trace_timestamp
        {
            get { return _trace_timestamp; }
            set { _trace_timestamp = value; }
        }
        /// <summary>
        /// Null until protobuf-net has unknown fields to store or a caller asks for the extension
        /// with createIfMissing set to true.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;

        /// <summary>
        /// Explicit interface implementation, so it is reachable only through an IExtensible
        /// reference. It creates the store only when createIfMissing is true and otherwise may
        /// return null.
        /// </summary>
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);

        /// <summary>
        /// Its zero member is also the initial value of compression_type, so an untouched frame
        /// reports CT_UNKNOWN.
        /// </summary>
        [global::ProtoBuf.ProtoContract(Name=@"ECompressionType")]
        public enum ECompressionType
        {
            
            [global::ProtoBuf.ProtoEnum(Name=@"CT_UNKNOWN", Value=0)]
            CT_UNKNOWN = 0,
            
            [global::ProtoBuf.ProtoEnum(Name=@"CT_ZLIB", Value=1)]
            CT_ZLIB = 1,
            
            [global::ProtoBuf.ProtoEnum(Name=@"CT_LZ4_FRAME", Value=2)]
            CT_LZ4_FRAME = 2,
            
            [global::ProtoBuf.ProtoEnum(Name=@"CT_LZ4_BLOCK", Value=3)]
            CT_LZ4_BLOCK = 3
        }

        /// <summary>
        /// Has no member with value 0, unlike the other two nested enums, so the zero default of
        /// the enum type names no route.
        /// </summary>
        [global::ProtoBuf.ProtoContract(Name=@"EMessageRouting")]
        public enum EMessageRouting
        {
            
            [global::ProtoBuf.ProtoEnum(Name=@"MR_SEEDSTAR_HD", Value=1)]
            MR_SEEDSTAR_HD = 1,
            
            [global::ProtoBuf.ProtoEnum(Name=@"MR_HARVEST_HD", Value=2)]
            MR_HARVEST_HD = 2,
            
            [global::ProtoBuf.ProtoEnum(Name=@"MR_COPBR", Value=3)]
            MR_COPBR = 3,
            
            [global::ProtoBuf.ProtoEnum(Name=@"MR_COVERAGE_MAP_SHARING", Value=4)]
            MR_COVERAGE_MAP_SHARING = 4,
            
            [global::ProtoBuf.ProtoEnum(Name=@"MR_LOCATION_HISTORY", Value=5)]
            MR_LOCATION_HISTORY = 5,
            
            [global::ProtoBuf.ProtoEnum(Name=@"MR_MACHINE_TM", Value=6)]
            MR_MACHINE_TM = 6,
            
            [global::ProtoBuf.ProtoEnum(Name=@"MR_SPRAY_HD", Value=7)]
            MR_SPRAY_HD = 7,
            
            [global::ProtoBuf.ProtoEnum(Name=@"MR_TILLAGE_HD", Value=8)]
            MR_TILLAGE_HD = 8,
            
            [global::ProtoBuf.ProtoEnum(Name=@"MR_DATASYNC_GEN4", Value=9)]
            MR_DATASYNC_GEN4 = 9,
            
            [global::ProtoBuf.ProtoEnum(Name=@"MR_ONEAPP_HD", Value=10)]
            MR_ONEAPP_HD = 10
        }

        /// <summary>
        /// The numbers are sparse: 312 to 320, 334, 349 and 350 are unused. Code that assumes
        /// consecutive values or indexes an array by (value − 290) will hit those gaps.
        /// </summary>
        [global::ProtoBuf.ProtoContract(Name=@"EMessageType")]
        public enum EMessageType
        {
            
            /// <summary>
            /// The only value outside the 290 to 372 range; it is also the initial value of
            /// message_type.
            /// </summary>
            [global::ProtoBuf.ProtoEnum(Name=@"MT_UNKNOWN", Value=0)]
            MT_UNKNOWN = 0,
            [global::ProtoBuf.ProtoEnum(Name=@"MT_SESSION_CONTEXT", Value=290)]
            MT_SESSION_CONTEXT = 290,
            [global::ProtoBuf.ProtoEnum(Name=@"MT_SESSION_CONTEXT_ACK", Value=291)]
            MT_SESSION_CONTEXT_ACK = 291,
            [global::ProtoBuf.ProtoEnum(Name=@"MT_EPOCH_SET_CHUNK", Value=292)]
            MT_EPOCH_SET_CHUNK = 292,
            [global::ProtoBuf.ProtoEnum(Name=@"MT_EPOCH_SET_CHUNK_ACK", Value=293)]
            MT_EPOCH_SET_CHUNK_ACK = 293,
            [global::ProtoBuf.ProtoEnum(Name=@"MT_DATA_EPOCH_TRANSMITTED", Value=294)]
            MT_DATA_EPOCH_TRANSMITTED = 294,
            [global::ProtoBuf.ProtoEnum(Name=@"MT_INIT_DATA_FLOWS", Value=295)]
            MT_INIT_DATA_FLOWS = 295,
            [global::ProtoBuf.ProtoEnum(Name=@"MT_SESSIONS_AVAILABLE", Value=296)]
            MT_SESSIONS_AVAILABLE = 296,
            [global::ProtoBuf.ProtoEnum(Name=@"MT_HEARTBEAT", Value=297)]
            MT_HEARTBEAT = 297,
            [global::ProtoBuf.ProtoEnum(Name=@"MT_EPOCH_SET_CHUNK_LIST", Value=298)]
            MT_EPOCH_SET_CHUNK_LIST = 298,
            [global::ProtoBuf.ProtoEnum(Name=@"MT_SESSION_START_RESPONSE", Value=299)]
            MT_SESSION_START_RESPONSE = 299,
            [global::ProtoBuf.ProtoEnum(Name=@"MT_ICA_PRIORITIES_REQUEST", Value=300)]
            MT_ICA_PRIORITIES_REQUEST = 300,
            [global::ProtoBuf.ProtoEnum(Name=@"MT_ICA_COMBINE_STATUS", Value=301)]
            MT_ICA_COMBINE_STATUS = 301,
            [global::ProtoBuf.ProtoEnum(Name=@"MT_ICA_PRIORITIES", Value=302)]
            MT_ICA_PRIORITIES = 302,
            [global::ProtoBuf.ProtoEnum(Name=@"MT_ICA_ISSUES", Value=303)]
            MT_ICA_ISSUES = 303,
            [global::ProtoBuf.ProtoEnum(Name=@"MT_ICA_ABORT", Value=304)]
            MT_ICA_ABORT = 304,
            [global::ProtoBuf.ProtoEnum(Name=@"MT_ICA_RECOMMENDATION_REQUEST", Value=305)]
            MT_ICA_RECOMMENDATION_REQUEST = 305,
            [global::ProtoBuf.ProtoEnum(Name=@"MT_ICA_RECOMMENDATION", Value=306)]
            MT_ICA_RECOMMENDATION = 306,
            [global::ProtoBuf.ProtoEnum(Name=@"MT_ICA_RECOMMENDATION_SELECTION", Value=307)]
            MT_ICA_RECOMMENDATION_SELECTION = 307,
            [global::ProtoBuf.ProtoEnum(Name=@"MT_ICA_CURRENT_RECOMMENDATION_REQUEST", Value=308)]
            MT_ICA_CURRENT_RECOMMENDATION_REQUEST = 308,
            [global::ProtoBuf.ProtoEnum(Name=@"MT_ICA_ISSUE_LIST_REQUEST", Value=309)]
            MT_ICA_ISSUE_LIST_REQUEST = 309,
            [global::ProtoBuf.ProtoEnum(Name=@"MT_ICA_CURRENT_ISSUES_FEEDBACK", Value=310)]
            MT_ICA_CURRENT_ISSUES_FEEDBACK = 310,
            [global::ProtoBuf.ProtoEnum(Name=@"MT_ICA_NEW_ISSUES_FEEDBACK", Value=311)]
            MT_ICA_NEW_ISSUES_FEEDBACK = 311,
            /// <summary>
            /// Follows a gap: 312 to 320 are not defined.
            /// </summary>
            [global::ProtoBuf.ProtoEnum(Name=@"MT_SUBSCRIPTION_STATUS", Value=321)]
            MT_SUBSCRIPTION_STATUS = 321,
            [global::ProtoBuf.ProtoEnum(Name=@"MT_SUBSCRIPTION_STATUS_REQUEST", Value=322)]
            MT_SUBSCRIPTION_STATUS_REQUEST = 322,
            [global::ProtoBuf.ProtoEnum(Name=@"MT_SUBSCRIPTION", Value=323)]
            MT_SUBSCRIPTION = 323,
            [global::ProtoBuf.ProtoEnum(Name=@"MT_ACTIVATION_STATUS", Value=324)]
            MT_ACTIVATION_STATUS = 324,
            [global::ProtoBuf.ProtoEnum(Name=@"MT_SERIAL_NUMBER", Value=325)]
            MT_SERIAL_NUMBER = 325,
            [global::ProtoBuf.ProtoEnum(Name=@"MT_SERIAL_NUMBER_REQUEST", Value=326)]
            MT_SERIAL_NUMBER_REQUEST = 326,
            [global::ProtoBuf.ProtoEnum(Name=@"MT_MACHINE_PERF_CONTROL", Value=327)]
            MT_MACHINE_PERF_CONTROL = 327,
            [global::ProtoBuf.ProtoEnum(Name=@"MT_UOM_SYNC", Value=328)]
            MT_UOM_SYNC = 328,
            [global::ProtoBuf.ProtoEnum(Name=@"MT_SYSTEM_COMPATIBILITY_INFO", Value=329)]
            MT_SYSTEM_COMPATIBILITY_INFO = 329,
            [global::ProtoBuf.ProtoEnum(Name=@"MT_EPOCH_SET", Value=330)]
            MT_EPOCH_SET = 330,
            [global::ProtoBuf.ProtoEnum(Name=@"MT_ENTITIES", Value=331)]
            MT_ENTITIES = 331,
            [global::ProtoBuf.ProtoEnum(Name=@"MT_ENTITIES_ACK", Value=332)]
            MT_ENTITIES_ACK = 332,
            [global::ProtoBuf.ProtoEnum(Name=@"MT_ENTITIES_REQUEST", Value=333)]
            MT_ENTITIES_REQUEST = 333,
            /// <summary>
            /// 334 is skipped between MT_ENTITIES_REQUEST (333) and this value.
            /// </summary>
            [global::ProtoBuf.ProtoEnum(Name=@"MT_FIND_MACHINES_SESSIONS", Value=335)]
            MT_FIND_MACHINES_SESSIONS = 335,
            [global::ProtoBuf.ProtoEnum(Name=@"MT_MACHINES_SESSIONS", Value=336)]
            MT_MACHINES_SESSIONS = 336,
            [global::ProtoBuf.ProtoEnum(Name=@"MT_WORK_TEAM_INFO_SYNC_REQUEST", Value=337)]
            MT_WORK_TEAM_INFO_SYNC_REQUEST = 337,
            [global::ProtoBuf.ProtoEnum(Name=@"MT_WORK_TEAM_INFO", Value=338)]
            MT_WORK_TEAM_INFO = 338,
            [global::ProtoBuf.ProtoEnum(Name=@"MT_WORK_TEAM_SEARCH_RESULTS", Value=339)]
            MT_WORK_TEAM_SEARCH_RESULTS = 339,
            [global::ProtoBuf.ProtoEnum(Name=@"MT_WORK_TEAM_JOIN_REQUEST", Value=340)]
            MT_WORK_TEAM_JOIN_REQUEST = 340,
            [global::ProtoBuf.ProtoEnum(Name=@"MT_TS_CHUNK_SET", Value=341)]
            MT_TS_CHUNK_SET = 341,
            [global::ProtoBuf.ProtoEnum(Name=@"MT_TS_CHUNK_SET_ACK", Value=342)]
            MT_TS_CHUNK_SET_ACK = 342,
            [global::ProtoBuf.ProtoEnum(Name=@"MT_TS_DATA_SESSION_VERIFY_REQUEST", Value=343)]
            MT_TS_DATA_SESSION_VERIFY_REQUEST = 343,
            [global::ProtoBuf.ProtoEnum(Name=@"MT_TS_DATA_SESSION_VERIFY_RESPONSE", Value=344)]
            MT_TS_DATA_SESSION_VERIFY_RESPONSE = 344,
            [global::ProtoBuf.ProtoEnum(Name=@"MT_HEARTBEAT_GEN4", Value=345)]
            MT_HEARTBEAT_GEN4 = 345,
            [global::ProtoBuf.ProtoEnum(Name=@"MT_CHUNK_REQ_MULTIRANGE", Value=346)]
            MT_CHUNK_REQ_MULTIRANGE = 346,
            [global::ProtoBuf.ProtoEnum(Name=@"MT_CHUNK_REQ_END_OF_RESPONSE", Value=347)]
            MT_CHUNK_REQ_END_OF_RESPONSE = 347,
            [global::ProtoBuf.ProtoEnum(Name=@"MT_SESSION_CONTEXT_REQ", Value=348)]
            MT_SESSION_CONTEXT_REQ = 348,
            /// <summary>
            /// 349 and 350 are skipped after MT_SESSION_CONTEXT_REQ (348).
            /// </summary>
            [global::ProtoBuf.ProtoEnum(Name=@"MT_PING", Value=351)]
            MT_PING = 351,
            [global::ProtoBuf.ProtoEnum(Name=@"MT_PING_RESPONSE", Value=352)]
            MT_PING_RESPONSE = 352,
            [global::ProtoBuf.ProtoEnum(Name=@"MT_EQUIPMENT_ASSOCIATION_REQUEST", Value=353)]
            MT_EQUIPMENT_ASSOCIATION_REQUEST = 353,
            [global::ProtoBuf.ProtoEnum(Name=@"MT_EQUIPMENT_ASSOCIATION", Value=354)]
            MT_EQUIPMENT_ASSOCIATION = 354,
            [global::ProtoBuf.ProtoEnum(Name=@"MT_SET_POINT_REQUEST", Value=355)]
            MT_SET_POINT_REQUEST = 355,
            [global::ProtoBuf.ProtoEnum(Name=@"MT_SET_POINT", Value=356)]
            MT_SET_POINT = 356,
            /// <summary>
            /// The ack sits one below its request MT_SET_POINT_ADJ (358), the reverse of the
            /// MT_SESSION_CONTEXT / MT_SESSION_CONTEXT_ACK pair (290 / 291).
            /// </summary>
            [global::ProtoBuf.ProtoEnum(Name=@"MT_SET_POINT_ADJ_ACK", Value=357)]
            MT_SET_POINT_ADJ_ACK = 357,
            [global::ProtoBuf.ProtoEnum(Name=@"MT_SET_POINT_ADJ", Value=358)]
            MT_SET_POINT_ADJ = 358,
            [global::ProtoBuf.ProtoEnum(Name=@"MT_SUBSCRIPTION_STATUS_CHANGED", Value=359)]
            MT_SUBSCRIPTION_STATUS_CHANGED = 359,
            /// <summary>
            /// Also one below its partner MT_DATA_EPOCH (361), like the set point adjust pair.
            /// </summary>
            [global::ProtoBuf.ProtoEnum(Name=@"MT_DATA_EPOCH_ACK", Value=360)]
            MT_DATA_EPOCH_ACK = 360,
            [global::ProtoBuf.ProtoEnum(Name=@"MT_DATA_EPOCH", Value=361)]
            MT_DATA_EPOCH = 361,
            [global::ProtoBuf.ProtoEnum(Name=@"MT_LIVE_SESSION_STATUS", Value=362)]
            MT_LIVE_SESSION_STATUS = 362,
            [global::ProtoBuf.ProtoEnum(Name=@"MT_DATA_EPOCH_FILE_REQUEST", Value=363)]
            MT_DATA_EPOCH_FILE_REQUEST = 363,
            [global::ProtoBuf.ProtoEnum(Name=@"MT_DATA_EPOCH_FILE_RESPONSE", Value=364)]
            MT_DATA_EPOCH_FILE_RESPONSE = 364,
            [global::ProtoBuf.ProtoEnum(Name=@"MT_WORK_TEAM_JOIN_RESPONSE", Value=365)]
            MT_WORK_TEAM_JOIN_RESPONSE = 365,
            [global::ProtoBuf.ProtoEnum(Name=@"MT_DISPLAY_SYNC_STATUS", Value=366)]
            MT_DISPLAY_SYNC_STATUS = 366,
            [global::ProtoBuf.ProtoEnum(Name=@"MT_PRISAVIO_WORK_REFRESH_REQUEST", Value=367)]
            MT_PRISAVIO_WORK_REFRESH_REQUEST = 367,
            [global::ProtoBuf.ProtoEnum(Name=@"MT_WORK_TEAM_INFO_SYNC_RESPONSE", Value=368)]
            MT_WORK_TEAM_INFO_SYNC_RESPONSE = 368,
            [global::ProtoBuf.ProtoEnum(Name=@"MT_PRISAVIO_WORK_REFRESH_RESPONSE", Value=369)]
            MT_PRISAVIO_WORK_REFRESH_RESPONSE = 369,
            [global::ProtoBuf.ProtoEnum(Name=@"MT_SESSION_STATUS_GEN4", Value=370)]
            MT_SESSION_STATUS_GEN4 = 370,
            [global::ProtoBuf.ProtoEnum(Name=@"MT_ENTITY_CHILDREN_UPDATE", Value=371)]
            MT_ENTITY_CHILDREN_UPDATE = 371,
            /// <summary>
            /// The highest value defined here; any new type needs a number not already used in this
            /// enum.
            /// </summary>
            [global::ProtoBuf.ProtoEnum(Name=@"MT_ENTITY_CHILDREN_UPDATE_RESPONSE", Value=372)]
            MT_ENTITY_CHILDREN_UPDATE_RESPONSE = 372
        }
  
    }
}
