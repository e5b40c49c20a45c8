/*
 * Protobuf-net contract for a short acknowledgement record with three optional fields: a version,
 * a status of type E_MessageQueuingStatus and a raw response block. Unknown fields are kept in the
 * extension object for round trips.
 */
namespace RallaRia.CommonDataFramework.Plugins.Protobuf.GS4_4600Plugin.CardModel.Models.Protobuf.frame
{
  
    [global::ProtoBuf.ProtoContract(Name=@"ProtoMessageAck")]
    public class ProtoMessageAck : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// All three fields are null until set, and a null member is left out of the serialized
        /// output. An ack with nothing set therefore encodes to zero bytes.
        /// </summary>
        private uint? _version;
        private E_MessageQueuingStatus? _status;
        private byte[] _ack_response_block;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"version", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint? version
        {
            get => _version;
            set => _version = value;
        }
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"status", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public E_MessageQueuingStatus? status
        {
            get => _status;
            set => _status = value;
        }
        /// <summary>
        /// Has the same name as ProtoMessageFrame.ack_response_block but uses field 3 here instead
        /// of 11. Moving it between the two types must go through the properties, not the raw
        /// encoded bytes.
        /// </summary>
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"ack_response_block", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public byte[] ack_response_block
        {
            get => _ack_response_block;
            set => _ack_response_block = value;
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
}
