/*
 * Protobuf-net contract for a message that carries a repeated list of SetPointValue entries under
 * field 1. The class holds the list and keeps unknown fields for round trips.
 */
namespace RallaRia.CommonDataFramework.Plugins.Protobuf.GS4_4600Plugin.CardModel.Models.Protobuf.control
{
  
    [global::ProtoBuf.ProtoContract(Name=@"SetPoint")]
    public class SetPoint : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Readonly and created with the instance, so the list is never null. Decoded entries are
        /// added to it, and an empty list writes no bytes.
        /// </summary>
        private readonly global::System.Collections.Generic.List<SetPointValue> _set_point_value = new global::System.Collections.Generic.List<SetPointValue>();
        [global::ProtoBuf.ProtoMember(1, Name=@"set_point_value", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<SetPointValue> set_point_value
        {
            get => _set_point_value;
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
}
