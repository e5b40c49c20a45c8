using ProtoBuf;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.GS4_4600Plugin.CardModel.Models.Protobuf
{
  /// <summary>
  /// The stream chunks of a file record. No reader here looks inside it: its tags are kept as
  /// unknown fields, so a record survives a read-write round trip.
  /// </summary>
  [ProtoContract(Name = @"ProtoEpochSetChunk")]
  public class ProtoEpochSetChunk : IExtensible
  {
    private IExtension extensionObject;

    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
    { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
