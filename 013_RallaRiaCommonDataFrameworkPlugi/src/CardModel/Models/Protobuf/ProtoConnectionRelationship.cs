/*
 * Defines two protobuf-net messages. ProtoConnection is a numbered connection point with a
 * required ProtoOffset, plus an optional type, pivot offset and position enum.
 * ProtoConnectionRelationship links a source frame id to an optional source connection, target
 * frame and target connection, all by id. The relationship refers to frames and connections only
 * through these uint ids, so matching them to ProtoConnection.connection_id values happens outside
 * these classes. Fields unknown to this contract survive a round trip in each class's extension
 * object.
 */
using ProtoBuf;
namespace RallaRia.CommonDataFramework.Plugins.Protobuf.GS4_4600Plugin.CardModel.Models.Protobuf
{
     [global::ProtoBuf.ProtoContract(Name=@"ProtoConnection")]
  public partial class ProtoConnection : global::ProtoBuf.IExtensible
  {
    
    /// <summary>
    /// Required field, written on every serialization even when 0, since a plain uint has no unset
    /// state.
    /// </summary>
    private uint _connection_id;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"connection_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint connection_id
    {
      get { return _connection_id; }
      set { _connection_id = value; }
    }
    /// <summary>
    /// Null on a new instance until assigned. Being required, a value is expected here before the
    /// connection is serialized.
    /// </summary>
    private ProtoOffset _connection_offset_mm;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"connection_offset_mm", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public ProtoOffset connection_offset_mm
    {
      get { return _connection_offset_mm; }
      set { _connection_offset_mm = value; }
    }
    /// <summary>
    /// Starts as CT_UNDEFINED rather than null. A new instance, or one read from data that lacks
    /// field 3, therefore reports CT_UNDEFINED. The enum goes on the wire as its integer value.
    /// </summary>
    private EConnectionType? _connection_type = EConnectionType.CT_UNDEFINED;
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"connection_type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public EConnectionType? connection_type
    {
      get { return _connection_type; }
      set { _connection_type = value; }
    }
    private double? _inline_pivot_offset_mm;
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"inline_pivot_offset_mm", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public double? inline_pivot_offset_mm
    {
      get { return _inline_pivot_offset_mm; }
      set { _inline_pivot_offset_mm = value; }
    }
    /// <summary>
    /// Unlike connection_type this has no initializer, so it stays null when field 5 is absent.
    /// </summary>
    private EConnectionPosition? _position;
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"position", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public EConnectionPosition? position
    {
      get { return _position; }
      set { _position = value; }
    }
    /// <summary>
    /// Per-instance store for unrecognized fields, so they pass through unchanged when the
    /// connection is written again.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
     [global::ProtoBuf.ProtoContract(Name=@"ProtoConnectionRelationship")]
  public partial class ProtoConnectionRelationship : global::ProtoBuf.IExtensible
  {
    
    /// <summary>
    /// The only required member of the relationship. The other three ids are nullable, so a
    /// relationship can name a source frame alone.
    /// </summary>
    private uint _source_frame_id;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"source_frame_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint source_frame_id
    {
      get { return _source_frame_id; }
      set { _source_frame_id = value; }
    }
    private uint? _source_connection_id;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"source_connection_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint? source_connection_id
    {
      get { return _source_connection_id; }
      set { _source_connection_id = value; }
    }
    /// <summary>
    /// Null when there is no target frame. Nothing here checks that it differs from
    /// source_frame_id.
    /// </summary>
    private uint? _target_frame_id;
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"target_frame_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint? target_frame_id
    {
      get { return _target_frame_id; }
      set { _target_frame_id = value; }
    }
    private uint? _target_connection_id;
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"target_connection_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint? target_connection_id
    {
      get { return _target_connection_id; }
      set { _target_connection_id = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
