/*
 * Pairs statistic ids with values in two unpacked repeated fields of a protobuf-net message, so
 * each entry carries its own tag. The lists are separate, and nothing checks that both have the
 * same count or that the ids are unique.
 */
using System.Collections.Generic;
using ProtoBuf;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.GS4_4600Plugin.CardModel.Models.Protobuf
{
  [ProtoContract(Name = @"TimeSpaceChunkStatistics")]
  public class TimeSpaceChunkStatistics : IExtensible
  {

    private readonly List<uint> _statistic_id = new List<uint>();
    [ProtoMember(1, Name = @"statistic_id", DataFormat = DataFormat.TwosComplement)]
    public List<uint> statistic_id
    {
      get { return _statistic_id; }
    }

    private readonly List<double> _value = new List<double>();
    [ProtoMember(2, Name = @"value", DataFormat = DataFormat.TwosComplement)]
    public List<double> value
    {
      get { return _value; }
    }

    private IExtension extensionObject;

    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
    { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
