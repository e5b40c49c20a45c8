/*
 * Defines a protobuf-net message with one declared field, number 1, holding a NamedEntity, and
 * keeps any unrecognised fields in an extension object.
 */
using ProtoBuf;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.GS4_4600Plugin.CardModel.Models.Protobuf
{
    [global::ProtoBuf.ProtoContract(Name = @"Job")]
    public class Job : global::ProtoBuf.IExtensible
    {
        private global::RallaRia.CommonDataFramework.Plugins.Protobuf.GS4_4600Plugin.CardModel.Models.Protobuf.NamedEntity _entity;
        /// <summary>
        /// When field 1 is absent from the input, the setter is never called and entity stays null.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"entity", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::RallaRia.CommonDataFramework.Plugins.Protobuf.GS4_4600Plugin.CardModel.Models.Protobuf.NamedEntity entity
        {
            get { return _entity; }
            set { _entity = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        /// <summary>
        /// protobuf-net creates the extension store only when createIfMissing is true.
        /// </summary>
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

}
