/*
 * Carries a version, a session guid and a chunk count as one protobuf message.
 * ProtoSessionVerifyResponse uses the same first two tags and adds a status enum. All three fields
 * are optional, so an unset count is omitted rather than sent as 0.
 */
using ProtoBuf;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.GS4_4600Plugin.CardModel.Models.Protobuf
{
    [global::ProtoBuf.ProtoContract(Name = "ProtoSessionVerify")]
    public class ProtoSessionVerify : global::ProtoBuf.IExtensible
    {
        private uint? _version;

        /// <summary>
        /// Here version is a uint, while the response and chunk types use int. Both are plain
        /// varints, so any non-negative value below 2^31 reads the same under either type.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = "version", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
        public uint? version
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

        /// <summary>
        /// Nullable uint: null leaves tag 3 off the wire, and a reader sees no count at all rather
        /// than 0.
        /// </summary>
        private uint? _chunk_count;
        /// <summary>
        /// Total number of chunks we expect to receive.
        /// </summary>
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = "chunk_count", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
        public uint? chunk_count
        {
            get { return _chunk_count; }
            set { _chunk_count = value; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        /// <summary>
        /// Unknown fields read from input are held here and written again on re-serialization.
        /// </summary>
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
}
