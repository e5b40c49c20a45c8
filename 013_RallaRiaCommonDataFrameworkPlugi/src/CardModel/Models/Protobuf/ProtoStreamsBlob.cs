/*
 * Bundles opaque byte payloads with a stream type and a numeric id per entry into one protobuf-net
 * message. The three lists are separate, so nothing here keeps their counts equal or ties an id to
 * a payload.
 */
using System.Collections.Generic;
using ProtoBuf;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.GS4_4600Plugin.CardModel.Models.Protobuf
{
  [ProtoContract(Name=@"ProtoStreamsBlob")]
  public class ProtoStreamsBlob : IExtensible
  {
    private readonly List<E_STREAM_TYPE> _stream_type = new List<E_STREAM_TYPE>();
    /// <summary>
    /// Not packed, so each enum value is written with its own tag, unlike the packed stream_id
    /// list.
    /// </summary>
    [ProtoMember(1, Name = @"stream_type", DataFormat = DataFormat.TwosComplement)]
    public List<E_STREAM_TYPE> stream_type
    {
      get { return _stream_type; }
    }
    private readonly List<uint> _stream_id = new List<uint>();
    [ProtoMember(2, Name = @"stream_id", DataFormat = DataFormat.TwosComplement, Options = MemberSerializationOptions.Packed)]
    public List<uint> stream_id
    {
      get { return _stream_id; }
    }
    private readonly List<byte[]> _data_byte_array = new List<byte[]>();
    /// <summary>
    /// Each byte array is its own tagged, length-delimited field, and its contents are not parsed
    /// here.
    /// </summary>
    [ProtoMember(3, Name = @"data_byte_array", DataFormat = DataFormat.Default)]
    public List<byte[]> data_byte_array
    {
      get { return _data_byte_array; }
    }



    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
