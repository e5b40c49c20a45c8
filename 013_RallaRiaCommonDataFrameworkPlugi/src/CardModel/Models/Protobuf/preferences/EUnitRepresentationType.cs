/*
 * Protobuf-net contract naming the physical quantity a unit represents, numbered 1 to 8; each
 * member's explicit Value is the serialized number.
 */
using ProtoBuf;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.GS4_4600Plugin.CardModel.Models.Protobuf.preferences
{
	[ProtoContract(Name = @"EUnitRepresentationType")]
	public enum EUnitRepresentationType
	{
            
		/// <summary>
		/// Numbering starts at 1, so default(EUnitRepresentationType) is 0 and matches none of the
		/// eight quantities.
		/// </summary>
		[ProtoEnum(Name = @"UR_Mass", Value = 1)]
		UR_Mass = 1,
            
		[ProtoEnum(Name = @"UR_Area", Value = 2)]
		UR_Area = 2,
            
		[ProtoEnum(Name = @"UR_Distance", Value = 3)]
		UR_Distance = 3,
            
		[ProtoEnum(Name = @"UR_Volume", Value = 4)]
		UR_Volume = 4,
            
		[ProtoEnum(Name = @"UR_Pressure", Value = 5)]
		UR_Pressure = 5,
            
		[ProtoEnum(Name = @"UR_Time", Value = 6)]
		UR_Time = 6,
            
		[ProtoEnum(Name = @"UR_Temperature", Value = 7)]
		UR_Temperature = 7,
            
		[ProtoEnum(Name = @"UR_Force", Value = 8)]
		UR_Force = 8,
	}
	
}
