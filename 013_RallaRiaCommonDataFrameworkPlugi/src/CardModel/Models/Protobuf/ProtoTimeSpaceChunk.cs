/*
 * Carries one chunk of a session as a protobuf message: the session guid, a required sequence
 * number, time offsets, two GPS corner positions, an opaque byte blob with its compression type,
 * per-chunk statistics and a work-state flag. Nothing here decompresses or parses streams_blob;
 * the bytes and blob_compression_type are simply stored side by side. ProtoTimeSpaceChunkSet
 * groups these chunks, and the chunk_seq list in ProtoTimeSpaceChunkSetIdentifier holds numbers of
 * the same uint type as chunk_seq_num.
 */
using ProtoBuf;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.GS4_4600Plugin.CardModel.Models.Protobuf
{
    [global::ProtoBuf.ProtoContract(Name = "ProtoTimeSpaceChunk")]
    public class ProtoTimeSpaceChunk : global::ProtoBuf.IExtensible
    {
        private int? _version;

        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = "version", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
        public int? version
        {
            get { return _version; }
            set { _version = value; }
        }

        private string _session_guid;

        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = "session_guid", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string session_guid
        {
            get { return _session_guid; }
            set { _session_guid = value; }
        }

        private uint _chunk_seq_num;

        /// <summary>
        /// Required, so it is written even when 0. As a uint varint, sequence number 127 takes one
        /// byte and 128 takes two.
        /// </summary>
        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name = "chunk_seq_num", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint chunk_seq_num
        {
            get { return _chunk_seq_num; }
            set { _chunk_seq_num = value; }
        }

        private long? _delta_time_from_session_start;

        /// <summary>
        /// Signed long written as a plain varint. A negative offset would cost ten bytes.
        /// </summary>
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name="delta_time_from_session_start", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
        public long? delta_time_from_session_start
        {
            get { return _delta_time_from_session_start; }
            set { _delta_time_from_session_start = value; }
        }

        private int? _end_time_delta_ms;

        /// <summary>
        /// A signed int, unlike the uint end_time_delta in ProtoSessionContext, so a negative value
        /// is accepted here and takes ten bytes as a plain varint.
        /// </summary>
        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name="end_time_delta_ms", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
        public int? end_time_delta_ms
        {
            get { return _end_time_delta_ms; }
            set { _end_time_delta_ms = value; }
        }

        private ProtoGPSPosition _mbr_pos_left_bottom;

        /// <summary>
        /// One of two GPS corners under tags 6 and 7. Nothing here checks the corners against each
        /// other or requires both to be set.
        /// </summary>
        [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name = "mbr_pos_left_bottom", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public ProtoGPSPosition mbr_pos_left_bottom
        {
            get { return _mbr_pos_left_bottom; }
            set { _mbr_pos_left_bottom = value; }
        }

        private ProtoGPSPosition _mbr_pos_right_top;
  
        [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name = "mbr_pos_right_top", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public ProtoGPSPosition mbr_pos_right_top
        {
            get { return _mbr_pos_right_top; }
            set { _mbr_pos_right_top = value; }
        }
		
        private StreamCompressionType? _blob_compression_type;

        /// <summary>
        /// Nullable enum. A null value leaves tag 8 out, and then the message says nothing about
        /// how streams_blob is compressed.
        /// </summary>
        [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name = "blob_compression_type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public StreamCompressionType? blob_compression_type
        {
            get { return _blob_compression_type; }
            set { _blob_compression_type = value; }
        }

        private byte[] _streams_blob;

        /// <summary>
        /// The bytes are written length-prefixed exactly as held, and a null array omits tag 9. The
        /// setter keeps the caller's array, so later changes to that array show up in the chunk.
        /// </summary>
        [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name = "streams_blob", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public byte[] streams_blob
        {
            get { return _streams_blob; }
            set { _streams_blob = value; }
        }

        private TimeSpaceChunkStatistics _time_space_chunk_statistics;

        /// <summary>
        /// Optional nested message under tag 10; null omits it.
        /// </summary>
        [ProtoMember(10, IsRequired = false, Name="time_space_chunk_statistics", DataFormat = DataFormat.Default)]
        public TimeSpaceChunkStatistics time_space_chunk_statistics
        {
            get { return _time_space_chunk_statistics; }
            set { _time_space_chunk_statistics = value; }
        }

        private bool? _chunk_has_active_workstate = null;

        /// <summary>
        /// Explicitly starts as null and keeps three states: absent, false or true.
        /// </summary>
        [ProtoMember(11, IsRequired = false, Name = "chunk_has_active_workstate", DataFormat = DataFormat.Default)]
        public bool? chunk_has_active_workstate
        {
            get { return _chunk_has_active_workstate; }
            set { _chunk_has_active_workstate = value; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        /// <summary>
        /// Holds fields under undeclared tags so re-serializing keeps them.
        /// </summary>
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
}
