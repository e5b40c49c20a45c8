/*
 * Protobuf contract that identifies a load by an optional sequence number and an optional uuid
 * string; OperationsContext references it through its load member.
 */
namespace RallaRia.CommonDataFramework.Plugins.Protobuf.GS4_4600Plugin.CardModel.Models.Protobuf
{
  [global::ProtoBuf.ProtoContract(Name=@"Load")]
  public class Load : global::ProtoBuf.IExtensible
  {
    private uint? _load_sequence_number;
    private string _load_uuid;
    /// <summary>
    /// Nullable, so an unset sequence number is left off the wire and reads back as null, which
    /// keeps "absent" apart from a real 0.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"load_sequence_number", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint? load_sequence_number
    {
      get { return _load_sequence_number; }
      set { _load_sequence_number = value; }
    }
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"load_uuid", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string load_uuid
    {
      get { return _load_uuid; }
      set { _load_uuid = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
