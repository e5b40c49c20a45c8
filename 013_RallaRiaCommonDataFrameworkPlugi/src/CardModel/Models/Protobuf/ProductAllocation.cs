/*
 * Protobuf contract that describes one allocation of a working function: an optional working
 * function id and type, crop id, operation uuid and row assignment mode, plus the nested messages
 * that detail it. It is the hub of the message tree shown here. OperationsContext lists these in
 * prod_alloc, and each one holds lists of CropInputIDMapEntry, OpEquipmentDataUse and
 * LegendAssignment, a statistic id list, and optional Prescription, VarietyLocatorUse and
 * TillageInfo messages. The lists are always present and filled in place, while single
 * sub-messages and nullable scalars are omitted from the output when null.
 */
namespace RallaRia.CommonDataFramework.Plugins.Protobuf.GS4_4600Plugin.CardModel.Models.Protobuf
{
  [global::ProtoBuf.ProtoContract(Name=@"ProductAllocation")]
  public class ProductAllocation : global::ProtoBuf.IExtensible
  {
    private uint? _working_function_id;
    private uint? _crop_id;
    /// <summary>
    /// Each element of these message lists is written as its own entry under the member's tag, in
    /// list order; reading appends the entries to the list in the order they arrive.
    /// </summary>
    private readonly global::System.Collections.Generic.List<CropInputIDMapEntry> _crop_input_id_map = new global::System.Collections.Generic.List<CropInputIDMapEntry>();
    private readonly global::System.Collections.Generic.List<OpEquipmentDataUse> _equipment_data_use = new global::System.Collections.Generic.List<OpEquipmentDataUse>();
    /// <summary>
    /// Packed run of varints under tag 5, separate from the statistic_id lists of OperationsContext
    /// and CropInputIDMapEntry.
    /// </summary>
    private readonly global::System.Collections.Generic.List<uint> _statistic_id = new global::System.Collections.Generic.List<uint>();
    private EWorkingFunctionType? _working_function_type;
    private Prescription _prescription_use;
    private string _operation_uuid;
    private ERowAssignmentMode? _row_assignment_mode;
    private readonly global::System.Collections.Generic.List<LegendAssignment> _legend_assignment = new global::System.Collections.Generic.List<LegendAssignment>();
    private VarietyLocatorUse _variety_locator_use;
    private TillageInfo _tillage_info;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"working_function_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint? working_function_id
    {
      get { return _working_function_id; }
      set { _working_function_id = value; }
    }
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"crop_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint? crop_id
    {
      get { return _crop_id; }
      set { _crop_id = value; }
    }
    [global::ProtoBuf.ProtoMember(3, Name=@"crop_input_id_map", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<CropInputIDMapEntry> crop_input_id_map
    {
      get { return _crop_input_id_map; }
    }
    [global::ProtoBuf.ProtoMember(4, Name=@"equipment_data_use", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<OpEquipmentDataUse> equipment_data_use
    {
      get { return _equipment_data_use; }
    }
    [global::ProtoBuf.ProtoMember(5, Name=@"statistic_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement, Options = global::ProtoBuf.MemberSerializationOptions.Packed)]
    public global::System.Collections.Generic.List<uint> statistic_id
    {
      get { return _statistic_id; }
    }

    /// <summary>
    /// The enum is written as its underlying number; null leaves tag 6 out.
    /// </summary>
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"working_function_type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public EWorkingFunctionType? working_function_type
    {
      get { return _working_function_type; }
      set { _working_function_type = value; }
    }
    /// <summary>
    /// Null means no prescription is written; when set, the whole Prescription message is nested
    /// under tag 7.
    /// </summary>
    [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"prescription_use", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public Prescription prescription_use
    {
      get { return _prescription_use; }
      set { _prescription_use = value; }
    }
    [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"operation_uuid", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string operation_uuid
    {
      get { return _operation_uuid; }
      set { _operation_uuid = value; }
    }
    [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name=@"row_assignment_mode", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public ERowAssignmentMode? row_assignment_mode
    {
      get { return _row_assignment_mode; }
      set { _row_assignment_mode = value; }
    }
    /// <summary>
    /// Tag 10 list of LegendAssignment messages; it is getter-only like the other lists, so it is
    /// never null.
    /// </summary>
    [global::ProtoBuf.ProtoMember(10, Name=@"legend_assignment", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<LegendAssignment> legend_assignment
    {
      get { return _legend_assignment; }
    }

    [global::ProtoBuf.ProtoMember(11, IsRequired = false, Name=@"variety_locator_use", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public VarietyLocatorUse variety_locator_use
    {
      get { return _variety_locator_use; }
      set { _variety_locator_use = value; }
    }
    /// <summary>
    /// Tags 1 through 12 are all taken in this contract, so a new member needs a tag above 12.
    /// </summary>
    [global::ProtoBuf.ProtoMember(12, IsRequired = false, Name=@"tillage_info", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public TillageInfo tillage_info
    {
      get { return _tillage_info; }
      set { _tillage_info = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
