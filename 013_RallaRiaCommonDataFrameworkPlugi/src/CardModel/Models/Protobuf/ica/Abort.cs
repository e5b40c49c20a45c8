/*
 * Protobuf-net contract with no declared fields. An instance serializes to nothing unless it holds
 * unknown fields kept through its extension object.
 */
namespace RallaRia.CommonDataFramework.Plugins.Protobuf.GS4_4600Plugin.CardModel.Models.Protobuf.ica
{
  
    [global::ProtoBuf.ProtoContract(Name=@"Abort")]
    public class Abort : global::ProtoBuf.IExtensible
    {
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
}
