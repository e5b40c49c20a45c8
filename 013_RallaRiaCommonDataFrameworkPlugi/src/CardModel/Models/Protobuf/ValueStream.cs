/*
 * Stores one numeric track for protobuf-net as an optional start value, packed ZigZag time and
 * value deltas, and an optional last sample time. No code here applies the deltas or checks that
 * the two lists match in length.
 */
using System.Collections.Generic;
using ProtoBuf;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.GS4_4600Plugin.CardModel.Models.Protobuf
{
  [ProtoContract(Name = @"ValueStream")]
  public class ValueStream : IExtensible
  {
    private readonly List<int> _time_delta_ms = new List<int>();
    [ProtoMember(2, Name = @"time_delta_ms", DataFormat = DataFormat.ZigZag, Options = MemberSerializationOptions.Packed)]
    public List<int> time_delta_ms
    {
      get { return _time_delta_ms; }
    }

    private readonly List<long> _value_delta = new List<long>();
    /// <summary>
    /// ZigZag keeps small changes either way short: deltas of 2, -2 and 0 are written as 4, 3 and
    /// 0, one byte each inside one packed block.
    /// </summary>
    [ProtoMember(3, Name = @"value_delta", DataFormat = DataFormat.ZigZag, Options = MemberSerializationOptions.Packed)]
    public List<long> value_delta
    {
      get { return _value_delta; }
    }

    private double? _start_value;
    /// <summary>
    /// Field 1 is declared after fields 2 and 3; only the numbers matter on the wire. A null value
    /// is not written and reads back as null.
    /// </summary>
    [ProtoMember(1, IsRequired = false, Name = @"start_value", DataFormat = DataFormat.TwosComplement)]
    public double? start_value
    {
      get { return _start_value; }
      set { _start_value = value; }
    }

    private long? _last_sample_time;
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
