/*
 * Holds one optional NamedEntity under tag 1, which protobuf-net encodes as an embedded message,
 * with an extension store for fields it does not know.
 */
using ProtoBuf;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.GS4_4600Plugin.CardModel.Models.Protobuf {
    [global::ProtoBuf.ProtoContract(Name = @"Farm")]
    public class Farm : global::ProtoBuf.IExtensible {
        private NamedEntity _entity;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"entity", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public NamedEntity entity {
            get { return _entity; }
            set { _entity = value; }
        }
        /// <summary>
        /// Used by the IExtensible method below, which protobuf-net calls to store or fetch unknown
        /// fields.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing) {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
