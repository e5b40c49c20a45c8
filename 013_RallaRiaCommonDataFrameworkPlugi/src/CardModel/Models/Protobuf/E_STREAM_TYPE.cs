/*
 * Protobuf-net contract naming stream types, numbered 1 to 5; the ProtoEnum Value is what gets
 * serialized.
 */
using ProtoBuf;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.GS4_4600Plugin.CardModel.Models.Protobuf
{
	[ProtoContract(Name = @"E_STREAM_TYPE")]
	public enum E_STREAM_TYPE
	{
            
		/// <summary>
		/// Numbering starts at 1, so default(E_STREAM_TYPE), which is 0, matches no named member.
		/// </summary>
		[ProtoEnum(Name = @"ES_LAT_LON_STREAM", Value = 1)]
		ES_LAT_LON_STREAM = 1,
            
		[ProtoEnum(Name = @"ES_RANK_LOCATION_STREAM", Value = 2)]
		ES_RANK_LOCATION_STREAM = 2,
            
		[ProtoEnum(Name = @"ES_WORKING_DATA_STREAM", Value = 3)]
		ES_WORKING_DATA_STREAM = 3,
            
		[ProtoEnum(Name = @"ES_WORKSTATE_STREAM", Value = 4)]
		ES_WORKSTATE_STREAM = 4,
            
		[ProtoEnum(Name = @"ES_EVENT_STREAM", Value = 5)]
		ES_EVENT_STREAM = 5,
	}
	
}
