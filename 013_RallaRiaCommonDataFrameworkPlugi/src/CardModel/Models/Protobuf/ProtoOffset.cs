/*
 * Holds two small protobuf-net messages. ProtoWorkContext has four optional strings for client,
 * farm, field and a task value. ProtoOffset has three optional doubles for inline, lateral and
 * height. ProtoOffset is the type of ProtoConnection.connection_offset_mm. Nothing here converts
 * units or checks ranges; the numbers are carried as given.
 */
using ProtoBuf;
namespace RallaRia.CommonDataFramework.Plugins.Protobuf.GS4_4600Plugin.CardModel.Models.Protobuf
{
	[global::ProtoBuf.ProtoContract(Name=@"ProtoWorkContext")]
  public partial class ProtoWorkContext : global::ProtoBuf.IExtensible
  {
    
    /// <summary>
    /// Each string is null when its field was absent, and null strings are left out of the output.
    /// </summary>
    private string _client;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"client", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string client
    {
      get { return _client; }
      set { _client = value; }
    }
    private string _farm;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"farm", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string farm
    {
      get { return _farm; }
      set { _farm = value; }
    }
    private string _field;
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"field", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string field
    {
      get { return _field; }
      set { _field = value; }
    }
    private string _task_legacy;
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"task_legacy", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string task_legacy
    {
      get { return _task_legacy; }
      set { _task_legacy = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  [global::ProtoBuf.ProtoContract(Name=@"ProtoOffset")]
  public partial class ProtoOffset : global::ProtoBuf.IExtensible
  {
    
    /// <summary>
    /// Each axis is independent and nullable, so an offset can give any subset of the three. A null
    /// axis is not the same as 0.0, and callers decide how to treat it.
    /// </summary>
    private double? _inline_offset;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"inline_offset", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public double? inline_offset
    {
      get { return _inline_offset; }
      set { _inline_offset = value; }
    }
    private double? _lateral_offset;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"lateral_offset", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public double? lateral_offset
    {
      get { return _lateral_offset; }
      set { _lateral_offset = value; }
    }
    private double? _height;
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"height", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public double? height
    {
      get { return _height; }
      set { _height = value; }
    }
    /// <summary>
    /// Per-instance store for unrecognized fields, so data with extra fields passes through
    /// unchanged when re-serialized.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
