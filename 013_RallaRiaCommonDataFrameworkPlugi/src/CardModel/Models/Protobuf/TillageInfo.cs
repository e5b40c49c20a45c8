/*
 * Protobuf contract that pairs a tillage type uuid with a description, both optional strings;
 * ProductAllocation carries it in tillage_info.
 */
namespace RallaRia.CommonDataFramework.Plugins.Protobuf.GS4_4600Plugin.CardModel.Models.Protobuf
{
  [global::ProtoBuf.ProtoContract(Name=@"TillageInfo")]
  public class TillageInfo : global::ProtoBuf.IExtensible
  {
    private string _tillage_type_uuid;
    private string _tillage_type_description;
    /// <summary>
    /// A null string is left off the wire, while an empty string is written as a zero-length field
    /// and reads back as empty, so the two stay distinct.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"tillage_type_uuid", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string tillage_type_uuid
    {
      get { return _tillage_type_uuid; }
      set { _tillage_type_uuid = value; }
    }
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"tillage_type_description", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string tillage_type_description
    {
      get { return _tillage_type_description; }
      set { _tillage_type_description = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
