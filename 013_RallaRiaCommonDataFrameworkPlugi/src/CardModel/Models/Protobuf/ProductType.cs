/*
 * Wraps a NamedEntity together with an optional crop input type enum, both as optional fields of
 * one protobuf message.
 */
using ProtoBuf;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.GS4_4600Plugin.CardModel.Models.Protobuf
{
    [global::ProtoBuf.ProtoContract(Name = "ProductType")]
    public class ProductType : global::ProtoBuf.IExtensible
    {

        private NamedEntity _entity;

        /// <summary>
        /// Nested message. When left null, tag 1 is not written, and a reader then sees a null
        /// entity.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = "entity", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public NamedEntity entity
        {
            get { return _entity; }
            set { _entity = value; }
        }  

        private ECropInputType? _crop_input_type;

        /// <summary>
        /// The enum is written as its numeric value in varint form. A null value leaves tag 2 out.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, Name = "crop_input_type", IsRequired = false, DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public ECropInputType? crop_input_type
        {
            get { return _crop_input_type; }
            set { _crop_input_type = value; }
        }


        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
