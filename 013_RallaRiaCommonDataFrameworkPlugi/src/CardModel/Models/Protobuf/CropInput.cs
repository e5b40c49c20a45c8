/*
 * Holds the base data that Chemical, Fertilizer, Variety and ProductMix each embed under their tag
 * 1: a NamedEntity plus brand and product type strings. All three members are optional for
 * protobuf-net, and a null string or entity is simply not written.
 */
using ProtoBuf;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.GS4_4600Plugin.CardModel.Models.Protobuf {
    [global::ProtoBuf.ProtoContract(Name = @"CropInput")]
    public class CropInput : global::ProtoBuf.IExtensible {
        private NamedEntity _entity;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"entity", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public NamedEntity entity {
            get { return _entity; }
            set { _entity = value; }
        }
        private string _brand;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"brand", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string brand {
            get { return _brand; }
            set { _brand = value; }
        }
        /// <summary>
        /// Tag 3 is this member's wire identity: the C# name and the Name in the attribute can
        /// change without affecting encoded data, but the number cannot.
        /// </summary>
        private string _product_type_erid;
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"product_type_erid", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string product_type_erid {
            get { return _product_type_erid; }
            set { _product_type_erid = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing) {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
