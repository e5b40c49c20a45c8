/*
 * Carries a crop season as an optional-field protobuf message: a season name, a crop_id with the
 * same uint type, tag-2 varint encoding aside, as Crop.crop_id, and start and end times as signed
 * 64-bit values. Nothing here checks that end_time follows start_time; both are copied to and from
 * the wire as plain numbers.
 */
using ProtoBuf;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.GS4_4600Plugin.CardModel.Models.Protobuf
{
    [global::ProtoBuf.ProtoContract(Name = "CropSeason")]
    public class CropSeason : global::ProtoBuf.IExtensible
	{
		private string _crop_season_name;

		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = "crop_season_name", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public string crop_season_name
		{
			get { return _crop_season_name; }
			set { _crop_season_name = value; }
		}

		private uint? _crop_id;

		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = "crop_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public uint? crop_id
		{
			get { return _crop_id; }
			set { _crop_id = value; }
		}

		private long? _start_time;

		/// <summary>
		/// A null value leaves tag 3 out of the output, but a present 0 is still written, so null
		/// and 0 remain distinct after a round trip.
		/// </summary>
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = "start_time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public long? start_time
		{
			get { return _start_time; }
			set { _start_time = value; }
		}

		private long? _end_time;

		[global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = "end_time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public long? end_time
		{
			get { return _end_time; }
			set { _end_time = value; }
		}

        private global::ProtoBuf.IExtension extensionObject;
        /// <summary>
        /// Unknown fields seen while reading are held here, so re-serializing does not drop them.
        /// </summary>
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
