/*
 * Protobuf-net contract for row assignment modes; each ProtoEnum attribute fixes the name and
 * number written to the wire.
 */
using ProtoBuf;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.GS4_4600Plugin.CardModel.Models.Protobuf
{
	[ProtoContract(Name = @"ERowAssignmentMode")]
	public enum ERowAssignmentMode
	{
            
		/// <summary>
		/// Zero is the C# default for this enum, so a value never set reads as RM_UNDEFINED.
		/// </summary>
		[ProtoEnum(Name = @"RM_UNDEFINED", Value = 0)]
		RM_UNDEFINED = 0,
            
		[ProtoEnum(Name = @"RM_SINGLE", Value = 1)]
		RM_SINGLE = 1,
            
		[ProtoEnum(Name = @"RM_SPLIT", Value = 2)]
		RM_SPLIT = 2,
            
		[ProtoEnum(Name = @"RM_CUSTOM", Value = 3)]
		RM_CUSTOM = 3,
	}
	
}
