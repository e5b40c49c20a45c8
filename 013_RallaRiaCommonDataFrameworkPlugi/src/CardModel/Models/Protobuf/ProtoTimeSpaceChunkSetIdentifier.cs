/*
 * Names a chunk set by session guid and the sequence numbers of its chunks, without the chunk data
 * itself.
 */
using System.Collections.Generic;
using ProtoBuf;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.GS4_4600Plugin.CardModel.Models.Protobuf
{
    [global::ProtoBuf.ProtoContract(Name = "ProtoTimeSpaceChunkSetIdentifier")]
    public class ProtoTimeSpaceChunkSetIdentifier : global::ProtoBuf.IExtensible
    {
        private int? _version;

        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name="version", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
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

        /// <summary>
        /// Created with the object and never null. Duplicates and order are kept as given, since
        /// nothing sorts or removes entries.
        /// </summary>
        private readonly List<uint> _chunk_seq = new List<uint>();

        /// <summary>
        /// Not marked packed, so each number is written with its own tag-3 key followed by its
        /// varint. For example, [1, 2] becomes four bytes: key, 1, key, 2.
        /// </summary>
        [global::ProtoBuf.ProtoMember(3, Name = "chunk_seq", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public List<uint> chunk_seq
        {
            get { return _chunk_seq; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
}
