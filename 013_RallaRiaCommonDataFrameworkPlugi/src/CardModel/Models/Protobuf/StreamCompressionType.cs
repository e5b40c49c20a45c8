/*
 * Protobuf-net contract for stream compression; zero, the C# default, means SC_None, and 1 selects
 * SC_Z_RLE.
 */
using ProtoBuf;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.GS4_4600Plugin.CardModel.Models.Protobuf
{
	[ProtoContract(Name = @"StreamCompressionType")]
	public enum StreamCompressionType
	{
            
		[ProtoEnum(Name = @"SC_None", Value = 0)]
		SC_None = 0,
            
		[ProtoEnum(Name = @"SC_Z_RLE", Value = 1)]
		SC_Z_RLE = 1,
	}
	
}
