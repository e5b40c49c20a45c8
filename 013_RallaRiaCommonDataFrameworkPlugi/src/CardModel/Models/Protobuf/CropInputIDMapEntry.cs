/*
 * Protobuf message contract, handled by protobuf-net, that ties a crop input's string identifier
 * to a numeric id and a type, and carries the statistic ids and row assignments that belong to it.
 * ProductAllocation holds a list of these entries in crop_input_id_map, and each entry in turn
 * holds RowAssignment messages. Nullable scalars mean null is "absent": it is left out when
 * written and stays null when the tag is missing on read.
 */
namespace RallaRia.CommonDataFramework.Plugins.Protobuf.GS4_4600Plugin.CardModel.Models.Protobuf
{
  [global::ProtoBuf.ProtoContract(Name=@"CropInputIDMapEntry")]
  public class CropInputIDMapEntry : global::ProtoBuf.IExtensible
  {
    private string _crop_input_erid;
    private uint? _crop_input_id;
    private ECropInputType? _crop_input_type;
    /// <summary>
    /// The lists are readonly and have no setter, so they are never null; callers fill them in
    /// place, and decoded items are appended to them.
    /// </summary>
    private readonly global::System.Collections.Generic.List<uint> _statistic_id = new global::System.Collections.Generic.List<uint>();
    private readonly global::System.Collections.Generic.List<RowAssignment> _row_assignment = new global::System.Collections.Generic.List<RowAssignment>();
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"crop_input_erid", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string crop_input_erid
    {
      get { return _crop_input_erid; }
      set { _crop_input_erid = value; }
    }
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"crop_input_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint? crop_input_id
    {
      get { return _crop_input_id; }
      set { _crop_input_id = value; }
    }
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"crop_input_type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public ECropInputType? crop_input_type
    {
      get { return _crop_input_type; }
      set { _crop_input_type = value; }
    }
    /// <summary>
    /// Packed writes all ids as one length-delimited run of varints under tag 4 instead of one tag
    /// per value.
    /// </summary>
    [global::ProtoBuf.ProtoMember(4, Name=@"statistic_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement, Options = global::ProtoBuf.MemberSerializationOptions.Packed)]
    public global::System.Collections.Generic.List<uint> statistic_id
    {
      get { return _statistic_id; }
    }

    /// <summary>
    /// No member here uses tag 5 or 6, so such fields in input end up in the extension object.
    /// </summary>
    [global::ProtoBuf.ProtoMember(7, Name=@"row_assignment", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<RowAssignment> row_assignment
    {
      get { return _row_assignment; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
