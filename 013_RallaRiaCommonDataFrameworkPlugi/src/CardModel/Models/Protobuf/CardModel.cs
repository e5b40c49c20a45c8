/*
 * Declares protobuf-net message contracts for ranks, working elements, containers, working data,
 * sub-data, property data and consolidated working states. Each class only holds serializable
 * fields and has no logic of its own. The types refer to one another mostly through uint
 * identifiers and packed uint id lists rather than object references; ProtoOffset and
 * ProtoWorkingSubDatum are the only nested message types. Each class implements IExtensible, so
 * fields it does not declare are kept through a read and write cycle. Optional scalars are
 * nullable so an absent field can be told apart from zero or false, and repeated fields are
 * get-only lists created with the instance.
 */
namespace RallaRia.CommonDataFramework.Plugins.Protobuf.GS4_4600Plugin.CardModel.Models.Protobuf
{
  /// <summary>
  /// Each value is identified on the wire by the number in its ProtoMember attribute, not by its
  /// property name or declaration order. Changing a number stops data written with the old number
  /// from being read into that property. The contract Name gives the message name used when a
  /// schema is produced.
  /// </summary>
  [global::ProtoBuf.ProtoContractAttribute(Name=@"ProtoRank")]
  public class ProtoRank : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// Get-only and created at construction, so element_id is never null. protobuf-net adds items
    /// to this same list when reading, and an empty list writes nothing.
    /// </summary>
    private readonly global::System.Collections.Generic.List<uint> __pbn__element_id = new global::System.Collections.Generic.List<uint>();
    
