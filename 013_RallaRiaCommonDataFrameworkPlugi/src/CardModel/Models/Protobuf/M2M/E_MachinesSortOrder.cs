/*
 * Protobuf-net contract choosing a machine sort order, numbered 0 to 3.
 */
using ProtoBuf;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.GS4_4600Plugin.CardModel.Models.Protobuf.M2M
{
	[ProtoContract(Name = @"E_MachinesSortOrder")]
	public enum E_MachinesSortOrder
	{
            
		/// <summary>
		/// Zero is the C# default, so an order never set reads as EMSO_Default.
		/// </summary>
		[ProtoEnum(Name = @"EMSO_Default", Value = 0)]
		EMSO_Default = 0,
            
		[ProtoEnum(Name = @"EMSO_Distance", Value = 1)]
		EMSO_Distance = 1,
            
		[ProtoEnum(Name = @"EMSO_AgeOfData", Value = 2)]
		EMSO_AgeOfData = 2,
            
		[ProtoEnum(Name = @"EMSO_MCR", Value = 3)]
		EMSO_MCR = 3,
	}
	
}
