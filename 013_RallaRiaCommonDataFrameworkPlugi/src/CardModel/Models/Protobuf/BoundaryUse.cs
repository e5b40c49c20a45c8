/*
 * Describes one boundary usage for protobuf-net: an optional enum under tag 1 and an optional
 * string under tag 2. An extension store keeps any fields this class does not declare, so they are
 * written back out when the object is encoded again.
 */
using ProtoBuf;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.GS4_4600Plugin.CardModel.Models.Protobuf {
    [global::ProtoBuf.ProtoContract(Name = @"BoundaryUse")]
    public class BoundaryUse : global::ProtoBuf.IExtensible {
        /// <summary>
        /// Null leaves tag 1 off the wire; a set value goes out as the enum's number in varint
        /// form.
        /// </summary>
        private E_BoundaryUse? _boundary_use;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"boundary_use", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public E_BoundaryUse? boundary_use {
            get { return _boundary_use; }
            set { _boundary_use = value; }
        }
        private string _boundary_guid;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"boundary_guid", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string boundary_guid {
            get { return _boundary_guid; }
            set { _boundary_guid = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing) {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
