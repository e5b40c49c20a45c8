/*
 * Groups any number of ProtoTimeSpaceChunk messages under one version and session guid. The chunks
 * list is created with the object and has no setter. protobuf-net appends each decoded chunk to it
 * and writes each element as its own tag-3 entry.
 */
using System.Collections.Generic;
using ProtoBuf;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.GS4_4600Plugin.CardModel.Models.Protobuf
{
    [global::ProtoBuf.ProtoContract(Name = "ProtoTimeSpaceChunkSet")]
    public class ProtoTimeSpaceChunkSet : global::ProtoBuf.IExtensible
    {
        private uint? _version;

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
        /// Each chunk also carries its own session_guid. This class does not check that those match
        /// the set's session_guid or that sequence numbers are unique.
        /// </summary>
        private readonly List<ProtoTimeSpaceChunk> _chunks = new List<ProtoTimeSpaceChunk>();

        [global::ProtoBuf.ProtoMember(3, Name = "chunks", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<ProtoTimeSpaceChunk> chunks
        {
            get { return _chunks; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        /// <summary>
        /// Unknown fields round-trip through this lazily created store.
        /// </summary>
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
}
