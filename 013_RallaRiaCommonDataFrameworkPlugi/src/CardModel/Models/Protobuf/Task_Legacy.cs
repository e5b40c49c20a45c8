/*
 * Holds one optional NamedEntity under tag 1 for protobuf-net. It has the same shape as Client and
 * Farm, so their encoded bytes are interchangeable.
 */
using ProtoBuf;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.GS4_4600Plugin.CardModel.Models.Protobuf {
    [global::ProtoBuf.ProtoContract(Name = @"Task_Legacy")]
    public class Task_Legacy : global::ProtoBuf.IExtensible {
        private NamedEntity _entity;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"entity", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public NamedEntity entity {
            get { return _entity; }
            set { _entity = value; }
        }
        /// <summary>
        /// Null until protobuf-net stores an unknown field or a caller asks with createIfMissing
        /// true.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing) {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
