/*
 * Holds a packed list of signed millisecond deltas and a list of nested event messages that
 * protobuf-net reads and writes. Nothing here checks that the two lists have equal length. Fields
 * with no matching member go to the extension object, so they survive a round trip.
 */
using System.Collections.Generic;
using ProtoBuf;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.GS4_4600Plugin.CardModel.Models.Protobuf
{
  [ProtoContract(Name=@"EventStream")]
  public class EventStream : IExtensible
  {
    private readonly List<int> _time_delta_ms = new List<int>();
    [ProtoMember(1, Name = @"time_delta_ms", DataFormat = DataFormat.ZigZag, Options = MemberSerializationOptions.Packed)]
    public List<int> time_delta_ms
    {
      get { return _time_delta_ms; }
    }

    private readonly List<ProtoGenericEvent> _event_data = new List<ProtoGenericEvent>();
    [ProtoMember(2, Name = @"event_data", DataFormat = DataFormat.Default)]
    public List<ProtoGenericEvent> event_data
    {
      get { return _event_data; }
    }

    private IExtension extensionObject;

    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
    { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
