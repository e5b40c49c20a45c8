/*
 * Carries a single optional NamedEntity under tag 1 for protobuf-net, plus an extension store so
 * that unrecognised fields survive a decode followed by an encode.
 */
using ProtoBuf;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.GS4_4600Plugin.CardModel.Models.Protobuf {
    [global::ProtoBuf.ProtoContract(Name = @"Client")]
    public class Client : global::ProtoBuf.IExtensible {
        private NamedEntity _entity;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"entity", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public NamedEntity entity {
            get { return _entity; }
            set { _entity = value; }
        }
        /// <summary>
        /// Null until an unknown field is read or GetExtensionObject is called with createIfMissing
        /// true.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing) {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
