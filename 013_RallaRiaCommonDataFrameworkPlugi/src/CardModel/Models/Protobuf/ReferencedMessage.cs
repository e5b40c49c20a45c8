/*
 * A minimal protobuf-net message with one optional signed integer under tag 1, also marked
 * [Serializable], plus an extension store.
 */
using System;
using ProtoBuf;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.GS4_4600Plugin.CardModel.Models.Protobuf {
    [global::ProtoBuf.ProtoContract(Name = @"ReferencedMessage")]
    [Serializable]
    public class ReferencedMessage : global::ProtoBuf.IExtensible {
        public ReferencedMessage() {
        }

        /// <summary>
        /// TwosComplement writes an int32 as a plain varint, so a negative number such as -1 takes
        /// ten bytes, while a small positive such as 5 takes one.
        /// </summary>
        private int? _number;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"number", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int? number {
            get { return _number; }
            set { _number = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing) {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
