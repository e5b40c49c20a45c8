/*
 * Protobuf-net contract for boundary use with two wire values; zero, the C# default, is
 * BU_Unknown.
 */
using ProtoBuf;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.GS4_4600Plugin.CardModel.Models.Protobuf
{
	[ProtoContract(Name = @"E_BoundaryUse")]
	public enum E_BoundaryUse
	{
            
		[ProtoEnum(Name = @"BU_Unknown", Value = 0)]
		BU_Unknown = 0,
            
		[ProtoEnum(Name = @"BU_All", Value = 1)]
		BU_All = 1,
	}
	
}
