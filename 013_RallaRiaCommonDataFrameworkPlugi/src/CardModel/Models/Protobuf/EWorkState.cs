/*
 * Protobuf-net contract for a work state, serialized as each member's ProtoEnum Value.
 */
using ProtoBuf;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.GS4_4600Plugin.CardModel.Models.Protobuf
{
	[ProtoContract(Name = @"EWorkState")]
	public enum EWorkState
	{
            
		/// <summary>
		/// Zero is WS_OFF, so a default value reads as off; WS_UNDEFINED is 3.
		/// </summary>
		[ProtoEnum(Name = @"WS_OFF", Value = 0)]
		WS_OFF = 0,
            
		[ProtoEnum(Name = @"WS_ON", Value = 1)]
		WS_ON = 1,
            
		[ProtoEnum(Name = @"WS_ERROR", Value = 2)]
		WS_ERROR = 2,
            
		[ProtoEnum(Name = @"WS_UNDEFINED", Value = 3)]
		WS_UNDEFINED = 3,
	}
	
}
