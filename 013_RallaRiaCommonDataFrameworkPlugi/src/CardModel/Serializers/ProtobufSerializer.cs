/*
 * Turns a byte array into a protobuf-net object of type T. It reads from a MemoryStream over the
 * array and disposes the stream afterwards.
 */
using System.IO;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.GS4_4600Plugin.CardModel.Serializers
{
    public static class ProtobufSerializer
    {
        public static T Deserialize<T>(byte[] bytes)
        {
            using (var memoryStream = new MemoryStream(bytes))
            {
                return ProtoBuf.Serializer.Deserialize<T>(memoryStream);
            }
        }
    }
}
