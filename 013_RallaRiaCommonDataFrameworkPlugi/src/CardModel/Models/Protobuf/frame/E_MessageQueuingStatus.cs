/*
 * Protobuf-net contract for a message queuing status.
 */
using ProtoBuf;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.GS4_4600Plugin.CardModel.Models.Protobuf.frame
{
	[ProtoContract(Name = @"E_MessageQueuingStatus")]
	public enum E_MessageQueuingStatus
	{
            
		/// <summary>
		/// Zero is the C# default, so a status never set reads as MQS_Unknown rather than acked or
		/// retry.
		/// </summary>
		[ProtoEnum(Name = @"MQS_Unknown", Value = 0)]
		MQS_Unknown = 0,
            
		[ProtoEnum(Name = @"MQS_Acked", Value = 1)]
		MQS_Acked = 1,
            
		[ProtoEnum(Name = @"MQS_RetryLater", Value = 2)]
		MQS_RetryLater = 2,
	}
	
}
