/*
 * Protobuf-net contract listing working function types, numbered 0 to 13 without gaps. Each
 * ProtoEnum attribute fixes both the schema name and the number stored on the wire. Reordering
 * members is harmless, but renumbering them breaks compatibility with previously serialized data.
 */
using ProtoBuf;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.GS4_4600Plugin.CardModel.Models.Protobuf
{
	[ProtoContract(Name = @"EWorkingFunctionType")]
	public enum EWorkingFunctionType
	{
            
		/// <summary>
		/// Zero is the C# default, so a value never set reads as WF_UNDEFINED.
		/// </summary>
		[ProtoEnum(Name = @"WF_UNDEFINED", Value = 0)]
		WF_UNDEFINED = 0,
            
		[ProtoEnum(Name = @"WF_FERTILIZING", Value = 1)]
		WF_FERTILIZING = 1,
            
		[ProtoEnum(Name = @"WF_PLANTING", Value = 2)]
		WF_PLANTING = 2,
            
		[ProtoEnum(Name = @"WF_CROP_PROTECTION", Value = 3)]
		WF_CROP_PROTECTION = 3,
            
		[ProtoEnum(Name = @"WF_TILLAGE", Value = 4)]
		WF_TILLAGE = 4,
            
		[ProtoEnum(Name = @"WF_BALING", Value = 5)]
		WF_BALING = 5,
            
		[ProtoEnum(Name = @"WF_MOWING", Value = 6)]
		WF_MOWING = 6,
            
		[ProtoEnum(Name = @"WF_WRAPPING", Value = 7)]
		WF_WRAPPING = 7,
            
		[ProtoEnum(Name = @"WF_HARVESTING", Value = 8)]
		WF_HARVESTING = 8,
            
		[ProtoEnum(Name = @"WF_FORAGE_HARVESTING", Value = 9)]
		WF_FORAGE_HARVESTING = 9,
            
		[ProtoEnum(Name = @"WF_TRANSPORT", Value = 10)]
		WF_TRANSPORT = 10,
            
		[ProtoEnum(Name = @"WF_SWATHING", Value = 11)]
		WF_SWATHING = 11,
            
		[ProtoEnum(Name = @"WF_DATA_COLLECTION", Value = 12)]
		WF_DATA_COLLECTION = 12,
            
		/// <summary>
		/// A new member takes the next free number, 14, so existing numbers keep their meaning.
		/// </summary>
		[ProtoEnum(Name = @"WF_COTTON_HARVESTING", Value = 13)]
		WF_COTTON_HARVESTING = 13,
	}
	
}
