/*
 * Protobuf contract that links an optional product working data id to a list of working element
 * ids; ProductAllocation holds a list of these in equipment_data_use.
 */
namespace RallaRia.CommonDataFramework.Plugins.Protobuf.GS4_4600Plugin.CardModel.Models.Protobuf
{
  [global::ProtoBuf.ProtoContract(Name=@"OpEquipmentDataUse")]
  public class OpEquipmentDataUse : global::ProtoBuf.IExtensible
  {
    private uint? _product_working_data_id;
    /// <summary>
    /// Getter-only and readonly, so the list is never null; callers fill it in place, and
    /// deserialized values are appended to it.
    /// </summary>
    private readonly global::System.Collections.Generic.List<uint> _working_element_id = new global::System.Collections.Generic.List<uint>();
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"product_working_data_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint? product_working_data_id
    {
      get { return _product_working_data_id; }
      set { _product_working_data_id = value; }
    }
    /// <summary>
    /// Packed writes all element ids as one length-delimited block of varints under tag 2.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, Name=@"working_element_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement, Options = global::ProtoBuf.MemberSerializationOptions.Packed)]
    public global::System.Collections.Generic.List<uint> working_element_id
    {
      get { return _working_element_id; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
