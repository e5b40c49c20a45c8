/*
 * Pairs a queuing status with a ProtoTimeSpaceChunkSetIdentifier, which names a session guid and a
 * list of chunk sequence numbers, plus a version, in one protobuf message.
 */
using RallaRia.CommonDataFramework.Plugins.Protobuf.GS4_4600Plugin.CardModel.Models.Protobuf.frame;
using ProtoBuf;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.GS4_4600Plugin.CardModel.Models.Protobuf
{
    [global::ProtoBuf.ProtoContract(Name = "ProtoTSChunkSetAck")]
    public class ProtoTSChunkSetAck : global::ProtoBuf.IExtensible
    {
        private uint? _version;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = "version", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
        public uint? version
        {
            get { return _version; }
            set { _version = value; }
        }

        /// <summary>
        /// Starts as MQS_Unknown, not null. Because of that, a new instance, or one read from input
        /// without tag 2, reports MQS_Unknown, and the status is written out unless someone sets it
        /// to null.
        /// </summary>
        private E_MessageQueuingStatus? _status = E_MessageQueuingStatus.MQS_Unknown;        

        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = "status", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public E_MessageQueuingStatus? status
        {
            get { return _status; }
            set { _status = value; }
        }

        private ProtoTimeSpaceChunkSetIdentifier _chunk_set_identifier;
        /// <summary>
        /// Nested message holding the guid and sequence numbers. Leaving it null omits tag 3, so
        /// the ack then names no chunks.
        /// </summary>
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = "chunk_set_identifier", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public ProtoTimeSpaceChunkSetIdentifier chunk_set_identifier
        {
            get { return _chunk_set_identifier; }
            set { _chunk_set_identifier = value; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        /// <summary>
        /// Gives protobuf-net the unknown-field store, creating it only when createIfMissing is
        /// true.
        /// </summary>
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
