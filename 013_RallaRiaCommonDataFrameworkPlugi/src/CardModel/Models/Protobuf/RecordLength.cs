/*
 * Protobuf contract that holds one optional length value.
 */
namespace RallaRia.CommonDataFramework.Plugins.Protobuf.GS4_4600Plugin.CardModel.Models.Protobuf
{
  [global::ProtoBuf.ProtoContract(Name=@"RecordLength")]
  public class RecordLength : global::ProtoBuf.IExtensible
  {
    private uint? _length;
    /// <summary>
    /// FixedSize writes the uint as four bytes whatever its value, so 5 and 5,000,000 encode to the
    /// same size, where a varint would take 1 and 4 bytes.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"length", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
    public uint? length
    {
      get { return _length; }
      set { _length = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
