/*
 * Protobuf contract for one record in a file: a required begin indicator, an optional record type
 * and end indicator, and optional sub-messages for header, time-space chunk, session context,
 * epoch-set chunks, entity and work resource. Each sub-message reference is written only when
 * non-null, so a record carries just the parts its writer filled in. The code shown here does not
 * check how many parts are set or which ones. FileHeader is the part defined alongside it.
 */
namespace RallaRia.CommonDataFramework.Plugins.Protobuf.GS4_4600Plugin.CardModel.Models.Protobuf
{
  [global::ProtoBuf.ProtoContract(Name=@"FileRecord")]
  public class FileRecord : global::ProtoBuf.IExtensible
  {
    private EFileRecordType? _file_record_type;
    private uint _record_begin_indicator;
    private FileHeader _header;
    private ProtoTimeSpaceChunk _chunk;
    private ProtoSessionContext _context;
    private uint? _file_end_indicator;
    private ProtoEpochSetChunk _stream_chunks;
    private Entity _entity;
    private ProtoWorkResource _work_resource;
    /// <summary>
    /// The enum is written as its numeric value in a varint; null omits tag 1.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"file_record_type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public EFileRecordType? file_record_type
    {
      get { return _file_record_type; }
      set { _file_record_type = value; }
    }
    /// <summary>
    /// As a non-nullable required uint, this is written on every record even when 0, unlike
    /// file_end_indicator at tag 6, which is absent when null.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"record_begin_indicator", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint record_begin_indicator
    {
      get { return _record_begin_indicator; }
      set { _record_begin_indicator = value; }
    }
    /// <summary>
    /// Reference members default to null, so a freshly built record serializes with none of these
    /// sub-messages.
    /// </summary>
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"header", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public FileHeader header
    {
      get { return _header; }
      set { _header = value; }
    }
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"chunk", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public ProtoTimeSpaceChunk chunk
    {
      get { return _chunk; }
      set { _chunk = value; }
    }
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"context", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public ProtoSessionContext context
    {
      get { return _context; }
      set { _context = value; }
    }
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"file_end_indicator", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint? file_end_indicator
    {
      get { return _file_end_indicator; }
      set { _file_end_indicator = value; }
    }
    [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"stream_chunks", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public ProtoEpochSetChunk stream_chunks
    {
      get { return _stream_chunks; }
      set { _stream_chunks = value; }
    }
    [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"entity", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public Entity entity
    {
      get { return _entity; }
      set { _entity = value; }
    }
    [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name=@"work_resource", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public ProtoWorkResource work_resource
    {
      get { return _work_resource; }
      set { _work_resource = value; }
    }
    /// <summary>
    /// Unmapped fields read from input are kept here and written back on output.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
