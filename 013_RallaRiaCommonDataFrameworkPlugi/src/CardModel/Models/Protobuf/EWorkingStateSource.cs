/*
 * Declares a protobuf-net enum whose members carry fixed wire numbers through ProtoEnum, so stored
 * messages hold the number and not the name.
 */
using ProtoBuf;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.GS4_4600Plugin.CardModel.Models.Protobuf
{
	/// <summary>
	/// Where an equipment model takes its working state from. Numbered in declaration order from
	/// WSS_UNKNOWN = 0, the value an absent field reads as.
	/// </summary>
	[ProtoContract(Name = @"EWorkingStateSource")]
	public enum EWorkingStateSource
	{
            
		/// <summary>
		/// Each ProtoEnum Name equals its member's name and each Value equals its C# value, so
		/// casting a member to int gives its wire number.
		/// </summary>
		[ProtoEnum(Name = @"WSS_UNKNOWN", Value = 0)]
		WSS_UNKNOWN = 0,
            
		[ProtoEnum(Name = @"WSS_MANUAL", Value = 1)]
		WSS_MANUAL = 1,
            
		[ProtoEnum(Name = @"WSS_AUTO", Value = 2)]
		WSS_AUTO = 2,
            
		/// <summary>
		/// The sixteen SCV members run without gaps from 3 to 18, so SCVn has number n + 2; for
		/// example, WSS_SCV9 is 11.
		/// </summary>
		[ProtoEnum(Name = @"WSS_SCV1", Value = 3)]
		WSS_SCV1 = 3,
            
		[ProtoEnum(Name = @"WSS_SCV2", Value = 4)]
		WSS_SCV2 = 4,
            
		[ProtoEnum(Name = @"WSS_SCV3", Value = 5)]
		WSS_SCV3 = 5,
            
		[ProtoEnum(Name = @"WSS_SCV4", Value = 6)]
		WSS_SCV4 = 6,
            
		[ProtoEnum(Name = @"WSS_SCV5", Value = 7)]
		WSS_SCV5 = 7,
            
		[ProtoEnum(Name = @"WSS_SCV6", Value = 8)]
		WSS_SCV6 = 8,
            
		[ProtoEnum(Name = @"WSS_SCV7", Value = 9)]
		WSS_SCV7 = 9,
            
		[ProtoEnum(Name = @"WSS_SCV8", Value = 10)]
		WSS_SCV8 = 10,
            
		[ProtoEnum(Name = @"WSS_SCV9", Value = 11)]
		WSS_SCV9 = 11,
            
		[ProtoEnum(Name = @"WSS_SCV10", Value = 12)]
		WSS_SCV10 = 12,
            
		[ProtoEnum(Name = @"WSS_SCV11", Value = 13)]
		WSS_SCV11 = 13,
            
		[ProtoEnum(Name = @"WSS_SCV12", Value = 14)]
		WSS_SCV12 = 14,
            
		[ProtoEnum(Name = @"WSS_SCV13", Value = 15)]
		WSS_SCV13 = 15,
            
		[ProtoEnum(Name = @"WSS_SCV14", Value = 16)]
		WSS_SCV14 = 16,
            
		[ProtoEnum(Name = @"WSS_SCV15", Value = 17)]
		WSS_SCV15 = 17,
            
		[ProtoEnum(Name = @"WSS_SCV16", Value = 18)]
		WSS_SCV16 = 18,
            
		/// <summary>
		/// Every number here is part of the stored format: renumbering or reusing one makes
		/// existing data decode as a different source.
		/// </summary>
		[ProtoEnum(Name = @"WSS_REAR_PTO", Value = 19)]
		WSS_REAR_PTO = 19,
            
		[ProtoEnum(Name = @"WSS_FRONT_PTO", Value = 20)]
		WSS_FRONT_PTO = 20,
            
		[ProtoEnum(Name = @"WSS_IMP_SWITCH", Value = 21)]
		WSS_IMP_SWITCH = 21,
            
		[ProtoEnum(Name = @"WSS_REAR_3PT_HITCH", Value = 22)]
		WSS_REAR_3PT_HITCH = 22,
            
		[ProtoEnum(Name = @"WSS_FRONT_3PT_HITCH", Value = 23)]
		WSS_FRONT_3PT_HITCH = 23,
            
		/// <summary>
		/// The highest number is 24, so a new member takes an unused number such as 25; the
		/// trailing comma lets it be added without editing this line.
		/// </summary>
		[ProtoEnum(Name = @"WSS_ACCUDEPTH", Value = 24)]
		WSS_ACCUDEPTH = 24,
	}
	
}
