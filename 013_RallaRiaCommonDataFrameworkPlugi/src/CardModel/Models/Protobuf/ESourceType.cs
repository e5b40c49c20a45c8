/*
 * Protobuf-net contract for source types; each member's explicit Value is the number serialized,
 * so changing one breaks data written earlier.
 */
using ProtoBuf;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.GS4_4600Plugin.CardModel.Models.Protobuf
{
	[ProtoContract(Name = @"ESourceType")]
	public enum ESourceType
	{
            
		/// <summary>
		/// No member is 0, so default(ESourceType) matches none of these names.
		/// </summary>
		[ProtoEnum(Name = @"ST_2630", Value = 1)]
		ST_2630 = 1,
            
		[ProtoEnum(Name = @"ST_GSix", Value = 2)]
		ST_GSix = 2,
            
		[ProtoEnum(Name = @"ST_BlackBox", Value = 3)]
		ST_BlackBox = 3,
            
		[ProtoEnum(Name = @"ST_PRISAVIO", Value = 4)]
		ST_PRISAVIO = 4,
            
		[ProtoEnum(Name = @"ST_ApexLegacy", Value = 5)]
		ST_ApexLegacy = 5,
            
		/// <summary>
		/// Value 6 is skipped, and numbering resumes at 7.
		/// </summary>
		[ProtoEnum(Name = @"ST_PDU", Value = 7)]
		ST_PDU = 7,
            
		[ProtoEnum(Name = @"ST_APP", Value = 8)]
		ST_APP = 8,
	}
	
}
