/*
 * Protobuf-net contract holding a repeated SetPointProperty list on field 1 and no numeric values,
 * unlike SetPoint and SetPointAdjust. Unknown fields are kept in the extension object for round
 * trips.
 */
namespace RallaRia.CommonDataFramework.Plugins.Protobuf.GS4_4600Plugin.CardModel.Models.Protobuf.control
{
  
    [global::ProtoBuf.ProtoContract(Name=@"SetPointRequest")]
    public class SetPointRequest : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Created with the instance, so it is never null. Protobuf-net adds decoded entries to
        /// this list, which means merging into an existing instance appends to whatever it already
        /// holds.
        /// </summary>
        private readonly global::System.Collections.Generic.List<RallaRia.CommonDataFramework.Plugins.Protobuf.GS4_4600Plugin.CardModel.Models.Protobuf.control.SetPointProperty> _set_point_property = new global::System.Collections.Generic.List<RallaRia.CommonDataFramework.Plugins.Protobuf.GS4_4600Plugin.CardModel.Models.Protobuf.control.SetPointProperty>();
        [global::ProtoBuf.ProtoMember(1, Name=@"set_point_property", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<RallaRia.CommonDataFramework.Plugins.Protobuf.GS4_4600Plugin.CardModel.Models.Protobuf.control.SetPointProperty> set_point_property
        {
            get => _set_point_property;
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
}
