/*
 * Represents a ping as a protobuf-net message with an optional uint version and an optional opaque
 * byte payload, both left out of the output when null. Unknown fields are kept in the extension
 * object for round trips.
 */
using ProtoBuf;
namespace RallaRia.CommonDataFramework.Plugins.Protobuf.GS4_4600Plugin.CardModel.Models.Protobuf
{
     [global::ProtoBuf.ProtoContract(Name=@"ProtoPing")]
  public partial class ProtoPing : global::ProtoBuf.IExtensible
  {
    
    private uint? _version;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"version", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint? version
    {
      get { return _version; }
      set { _version = value; }
    }
    /// <summary>
    /// The array reference is kept as given, so changes made to it later show up when the ping is
    /// written.
    /// </summary>
    private byte[] _ping_payload;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"ping_payload", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public byte[] ping_payload
    {
      get { return _ping_payload; }
      set { _ping_payload = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
