/*
 * Protobuf contract for a file header that carries protocol major and minor version numbers, an
 * optional start marker and a source software version string; FileRecord carries it in its header
 * member.
 */
namespace RallaRia.CommonDataFramework.Plugins.Protobuf.GS4_4600Plugin.CardModel.Models.Protobuf
{
  [global::ProtoBuf.ProtoContract(Name=@"FileHeader")]
  public class FileHeader : global::ProtoBuf.IExtensible
  {
    private uint _proto_major_version;
    private uint? _start_marker;
    private uint? _proto_minor_version;
    private string _source_software_major_version;
    /// <summary>
    /// IsRequired makes protobuf-net write this value even when it is 0, whereas the nullable
    /// fields below are left out entirely when null.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"proto_major_version", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint proto_major_version
    {
      get { return _proto_major_version; }
      set { _proto_major_version = value; }
    }
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"start_marker", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint? start_marker
    {
      get { return _start_marker; }
      set { _start_marker = value; }
    }
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"proto_minor_version", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint? proto_minor_version
    {
      get { return _proto_minor_version; }
      set { _proto_minor_version = value; }
    }
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"source_software_major_version", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string source_software_major_version
    {
      get { return _source_software_major_version; }
      set { _source_software_major_version = value; }
    }
    /// <summary>
    /// Holds fields that were met while reading but that this class doesn't map, so they survive a
    /// read-then-write round trip; it is created on first demand when createIfMissing is true.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
