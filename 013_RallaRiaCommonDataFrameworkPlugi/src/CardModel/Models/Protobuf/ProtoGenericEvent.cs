using ProtoBuf;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.GS4_4600Plugin.CardModel.Models.Protobuf
{
  /// <summary>
  /// One event of an event stream or a data epoch. No reader here looks inside it: its tags are kept as
  /// unknown fields, so an event survives a read-write round trip.
  /// </summary>
  [ProtoContract(Name = @"ProtoGenericEvent")]
  public class ProtoGenericEvent : IExtensible
  {
    private IExtension extensionObject;

    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
    { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
