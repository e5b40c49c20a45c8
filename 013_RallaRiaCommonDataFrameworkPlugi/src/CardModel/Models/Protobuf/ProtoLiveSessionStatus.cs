/*
 * Defines three protobuf-net messages for reporting session state. ProtoLiveSessionStatus gives
 * one session's guid, recording flag, latest epoch sequence and a version pair. ProtoMachineStatus
 * groups a machine name with heartbeat, last-known-epoch and session-context messages.
 * ProtoStartSessionResponse returns a required major version, an optional minor version and a list
 * of ProtoMachineStatus entries. Every field except proto_major_version is optional, so readers
 * must allow for nulls and empty lists.
 */
using System.Collections.Generic;
using ProtoBuf;
namespace RallaRia.CommonDataFramework.Plugins.Protobuf.GS4_4600Plugin.CardModel.Models.Protobuf
{
     [global::ProtoBuf.ProtoContract(Name=@"ProtoLiveSessionStatus")]
  public partial class ProtoLiveSessionStatus : global::ProtoBuf.IExtensible
  {
    
    private string _session_guid;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"session_guid", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string session_guid
    {
      get { return _session_guid; }
      set { _session_guid = value; }
    }
    /// <summary>
    /// A three-state flag: null means field 2 was not present, which is distinct from false.
    /// </summary>
    private bool? _recording;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"recording", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public bool? recording
    {
      get { return _recording; }
      set { _recording = value; }
    }
    private uint? _last_known_data_epoch_seq;
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"last_known_data_epoch_seq", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint? last_known_data_epoch_seq
    {
      get { return _last_known_data_epoch_seq; }
      set { _last_known_data_epoch_seq = value; }
    }
    /// <summary>
    /// Initialized to 1, with the minor version at 0, so a fresh instance reports version 1.0 and,
    /// being non-null, writes both fields. Data that lacks fields 4 or 5 also leaves these defaults
    /// in place, since the field initializers run when the object is constructed for reading.
    /// </summary>
    private uint? _major_version = 1u;
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"major_version", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint? major_version
    {
      get { return _major_version; }
      set { _major_version = value; }
    }
    /// <summary>
    /// Setting this to null drops field 5 from the output rather than writing 0.
    /// </summary>
    private uint? _minor_version = 0u;
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"minor_version", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint? minor_version
    {
      get { return _minor_version; }
      set { _minor_version = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
     [global::ProtoBuf.ProtoContract(Name=@"ProtoMachineStatus")]
  public partial class ProtoMachineStatus : global::ProtoBuf.IExtensible
  {
    
    private string _machine_name;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"machine_name", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string machine_name
    {
      get { return _machine_name; }
      set { _machine_name = value; }
    }
    /// <summary>
    /// Nested messages default to null, so a ProtoMachineStatus may carry any subset of heartbeat,
    /// epoch and context.
    /// </summary>
    private ProtoHeartbeat _heartbeat;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"heartbeat", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public ProtoHeartbeat heartbeat
    {
      get { return _heartbeat; }
      set { _heartbeat = value; }
    }
    private ProtoDataEpoch _last_known_epoch;
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"last_known_epoch", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public ProtoDataEpoch last_known_epoch
    {
      get { return _last_known_epoch; }
      set { _last_known_epoch = value; }
    }
    private ProtoSessionContext _session_context;
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"session_context", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public ProtoSessionContext session_context
    {
      get { return _session_context; }
      set { _session_context = value; }
    }
    /// <summary>
    /// Keeps fields unknown to this contract so a machine status can be re-sent without losing
    /// them.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  [global::ProtoBuf.ProtoContract(Name=@"ProtoStartSessionResponse")]
  public partial class ProtoStartSessionResponse : global::ProtoBuf.IExtensible
  {
    
    /// <summary>
    /// Required and always written, even as 0. Unlike the versions in ProtoLiveSessionStatus it has
    /// no initializer, so a new instance starts at 0.
    /// </summary>
    private uint _proto_major_version;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"proto_major_version", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint proto_major_version
    {
      get { return _proto_major_version; }
      set { _proto_major_version = value; }
    }
    /// <summary>
    /// Nullable with no default, so a missing minor version reads back as null rather than 0.
    /// </summary>
    private uint? _proto_minor_version;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"proto_minor_version", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint? proto_minor_version
    {
      get { return _proto_minor_version; }
      set { _proto_minor_version = value; }
    }
    /// <summary>
    /// One entry per reported machine, in wire order. The list is readonly and filled in place
    /// during deserialization, never replaced.
    /// </summary>
    private readonly global::System.Collections.Generic.List<ProtoMachineStatus> _machine_status = new global::System.Collections.Generic.List<ProtoMachineStatus>();
    [global::ProtoBuf.ProtoMember(3, Name=@"machine_status", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<ProtoMachineStatus> machine_status
    {
      get { return _machine_status; }
    }
  
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
