#pragma warning disable CS1591, CS0612, CS3021, IDE1006
namespace RallaRia.CommonDataFramework.Plugins.Protobuf.GS4_4600Plugin.CardModel.Models.Protobuf.M2M
{

    /// <summary>
    /// Tags 1 to 4 identify these fields on the wire, so a property can be renamed safely, but
    /// changing a tag number breaks compatibility with peers that use the old numbers.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name = @"GeospatialFilterDistanceFromPoint")]
    public class GeospatialFilterDistanceFromPoint : global::ProtoBuf.IExtensible
    {
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"latitude", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public double? latitude
        {
            get { return _latitude; }
            set { _latitude = value; }
        }
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"longitude", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public double? longitude
        {
            get { return _longitude; }
            set { _longitude = value; }
        }
        /// <summary>
        /// ZigZag encoding keeps small negative values short on the wire, where a plain negative
        /// varint would need ten bytes; the peer must read this field with the same signed zigzag
        /// encoding.
        /// </summary>
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"timestamp_gps_fix", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
        public long? timestamp_gps_fix
        {
            get { return _timestamp_gps_fix; }
            set { _timestamp_gps_fix = value; }
        }
        /// <summary>
        /// This field starts at 0, not null, so a new instance writes tag 4 with value 0 unless the
        /// caller assigns null. Because protobuf-net builds objects through their constructor, a
        /// message that lacks tag 4 also reads back as 0.
        /// </summary>
        private double? _distance_meters = 0;
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = @"distance_meters", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public double? distance_meters
        {
            get { return _distance_meters; }
            set { _distance_meters = value; }
        }

        private double? _latitude;
        private double? _longitude;
        private long? _timestamp_gps_fix;
        /// <summary>
        /// Holds fields this contract does not declare. Extensible.GetExtensionObject allocates the
        /// holder only when createIfMissing is true, so an instance that never meets an unknown
        /// field never allocates one.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    [global::ProtoBuf.ProtoContract(Name = @"ProtoFindMachines")]
    public class ProtoFindMachines : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// This field is required and not nullable, so tag 1 is written on every serialization,
        /// even when the value is 0.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"proto_major_version", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint proto_major_version
        {
            get { return _proto_major_version; }
            set { _proto_major_version = value; }
        }
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"proto_minor_version", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint? proto_minor_version
        {
            get { return _proto_minor_version; }
            set { _proto_minor_version = value; }
        }
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"response_version_requested", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint? response_version_requested
        {
            get { return _response_version_requested; }
            set { _response_version_requested = value; }
        }
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = @"request_id", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string request_id
        {
            get { return _request_id; }
            set { _request_id = value; }
        }
        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name = @"source_type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public ESourceType? source_type
        {
            get { return _source_type; }
            set { _source_type = value; }
        }
        [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name = @"display_serial_number", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string display_serial_number
        {
            get { return _display_serial_number; }
            set { _display_serial_number = value; }
        }
        [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name = @"mtg_serial_number", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string mtg_serial_number
        {
            get { return _mtg_serial_number; }
            set { _mtg_serial_number = value; }
        }
        [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name = @"display_software_version", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string display_software_version
        {
            get { return _display_software_version; }
            set { _display_software_version = value; }
        }
        /// <summary>
        /// Written as a length-delimited nested message; when it is null, tag 9 is left out and the
        /// filter is absent on the wire.
        /// </summary>
        [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name = @"geo_spatial_filter_dist_from_point", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public GeospatialFilterDistanceFromPoint geo_spatial_filter_dist_from_point
        {
            get { return _geo_spatial_filter_dist_from_point; }
            set { _geo_spatial_filter_dist_from_point = value; }
        }
        /// <summary>
        /// Uses the same ZigZag encoding as timestamp_gps_fix, so a negative value stays short on
        /// the wire.
        /// </summary>
        [global::ProtoBuf.ProtoMember(10, IsRequired = false, Name = @"time_newer_than", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
        public long? time_newer_than
        {
            get { return _time_newer_than; }
            set { _time_newer_than = value; }
        }
        [global::ProtoBuf.ProtoMember(11, IsRequired = false, Name = @"sort_order_requested", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public E_MachinesSortOrder? sort_order_requested
        {
            get { return _sort_order_requested; }
            set { _sort_order_requested = value; }
        }
        /// <summary>
        /// These four fields start with a value instead of null, so they are written by default: 0,
        /// ST_2630, 0 and EMSO_Default. A caller who wants any of them left off the wire must
        /// assign null. The two enum types come from different namespaces, as the fully qualified
        /// initializers show.
        /// </summary>
        private uint? _response_version_requested = 0;
        private ESourceType? _source_type = global::RallaRia.CommonDataFramework.Plugins.Protobuf.GS4_4600Plugin.CardModel.Models.Protobuf.ESourceType.ST_2630;
        private long? _time_newer_than = 0;
        private E_MachinesSortOrder? _sort_order_requested = global::RallaRia.CommonDataFramework.Plugins.Protobuf.GS4_4600Plugin.CardModel.Models.Protobuf.M2M.E_MachinesSortOrder.EMSO_Default;

        private uint _proto_major_version;
        private uint? _proto_minor_version;
        private string _request_id;
        private string _display_serial_number;
        private string _mtg_serial_number;
        private string _display_software_version;
        private GeospatialFilterDistanceFromPoint _geo_spatial_filter_dist_from_point;
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

}

#pragma warning restore CS1591, CS0612, CS3021, IDE1006