    private uint _rank_id;
    /// <summary>
    /// IsRequired makes the value go out even when it is zero. A rank_id of 0 is written as key
    /// byte 0x08 (field 1, varint wire type 0) followed by 0x00, two bytes, where an optional zero
    /// would be skipped.
    /// </summary>
    [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = true, Name=@"rank_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint rank_id
    {
      get { return _rank_id; }
      set { _rank_id = value; }
    }

    private double? _width_m;
    /// <summary>
    /// Nullable so that null means not sent. A message without field 2 leaves this property null
    /// rather than 0.0.
    /// </summary>
    [global::ProtoBuf.ProtoMemberAttribute(2, IsRequired = false, Name=@"width_m", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public double? width_m
    {
      get { return _width_m; }
      set { _width_m = value; }
    }

    /// <summary>
    /// Stays null unless it is assigned or present in the input. A null nested message is not
    /// written, so readers must check for null before using it.
    /// </summary>
    private ProtoOffset _local_center_mm = null;
    [global::ProtoBuf.ProtoMemberAttribute(3, IsRequired = false, Name=@"local_center_mm", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public ProtoOffset local_center_mm
    {
      get { return _local_center_mm; }
      set { _local_center_mm = value; }
    }

    /// <summary>
    /// Packed puts all ids in one length-delimited block. Ids 1, 2 and 300 give key 0x22 (field 4,
    /// wire type 2), length 4, then the varints 01, 02 and AC 02: six bytes in all, against seven
    /// when each id carries its own key.
    /// </summary>
    [global::ProtoBuf.ProtoMemberAttribute(4, Name=@"element_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement, Options = global::ProtoBuf.MemberSerializationOptions.Packed)]
    public System.Collections.Generic.List<uint> element_id
    {
      get { return __pbn__element_id; }
    }

    /// <summary>
    /// Holds fields read from input that this class does not declare. It starts null and is created
    /// only on request.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    /// <summary>
    /// Explicit interface member called by protobuf-net. Extensible.GetExtensionObject creates the
    /// store when createIfMissing is true and writes it back through the ref, so later calls reuse
    /// the same object.
    /// </summary>
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Same pattern as ProtoRank with more optional scalars. Parent links are single optional ids,
  /// and child, data, property and sub-datum links are lists.
  /// </summary>
  [global::ProtoBuf.ProtoContractAttribute(Name=@"ProtoWorkingElement")]
  public class ProtoWorkingElement : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// The four collections start empty and are exposed through get-only properties, so callers add
    /// and remove items instead of replacing the lists.
    /// </summary>
    private readonly global::System.Collections.Generic.List<uint> __pbn__data_id = new global::System.Collections.Generic.List<uint>();
    
    private readonly global::System.Collections.Generic.List<uint> __pbn__child_element_id = new global::System.Collections.Generic.List<uint>();
    
    private readonly global::System.Collections.Generic.List<uint> __pbn__property_data_id = new global::System.Collections.Generic.List<uint>();
    
    private readonly global::System.Collections.Generic.List<ProtoWorkingSubDatum> __pbn__working_sub_datum = new global::System.Collections.Generic.List<ProtoWorkingSubDatum>();
    
    private uint _element_id;
    /// <summary>
    /// Required like rank_id, so an element_id of 0 is still written; every other scalar in this
    /// class is optional.
    /// </summary>
    [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = true, Name=@"element_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint element_id
    {
      get { return _element_id; }
      set { _element_id = value; }
    }

    private double? _width_m;
    [global::ProtoBuf.ProtoMemberAttribute(2, IsRequired = false, Name=@"width_m", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public double? width_m
    {
      get { return _width_m; }
      set { _width_m = value; }
    }

    /// <summary>
    /// Uses the same ProtoOffset type as ProtoRank.local_center_mm and follows the same null rule:
    /// unset means not written.
    /// </summary>
    private ProtoOffset _center_offset_mm = null;
    [global::ProtoBuf.ProtoMemberAttribute(3, IsRequired = false, Name=@"center_offset_mm", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public ProtoOffset center_offset_mm
    {
      get { return _center_offset_mm; }
      set { _center_offset_mm = value; }
    }

    /// <summary>
    /// The level flags (fields 4, 5, 6 and 12) are independent nullable bools. Nothing here stops
    /// more than one from being true, and null, false and true are three distinct states.
    /// </summary>
    private bool? _section_level;
    [global::ProtoBuf.ProtoMemberAttribute(4, IsRequired = false, Name=@"section_level", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public bool? section_level
    {
      get { return _section_level; }
      set { _section_level = value; }
    }

    private bool? _row_level;
    [global::ProtoBuf.ProtoMemberAttribute(5, IsRequired = false, Name=@"row_level", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public bool? row_level
    {
      get { return _row_level; }
      set { _row_level = value; }
    }

    private bool? _master_level;
    [global::ProtoBuf.ProtoMemberAttribute(6, IsRequired = false, Name=@"master_level", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public bool? master_level
    {
      get { return _master_level; }
      set { _master_level = value; }
    }

    /// <summary>
    /// Only an identifier is stored. This class holds no reference to the object it names and does
    /// not check that such an object exists.
    /// </summary>
    private uint? _consolidated_working_state_id;
    [global::ProtoBuf.ProtoMemberAttribute(7, IsRequired = false, Name=@"consolidated_working_state_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint? consolidated_working_state_id
    {
      get { return _consolidated_working_state_id; }
      set { _consolidated_working_state_id = value; }
    }

    /// <summary>
    /// Both parent ids are optional and independent, so either, both or neither may be set.
    /// </summary>
    private uint? _parent_rank_id;
    [global::ProtoBuf.ProtoMemberAttribute(8, IsRequired = false, Name=@"parent_rank_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint? parent_rank_id
    {
      get { return _parent_rank_id; }
      set { _parent_rank_id = value; }
    }

    private uint? _parent_element_id;
    [global::ProtoBuf.ProtoMemberAttribute(9, IsRequired = false, Name=@"parent_element_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint? parent_element_id
    {
      get { return _parent_element_id; }
      set { _parent_element_id = value; }
    }

    /// <summary>
    /// Packed like ProtoRank.element_id, under field 10, and written as a single block only when
    /// the list is not empty.
    /// </summary>
    [global::ProtoBuf.ProtoMemberAttribute(10, Name=@"data_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement, Options = global::ProtoBuf.MemberSerializationOptions.Packed)]
    public System.Collections.Generic.List<uint> data_id
    {
      get { return __pbn__data_id; }
    }
      
    /// <summary>
    /// Child links are a packed id list while parent links are single optional ids. Nothing in this
    /// class keeps the two directions consistent with each other.
    /// </summary>
    [global::ProtoBuf.ProtoMemberAttribute(11, Name=@"child_element_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement, Options = global::ProtoBuf.MemberSerializationOptions.Packed)]
    public System.Collections.Generic.List<uint> child_element_id
    {
      get { return __pbn__child_element_id; }
    }

    private bool? _meter_level;
    [global::ProtoBuf.ProtoMemberAttribute(12, IsRequired = false, Name=@"meter_level", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public bool? meter_level
    {
      get { return _meter_level; }
      set { _meter_level = value; }
    }

    /// <summary>
    /// The three fraction fields are plain doubles with no range check here; they are stored and
    /// sent exactly as assigned.
    /// </summary>
    private double? _left_fraction;
    [global::ProtoBuf.ProtoMemberAttribute(13, IsRequired = false, Name=@"left_fraction", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public double? left_fraction
    {
      get { return _left_fraction; }
      set { _left_fraction = value; }
    }

    private double? _right_fraction;
    [global::ProtoBuf.ProtoMemberAttribute(14, IsRequired = false, Name=@"right_fraction", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public double? right_fraction
    {
      get { return _right_fraction; }
      set { _right_fraction = value; }
    }

    private double? _size_fraction;
    [global::ProtoBuf.ProtoMemberAttribute(15, IsRequired = false, Name=@"size_fraction", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public double? size_fraction
    {
      get { return _size_fraction; }
      set { _size_fraction = value; }
    }

    /// <summary>
    /// Field numbers from 16 up need a two-byte key. state_index is field 16, so its key is 16
    /// &lt;&lt; 3 = 128, written as the varint 0x80 0x01, one byte more than the key for fields 1
    /// to 15.
    /// </summary>
    private uint? _state_index;
    [global::ProtoBuf.ProtoMemberAttribute(16, IsRequired = false, Name=@"state_index", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint? state_index
    {
      get { return _state_index; }
      set { _state_index = value; }
    }

    [global::ProtoBuf.ProtoMemberAttribute(17, Name=@"property_data_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement, Options = global::ProtoBuf.MemberSerializationOptions.Packed)]
    public System.Collections.Generic.List<uint> property_data_id
    {
      get { return __pbn__property_data_id; }
    }

    /// <summary>
    /// Messages cannot be packed, so each ProtoWorkingSubDatum goes out as its own entry with key
    /// 146 (field 18, wire type 2, varint 0x92 0x01) plus a length prefix. Reading appends one item
    /// per entry in order.
    /// </summary>
    [global::ProtoBuf.ProtoMemberAttribute(18, Name=@"working_sub_datum")]
    public System.Collections.Generic.List<ProtoWorkingSubDatum> working_sub_datum
    {
      get { return __pbn__working_sub_datum; }
    }
      
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Same layout pattern as ProtoWorkingElement: a required id, optional scalars, packed id lists
  /// and sub-datum entries. Its fields are numbered 1 to 9 in its own order, so its numbers do not
  /// line up with those of ProtoWorkingElement.
  /// </summary>
  [global::ProtoBuf.ProtoContractAttribute(Name=@"ProtoWorkingContainer")]
  public class ProtoWorkingContainer : global::ProtoBuf.IExtensible
  {
    private readonly global::System.Collections.Generic.List<uint> __pbn__associated_element_id = new global::System.Collections.Generic.List<uint>();
    
    private readonly global::System.Collections.Generic.List<uint> __pbn__data_id = new global::System.Collections.Generic.List<uint>();
    
    private readonly global::System.Collections.Generic.List<uint> __pbn__property_data_id = new global::System.Collections.Generic.List<uint>();
    
    private readonly global::System.Collections.Generic.List<ProtoWorkingSubDatum> __pbn__working_sub_datum = new global::System.Collections.Generic.List<ProtoWorkingSubDatum>();
    
    private uint _container_id;
    [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = true, Name=@"container_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint container_id
    {
      get { return _container_id; }
      set { _container_id = value; }
    }

    private uint? _sequence_number;
    /// <summary>
    /// Optional and unchecked; nothing here enforces uniqueness or ordering of sequence numbers
    /// across containers.
    /// </summary>
    [global::ProtoBuf.ProtoMemberAttribute(2, IsRequired = false, Name=@"sequence_number", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint? sequence_number
    {
      get { return _sequence_number; }
      set { _sequence_number = value; }
    }

    private string _name;
    /// <summary>
    /// A reference type, so null already means absent without a nullable wrapper, and a null name
    /// is not written.
    /// </summary>
    [global::ProtoBuf.ProtoMemberAttribute(3, IsRequired = false, Name=@"name", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string name
    {
      get { return _name; }
      set { _name = value; }
    }

    /// <summary>
    /// Packed field 4, holding ids only; no element objects are reachable from a container.
    /// </summary>
    [global::ProtoBuf.ProtoMemberAttribute(4, Name=@"associated_element_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement, Options = global::ProtoBuf.MemberSerializationOptions.Packed)]
    public System.Collections.Generic.List<uint> associated_element_id
    {
      get { return __pbn__associated_element_id; }
    }

    private uint? _consolidated_working_state_id;
    [global::ProtoBuf.ProtoMemberAttribute(5, IsRequired = false, Name=@"consolidated_working_state_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint? consolidated_working_state_id
    {
      get { return _consolidated_working_state_id; }
      set { _consolidated_working_state_id = value; }
    }

    private uint? _state_index;
    [global::ProtoBuf.ProtoMemberAttribute(6, IsRequired = false, Name=@"state_index", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint? state_index
    {
      get { return _state_index; }
      set { _state_index = value; }
    }

    [global::ProtoBuf.ProtoMemberAttribute(7, Name=@"data_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement, Options = global::ProtoBuf.MemberSerializationOptions.Packed)]
    public System.Collections.Generic.List<uint> data_id
    {
      get { return __pbn__data_id; }
    }

    [global::ProtoBuf.ProtoMemberAttribute(8, Name=@"property_data_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement, Options = global::ProtoBuf.MemberSerializationOptions.Packed)]
    public System.Collections.Generic.List<uint> property_data_id
    {
      get { return __pbn__property_data_id; }
    }

    /// <summary>
    /// The same sub-datum type as in ProtoWorkingElement but under field 9, whose key is one byte:
    /// 9 &lt;&lt; 3 | 2 = 74, or 0x4A.
    /// </summary>
    [global::ProtoBuf.ProtoMemberAttribute(9, Name=@"working_sub_datum")]
    public System.Collections.Generic.List<ProtoWorkingSubDatum> working_sub_datum
    {
      get { return __pbn__working_sub_datum; }
    }
      
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Its first fields (data_id to uom, ddi, controllable) also appear in ProtoPropertyData, but
  /// several numbers differ: ddi is field 7 here and field 6 there, and controllable is 8 here and
  /// 7 there. The two messages therefore cannot be read as each other.
  /// </summary>
  [global::ProtoBuf.ProtoContractAttribute(Name=@"ProtoWorkingData")]
  public class ProtoWorkingData : global::ProtoBuf.IExtensible
  {
    private readonly global::System.Collections.Generic.List<uint> __pbn__property_data_id = new global::System.Collections.Generic.List<uint>();
    
    private readonly global::System.Collections.Generic.List<string> __pbn__suggested_uom = new global::System.Collections.Generic.List<string>();
    
    private uint _data_id;
    /// <summary>
    /// Required field 1, as in ProtoPropertyData, so a data_id of 0 is still written.
    /// </summary>
    [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = true, Name=@"data_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint data_id
    {
      get { return _data_id; }
      set { _data_id = value; }
    }

    private uint? _rep_domain_id;
    [global::ProtoBuf.ProtoMemberAttribute(2, IsRequired = false, Name=@"rep_domain_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint? rep_domain_id
    {
      get { return _rep_domain_id; }
      set { _rep_domain_id = value; }
    }

    private double? _offset;
    /// <summary>
    /// offset and scale_factor are only stored; no code in this class applies them to any value.
    /// </summary>
    [global::ProtoBuf.ProtoMemberAttribute(3, IsRequired = false, Name=@"offset", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public double? offset
    {
      get { return _offset; }
      set { _offset = value; }
    }

    private double? _scale_factor;
    [global::ProtoBuf.ProtoMemberAttribute(4, IsRequired = false, Name=@"scale_factor", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public double? scale_factor
    {
      get { return _scale_factor; }
      set { _scale_factor = value; }
    }

    private string _uom;
    [global::ProtoBuf.ProtoMemberAttribute(5, IsRequired = false, Name=@"uom", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string uom
    {
      get { return _uom; }
      set { _uom = value; }
    }

    private uint? _sample_rate_ms;
    [global::ProtoBuf.ProtoMemberAttribute(6, IsRequired = false, Name=@"sample_rate_ms", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint? sample_rate_ms
    {
      get { return _sample_rate_ms; }
      set { _sample_rate_ms = value; }
    }

    /// <summary>
    /// Held as an optional uint with no range check.
    /// </summary>
    private uint? _ddi;
    [global::ProtoBuf.ProtoMemberAttribute(7, IsRequired = false, Name=@"ddi", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint? ddi
    {
      get { return _ddi; }
      set { _ddi = value; }
    }

    private bool? _controllable;
    [global::ProtoBuf.ProtoMemberAttribute(8, IsRequired = false, Name=@"controllable", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public bool? controllable
    {
      get { return _controllable; }
      set { _controllable = value; }
    }

    private double? _applied_latency;
    [global::ProtoBuf.ProtoMemberAttribute(9, IsRequired = false, Name=@"applied_latency", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public double? applied_latency
    {
      get { return _applied_latency; }
      set { _applied_latency = value; }
    }

    private double? _expected_latency;
    [global::ProtoBuf.ProtoMemberAttribute(10, IsRequired = false, Name=@"expected_latency", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public double? expected_latency
    {
      get { return _expected_latency; }
      set { _expected_latency = value; }
    }
    
    private uint? _calibration_data_id;
    [global::ProtoBuf.ProtoMemberAttribute(11, IsRequired = false, Name=@"calibration_data_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint? calibration_data_id
    {
      get { return _calibration_data_id; }
      set { _calibration_data_id = value; }
    }

    private bool? _device_provided;
    [global::ProtoBuf.ProtoMemberAttribute(12, IsRequired = false, Name=@"device_provided", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public bool? device_provided
    {
      get { return _device_provided; }
      set { _device_provided = value; }
    }

    private bool? _duplicate_writes_filtered;
    [global::ProtoBuf.ProtoMemberAttribute(13, IsRequired = false, Name=@"duplicate_writes_filtered", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public bool? duplicate_writes_filtered
    {
      get { return _duplicate_writes_filtered; }
      set { _duplicate_writes_filtered = value; }
    }

    /// <summary>
    /// The same name as a field of ProtoConsolidatedWorkingState, but numbered 14 here and 9 there.
    /// </summary>
    private bool? _state_compensation_applied;
    [global::ProtoBuf.ProtoMemberAttribute(14, IsRequired = false, Name=@"state_compensation_applied", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public bool? state_compensation_applied
    {
      get { return _state_compensation_applied; }
      set { _state_compensation_applied = value; }
    }

    private double? _zero_rate_transition_delay_compensation_applied_ms;
    [global::ProtoBuf.ProtoMemberAttribute(15, IsRequired = false, Name=@"zero_rate_transition_delay_compensation_applied_ms", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public double? zero_rate_transition_delay_compensation_applied_ms
    {
      get { return _zero_rate_transition_delay_compensation_applied_ms; }
      set { _zero_rate_transition_delay_compensation_applied_ms = value; }
    }

    /// <summary>
    /// The command and application zero-rate flags are separate optional values; setting one does
    /// not affect the other.
    /// </summary>
    private bool? _command_zero_rate_handling_applied;
    [global::ProtoBuf.ProtoMemberAttribute(16, IsRequired = false, Name=@"command_zero_rate_handling_applied", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public bool? command_zero_rate_handling_applied
    {
      get { return _command_zero_rate_handling_applied; }
      set { _command_zero_rate_handling_applied = value; }
    }
    
    private bool? _application_zero_rate_handling_applied;
    [global::ProtoBuf.ProtoMemberAttribute(17, IsRequired = false, Name=@"application_zero_rate_handling_applied", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public bool? application_zero_rate_handling_applied
    {
      get { return _application_zero_rate_handling_applied; }
      set { _application_zero_rate_handling_applied = value; }
    }

    [global::ProtoBuf.ProtoMemberAttribute(18, Name=@"property_data_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement, Options = global::ProtoBuf.MemberSerializationOptions.Packed)]
    public System.Collections.Generic.List<uint> property_data_id
    {
      get { return __pbn__property_data_id; }
    }

    /// <summary>
    /// Stored as given; nothing here checks that the bit size or count agrees with any
    /// ProtoWorkingSubDatum entries that carry this data's id.
    /// </summary>
    private uint? _sub_datum_bit_size;
    [global::ProtoBuf.ProtoMemberAttribute(19, IsRequired = false, Name=@"sub_datum_bit_size", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint? sub_datum_bit_size
    {
      get { return _sub_datum_bit_size; }
      set { _sub_datum_bit_size = value; }
    }

    private uint? _sub_datum_count;
    [global::ProtoBuf.ProtoMemberAttribute(20, IsRequired = false, Name=@"sub_datum_count", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint? sub_datum_count
    {
      get { return _sub_datum_count; }
      set { _sub_datum_count = value; }
    }

    /// <summary>
    /// Strings cannot be packed, so each suggested unit is written as a separate field-21 entry
    /// with key 0xAA 0x01 (21 &lt;&lt; 3 | 2 = 170), and list order is kept on read.
    /// </summary>
    [global::ProtoBuf.ProtoMemberAttribute(21, Name=@"suggested_uom", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public System.Collections.Generic.List<string> suggested_uom
    {
      get { return __pbn__suggested_uom; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Has no required field, so an instance with both values null serializes to zero bytes of
  /// content. Inside a list it is still one entry, written as key plus length 0.
  /// </summary>
  [global::ProtoBuf.ProtoContractAttribute(Name=@"ProtoWorkingSubDatum")]
  public class ProtoWorkingSubDatum : global::ProtoBuf.IExtensible
  {
    private uint? _working_data_id;
    /// <summary>
    /// Optional link by id to a working data record; both fields are independent and may be null.
    /// </summary>
    [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = false, Name=@"working_data_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint? working_data_id
    {
      get { return _working_data_id; }
      set { _working_data_id = value; }
    }

    private uint? _value_index;
    [global::ProtoBuf.ProtoMemberAttribute(2, IsRequired = false, Name=@"value_index", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint? value_index
    {
      get { return _value_index; }
      set { _value_index = value; }
    }
    
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Carries one optional value (field 8) beside the description fields it shares with
  /// ProtoWorkingData. It has none of the sample rate, latency or sub-datum fields.
  /// </summary>
  [global::ProtoBuf.ProtoContractAttribute(Name=@"ProtoPropertyData")]
  public class ProtoPropertyData : global::ProtoBuf.IExtensible
  {
    private uint _data_id;
    [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = true, Name=@"data_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint data_id
    {
      get { return _data_id; }
      set { _data_id = value; }
    }

    private uint? _rep_domain_id;
    [global::ProtoBuf.ProtoMemberAttribute(2, IsRequired = false, Name=@"rep_domain_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint? rep_domain_id
    {
      get { return _rep_domain_id; }
      set { _rep_domain_id = value; }
    }

    private double? _offset;
    [global::ProtoBuf.ProtoMemberAttribute(3, IsRequired = false, Name=@"offset", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public double? offset
    {
      get { return _offset; }
      set { _offset = value; }
    }

    private double? _scale_factor;
    [global::ProtoBuf.ProtoMemberAttribute(4, IsRequired = false, Name=@"scale_factor", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public double? scale_factor
    {
      get { return _scale_factor; }
      set { _scale_factor = value; }
    }

    private string _uom;
    [global::ProtoBuf.ProtoMemberAttribute(5, IsRequired = false, Name=@"uom", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string uom
    {
      get { return _uom; }
      set { _uom = value; }
    }

    private uint? _ddi;
    [global::ProtoBuf.ProtoMemberAttribute(6, IsRequired = false, Name=@"ddi", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint? ddi
    {
      get { return _ddi; }
      set { _ddi = value; }
    }

    private bool? _controllable;
    [global::ProtoBuf.ProtoMemberAttribute(7, IsRequired = false, Name=@"controllable", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public bool? controllable
    {
      get { return _controllable; }
      set { _controllable = value; }
    }

    private double? _value;
    /// <summary>
    /// Inside the setter, the bare word value is the C# setter parameter, not this property, so
    /// _value = value stores the incoming number.
    /// </summary>
    [global::ProtoBuf.ProtoMemberAttribute(8, IsRequired = false, Name=@"value", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public double? value
    {
      get { return _value; }
      set { _value = value; }
    }
    
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Field numbers jump from 1 to 7. Any fields 2 through 6 found in input have no property here
  /// and end up in the extension object.
  /// </summary>
  [global::ProtoBuf.ProtoContractAttribute(Name=@"ProtoConsolidatedWorkingState")]
  public class ProtoConsolidatedWorkingState : global::ProtoBuf.IExtensible
  {
    private uint _consolidated_working_state_id;
    /// <summary>
    /// Required, so a consolidated_working_state_id of 0 is still written.
    /// </summary>
    [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = true, Name=@"consolidated_working_state_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint consolidated_working_state_id
    {
      get { return _consolidated_working_state_id; }
      set { _consolidated_working_state_id = value; }
    }
    
    private bool? _controllable;
    [global::ProtoBuf.ProtoMemberAttribute(7, IsRequired = false, Name=@"controllable", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public bool? controllable
    {
      get { return _controllable; }
      set { _controllable = value; }
    }

    /// <summary>
    /// Not checked against any state_index that refers to this state.
    /// </summary>
    private uint? _number_of_states;
    [global::ProtoBuf.ProtoMemberAttribute(8, IsRequired = false, Name=@"number_of_states", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint? number_of_states
    {
      get { return _number_of_states; }
      set { _number_of_states = value; }
    }

    private bool? _state_compensation_applied;
    [global::ProtoBuf.ProtoMemberAttribute(9, IsRequired = false, Name=@"state_compensation_applied", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public bool? state_compensation_applied
    {
      get { return _state_compensation_applied; }
      set { _state_compensation_applied = value; }
    }

    /// <summary>
    /// The on-delay and off-delay values are independent optional doubles, stored as assigned with
    /// no range check.
    /// </summary>
    private double? _on_delay_compensation_applied_ms;
    [global::ProtoBuf.ProtoMemberAttribute(10, IsRequired = false, Name=@"on_delay_compensation_applied_ms", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public double? on_delay_compensation_applied_ms
    {
      get { return _on_delay_compensation_applied_ms; }
      set { _on_delay_compensation_applied_ms = value; }
    }

    private double? _off_delay_compensation_applied_ms;
    [global::ProtoBuf.ProtoMemberAttribute(11, IsRequired = false, Name=@"off_delay_compensation_applied_ms", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public double? off_delay_compensation_applied_ms
    {
      get { return _off_delay_compensation_applied_ms; }
      set { _off_delay_compensation_applied_ms = value; }
    }

    /// <summary>
    /// Unlike the other optional members, this one starts as false rather than null. A fresh
    /// instance therefore reads back false before any assignment, and null must be set on purpose
    /// to mean unknown.
    /// </summary>
    private bool? _accumulate_on_time_for_any_on_state = false;
    [global::ProtoBuf.ProtoMemberAttribute(12, IsRequired = false, Name=@"accumulate_on_time_for_any_on_state", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public bool? accumulate_on_time_for_any_on_state
    {
      get { return _accumulate_on_time_for_any_on_state; }
      set { _accumulate_on_time_for_any_on_state = value; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
