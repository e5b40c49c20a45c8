/*
 * Acknowledges sessions through protobuf-net. ProtoSessionContextAck holds a required version, a
 * list of ProtoSessionId entries and an optional EAckSource. Each ProtoSessionId gives a required
 * session guid with an optional completion flag and numeric status code. Status codes are passed
 * through as plain uints, with no meaning assigned here.
 */
using System.Collections.Generic;
using ProtoBuf;
namespace RallaRia.CommonDataFramework.Plugins.Protobuf.GS4_4600Plugin.CardModel.Models.Protobuf
{
	[global::ProtoBuf.ProtoContract(Name=@"ProtoSessionId")]
  public partial class ProtoSessionId : global::ProtoBuf.IExtensible
  {
    
    /// <summary>
    /// Required field 1, yet null on a new instance; assign it before serializing.
    /// </summary>
    private string _session_guid;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"session_guid", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string session_guid
    {
      get { return _session_guid; }
      set { _session_guid = value; }
    }
    /// <summary>
    /// Nullable bool, so an ack entry can leave completion unstated instead of reporting false.
    /// </summary>
    private bool? _session_complete;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"session_complete", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public bool? session_complete
    {
      get { return _session_complete; }
      set { _session_complete = value; }
    }
    private uint? _status_code;
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"status_code", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint? status_code
    {
      get { return _status_code; }
      set { _status_code = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  [global::ProtoBuf.ProtoContract(Name=@"ProtoSessionContextAck")]
  public partial class ProtoSessionContextAck : global::ProtoBuf.IExtensible
  {
    
    private uint _version;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"version", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint version
    {
      get { return _version; }
      set { _version = value; }
    }
    /// <summary>
    /// Entries keep wire order and may repeat the same guid; nothing here removes or checks
    /// duplicates.
    /// </summary>
    private readonly global::System.Collections.Generic.List<ProtoSessionId> _session_ids = new global::System.Collections.Generic.List<ProtoSessionId>();
    [global::ProtoBuf.ProtoMember(2, Name=@"session_ids", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<ProtoSessionId> session_ids
    {
      get { return _session_ids; }
    }
  
    /// <summary>
    /// No initializer, so it is null when field 3 is missing. The enum is sent as its integer
    /// value.
    /// </summary>
    private EAckSource? _ack_source;
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"ack_source", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public EAckSource? ack_source
    {
      get { return _ack_source; }
      set { _ack_source = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
