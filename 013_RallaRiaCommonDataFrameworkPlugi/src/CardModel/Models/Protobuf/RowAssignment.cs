/*
 * Protobuf contract that holds optional left and right row hint percentages; CropInputIDMapEntry
 * carries a list of these in row_assignment.
 */
namespace RallaRia.CommonDataFramework.Plugins.Protobuf.GS4_4600Plugin.CardModel.Models.Protobuf
{
  [global::ProtoBuf.ProtoContract(Name=@"RowAssignment")]
  public class RowAssignment : global::ProtoBuf.IExtensible
  {
    private double? _left_row_hint_percent;
    private double? _right_row_hint_percent;
    /// <summary>
    /// Null omits the field, so a reader gets null rather than 0 for a side that wasn't written;
    /// nothing here checks that the value lies between 0 and 100 or within any other bound.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"left_row_hint_percent", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public double? left_row_hint_percent
    {
      get { return _left_row_hint_percent; }
      set { _left_row_hint_percent = value; }
    }
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"right_row_hint_percent", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public double? right_row_hint_percent
    {
      get { return _right_row_hint_percent; }
      set { _right_row_hint_percent = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
