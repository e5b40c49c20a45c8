/*
 * Carries one chunk of file data for a session as a protobuf-net message. It holds a required
 * session guid string, an optional start and stop epoch sequence range, and the uncompressed size.
 * It also holds a compression kind, taken from the frame message's ECompressionType, and the raw
 * payload bytes. Nothing here compresses, decompresses or checks the sizes against the payload;
 * those fields are only carried.
 */
using ProtoBuf;
namespace RallaRia.CommonDataFramework.Plugins.Protobuf.GS4_4600Plugin.CardModel.Models.Protobuf
{
     [global::ProtoBuf.ProtoContract(Name=@"ProtoDataEpochFileResponse")]
  public partial class ProtoDataEpochFileResponse : global::ProtoBuf.IExtensible
  {
    
    /// <summary>
    /// Required field 1, yet null on a new instance until set.
    /// </summary>
    private string _session_guid;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"session_guid", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string session_guid
    {
      get { return _session_guid; }
      set { _session_guid = value; }
    }
    /// <summary>
    /// The start and stop sequences are independent nullables. Nothing checks that start is at most
    /// stop, or that both are present.
    /// </summary>
    private uint? _start_data_epoch_seq;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"start_data_epoch_seq", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint? start_data_epoch_seq
    {
      get { return _start_data_epoch_seq; }
      set { _start_data_epoch_seq = value; }
    }
    private uint? _stop_data_epoch_seq;
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"stop_data_epoch_seq", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint? stop_data_epoch_seq
    {
      get { return _stop_data_epoch_seq; }
      set { _stop_data_epoch_seq = value; }
    }
    /// <summary>
    /// Signed int encoded as TwosComplement. A negative value would be sign-extended to a ten-byte
    /// varint, and sizes above int.MaxValue (2,147,483,647 bytes) cannot be expressed.
    /// </summary>
    private int? _uncompressed_file_size_in_bytes;
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"uncompressed_file_size_in_bytes", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int? uncompressed_file_size_in_bytes
    {
      get { return _uncompressed_file_size_in_bytes; }
      set { _uncompressed_file_size_in_bytes = value; }
    }
    /// <summary>
    /// Defaults to CT_UNKNOWN, not null. An instance built or read without field 5 reports
    /// CT_UNKNOWN, and writing it sends that value.
    /// </summary>
    private RallaRia.CommonDataFramework.Plugins.Protobuf.GS4_4600Plugin.CardModel.Models.Protobuf.frame.ProtoMessageFrame.ECompressionType? _compression_type = RallaRia.CommonDataFramework.Plugins.Protobuf.GS4_4600Plugin.CardModel.Models.Protobuf.frame.ProtoMessageFrame.ECompressionType.CT_UNKNOWN;
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"compression_type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public RallaRia.CommonDataFramework.Plugins.Protobuf.GS4_4600Plugin.CardModel.Models.Protobuf.frame.ProtoMessageFrame.ECompressionType? compression_type
    {
      get { return _compression_type; }
      set { _compression_type = value; }
    }
    /// <summary>
    /// Stored and returned by reference with no copy, so changing the array after assignment
    /// changes what is serialized.
    /// </summary>
    private byte[] _payload;
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"payload", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public byte[] payload
    {
      get { return _payload; }
      set { _payload = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
