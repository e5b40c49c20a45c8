/*
 * Describes what connected controllers support, as three nested protobuf-net messages.
 * SystemCompatibilityInformation holds a list of ControllerPayloadVersion entries. Each of those
 * gives an ESourceType, a payload version string, a serial number and a list of Feature entries,
 * and each Feature pairs a numeric code with a version string. Versions are kept as strings, so
 * any comparison between them is up to the reader. All lists are readonly, start empty, and are
 * appended to while deserializing.
 */
using System.Collections.Generic;
using ProtoBuf;
namespace RallaRia.CommonDataFramework.Plugins.Protobuf.GS4_4600Plugin.CardModel.Models.Protobuf
{
     [global::ProtoBuf.ProtoContract(Name=@"SystemCompatibilityInformation")]
  public partial class SystemCompatibilityInformation : global::ProtoBuf.IExtensible
  {
    
    /// <summary>
    /// Never null. An empty list is written as no field 1 at all, so a reader cannot tell an empty
    /// list from a message that omits it.
    /// </summary>
    private readonly global::System.Collections.Generic.List<ControllerPayloadVersion> _controller_payload_info = new global::System.Collections.Generic.List<ControllerPayloadVersion>();
    [global::ProtoBuf.ProtoMember(1, Name=@"controller_payload_info", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<ControllerPayloadVersion> controller_payload_info
    {
      get { return _controller_payload_info; }
    }
  
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  [global::ProtoBuf.ProtoContract(Name=@"ControllerPayloadVersion")]
  public partial class ControllerPayloadVersion : global::ProtoBuf.IExtensible
  {
    
    /// <summary>
    /// Null when field 1 is missing; otherwise the enum is sent as its integer value.
    /// </summary>
    private ESourceType? _source_type;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"source_type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public ESourceType? source_type
    {
      get { return _source_type; }
      set { _source_type = value; }
    }
    /// <summary>
    /// Kept as free text and never parsed here, so its format is up to the producer.
    /// </summary>
    private string _payload_version;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"payload_version", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string payload_version
    {
      get { return _payload_version; }
      set { _payload_version = value; }
    }
    private string _serial_number;
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"serial_number", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string serial_number
    {
      get { return _serial_number; }
      set { _serial_number = value; }
    }
    /// <summary>
    /// Feature entries for one controller, in wire order. Entries with the same feature_code are
    /// kept as separate items.
    /// </summary>
    private readonly global::System.Collections.Generic.List<Feature> _features = new global::System.Collections.Generic.List<Feature>();
    [global::ProtoBuf.ProtoMember(4, Name=@"features", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<Feature> features
    {
      get { return _features; }
    }
  
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  [global::ProtoBuf.ProtoContract(Name=@"Feature")]
  public partial class Feature : global::ProtoBuf.IExtensible
  {
    
    /// <summary>
    /// Nullable, so a feature entry may lack a code. The number is passed through without
    /// interpretation here.
    /// </summary>
    private uint? _feature_code;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"feature_code", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint? feature_code
    {
      get { return _feature_code; }
      set { _feature_code = value; }
    }
    /// <summary>
    /// Paired with feature_code only by sitting in the same entry; null when field 2 is absent.
    /// </summary>
    private string _feature_version;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"feature_version", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string feature_version
    {
      get { return _feature_version; }
      set { _feature_version = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
