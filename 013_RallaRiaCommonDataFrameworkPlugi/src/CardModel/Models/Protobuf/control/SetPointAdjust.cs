/*
 * Protobuf-net contract with the same shape as SetPoint: a repeated SetPointValue list on field 1.
 * For the same values both serialize to identical bytes, so only the surrounding context can tell
 * them apart. Unknown fields are kept for round trips.
 */
namespace RallaRia.CommonDataFramework.Plugins.Protobuf.GS4_4600Plugin.CardModel.Models.Protobuf.control
{
  
    [global::ProtoBuf.ProtoContract(Name=@"SetPointAdjust")]
    public class SetPointAdjust : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Getter-only over a readonly list, so callers add or clear items rather than replace the
        /// list. Protobuf-net fills this same instance when decoding.
        /// </summary>
        private readonly global::System.Collections.Generic.List<RallaRia.CommonDataFramework.Plugins.Protobuf.GS4_4600Plugin.CardModel.Models.Protobuf.control.SetPointValue> _set_point_value = new global::System.Collections.Generic.List<RallaRia.CommonDataFramework.Plugins.Protobuf.GS4_4600Plugin.CardModel.Models.Protobuf.control.SetPointValue>();
        [global::ProtoBuf.ProtoMember(1, Name=@"set_point_value", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<RallaRia.CommonDataFramework.Plugins.Protobuf.GS4_4600Plugin.CardModel.Models.Protobuf.control.SetPointValue> set_point_value
        {
            get => _set_point_value;
        }

        private global::ProtoBuf.IExtension extensionObject;
        /// <summary>
        /// Explicit interface implementation, so it is reachable only through IExtensible. It
        /// creates the extension store only when createIfMissing is true.
        /// </summary>
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
}
