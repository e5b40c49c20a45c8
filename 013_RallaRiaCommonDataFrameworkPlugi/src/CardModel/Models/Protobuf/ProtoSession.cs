/*
 * Models a session list that may be split across messages. ProtoSession holds a required version,
 * a repeated list of ProtoSessionContext entries, an optional SegmentSeq with current and total
 * segment numbers, and a flag saying whether more segments follow. The classes only carry these
 * values. Reassembling segments, or checking that current does not exceed total, is left to the
 * code that reads them.
 */
using System.Collections.Generic;
using ProtoBuf;
namespace RallaRia.CommonDataFramework.Plugins.Protobuf.GS4_4600Plugin.CardModel.Models.Protobuf
{
     [global::ProtoBuf.ProtoContract(Name=@"SegmentSeq")]
  public partial class SegmentSeq : global::ProtoBuf.IExtensible
  {
    
    /// <summary>
    /// Both counters are nullable and unchecked, so current may be absent, zero, or larger than
    /// total.
    /// </summary>
    private uint? _current;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"current", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint? current
    {
      get { return _current; }
      set { _current = value; }
    }
    private uint? _total;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"total", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint? total
    {
      get { return _total; }
      set { _total = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
     [global::ProtoBuf.ProtoContract(Name=@"ProtoSession")]
  public partial class ProtoSession : global::ProtoBuf.IExtensible
  {
    
    /// <summary>
    /// Required, so it is written on every serialization, even when 0.
    /// </summary>
    private uint _version;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"version", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint version
    {
      get { return _version; }
      set { _version = value; }
    }
    /// <summary>
    /// Readonly list filled in place when read. Each segment's entries are appended in wire order,
    /// and an empty list writes nothing.
    /// </summary>
    private readonly global::System.Collections.Generic.List<ProtoSessionContext> _sessions = new global::System.Collections.Generic.List<ProtoSessionContext>();
    [global::ProtoBuf.ProtoMember(2, Name=@"sessions", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<ProtoSessionContext> sessions
    {
      get { return _sessions; }
    }
  
    private SegmentSeq _segment;
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"segment", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public SegmentSeq segment
    {
      get { return _segment; }
      set { _segment = value; }
    }
    /// <summary>
    /// Null when absent, which is distinct from an explicit false.
    /// </summary>
    private bool? _more_segments_follow;
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"more_segments_follow", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public bool? more_segments_follow
    {
      get { return _more_segments_follow; }
      set { _more_segments_follow = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
