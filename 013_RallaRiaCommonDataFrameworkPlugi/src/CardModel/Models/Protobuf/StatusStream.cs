/*
 * Defines a status track for protobuf-net. StatusStream holds packed time deltas, a list of nested
 * ProtoWorkStateStatus messages and an optional start one. Each nested message carries a packed
 * list of work states, and the class keeps no link between time_delta_ms and workstate beyond
 * storing both.
 */
using System.Collections.Generic;
using ProtoBuf;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.GS4_4600Plugin.CardModel.Models.Protobuf
{
  [ProtoContract(Name=@"ProtoWorkStateStatus")]
  public class ProtoWorkStateStatus : IExtensible
  {
    private readonly List<EWorkState> _state = new List<EWorkState>();
    [ProtoMember(1, Name = @"state", DataFormat = DataFormat.TwosComplement, Options = MemberSerializationOptions.Packed)]
    public List<EWorkState> state
    {
      get { return _state; }
    }

    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  [ProtoContract(Name = @"StatusStream")]
  public class StatusStream : IExtensible
  {
    private readonly List<int> _time_delta_ms = new List<int>();
    [ProtoMember(1, Name = @"time_delta_ms", DataFormat = DataFormat.ZigZag, Options = MemberSerializationOptions.Packed)]
    public List<int> time_delta_ms
    {
      get { return _time_delta_ms; }
    }

    private readonly List<ProtoWorkStateStatus> _workstate = new List<ProtoWorkStateStatus>();
    /// <summary>
    /// Messages cannot be packed, so each entry is written as its own tagged, length-delimited
    /// block.
    /// </summary>
    [ProtoMember(2, Name = @"workstate", DataFormat = DataFormat.Default)]
    public List<ProtoWorkStateStatus> workstate
    {
      get { return _workstate; }
    }

    private ProtoWorkStateStatus _start_workstate;
    /// <summary>
    /// A null reference is left off the wire, and reading a message without field 3 leaves it null.
    /// </summary>
    [ProtoMember(3, IsRequired = false, Name = @"start_workstate", DataFormat = DataFormat.Default)]
    public ProtoWorkStateStatus start_workstate
    {
      get { return _start_workstate; }
      set { _start_workstate = value; }
    }

    private long? _last_sample_time;
    /// <summary>
    /// Numbers 4 to 11 have no member, so data under those numbers is kept in the extension object.
    /// </summary>
    [ProtoMember(12, IsRequired = false, Name = @"last_sample_time", DataFormat = DataFormat.TwosComplement)]
    public long? last_sample_time
    {
      get { return _last_sample_time; }
      set { _last_sample_time = value; }
    }
    private IExtension extensionObject;

    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
    { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
