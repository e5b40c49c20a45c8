/*
 * Holds the current work status of one display as a protobuf-net message. Each property maps to a
 * fixed wire tag through its ProtoMember attribute, and an extension store keeps any fields this
 * class does not declare. ProtoWorkListRefreshRequest carries one of these in current_work_status,
 * so serializing that request writes this object as a sub-message. The properties only store and
 * return values; protobuf-net decides what reaches the wire from the attributes. It leaves out
 * null members and writes proto_major_version every time.
 */
namespace RallaRia.CommonDataFramework.Plugins.Protobuf.GS4_4600Plugin.CardModel.Models.Protobuf.M2M
{
    using ProtoBuf;

    [ProtoContract(Name = @"ProtoCurrentWorkStatus")]
    public class ProtoCurrentWorkStatus : IExtensible
    {

        private uint _proto_major_version;
        private uint? _proto_minor_version;
        /// <summary>
        /// Starts at 1 rather than null, so a new instance writes tag 3 with value 1 unless a
        /// caller changes it. Setting it to null drops the field from the output.
        /// </summary>
        private uint? _response_version_requested = ((uint)1U);
        private string _request_guid;
        /// <summary>
        /// Defaults to ST_2630, while the other contracts in this namespace default to ST_GSix. A
        /// caller that never sets source_type therefore sends ST_2630.
        /// </summary>
        private ESourceType? _source_type = global::RallaRia.CommonDataFramework.Plugins.Protobuf.GS4_4600Plugin.CardModel.Models.Protobuf.ESourceType.ST_2630;
        private string _display_serial_number;
        private string _display_software_version;
        private string _job_guid;
        private string _client_name;
        private string _farm_name;
        private string _field_name;
        private string _job_name;
        private string _prisavio_work_definition_guid;
        private double? _latitude;
        private double? _longitude;
        private long? _time_stamp;
        private string _current_session_guid;
        /// <summary>
        /// Filled lazily by GetExtensionObject. It holds incoming fields whose tags match no
        /// ProtoMember here, so those fields are not lost when a message is read and written again.
        /// </summary>
        private IExtension extensionObject;

        /// <summary>
        /// IsRequired makes protobuf-net write this field even when it is 0. The optional members
        /// below are left out when null.
        /// </summary>
        [ProtoMember(1, IsRequired = true, Name = @"proto_major_version", DataFormat = DataFormat.TwosComplement)]
        public uint proto_major_version
        {
            get { return _proto_major_version; }
            set { _proto_major_version = value; }
        }

        [ProtoMember(2, IsRequired = false, Name = @"proto_minor_version", DataFormat = DataFormat.TwosComplement)]
        public uint? proto_minor_version
        {
            get { return _proto_minor_version; }
            set { _proto_minor_version = value; }
        }

        [ProtoMember(3, IsRequired = false, Name = @"response_version_requested", DataFormat = DataFormat.TwosComplement)]
        public uint? response_version_requested
        {
            get { return _response_version_requested; }
            set { _response_version_requested = value; }
        }

        [ProtoMember(4, IsRequired = false, Name = @"request_guid", DataFormat = DataFormat.Default)]
        public string request_guid
        {
            get { return _request_guid; }
            set { _request_guid = value; }
        }

        [ProtoMember(5, IsRequired = false, Name = @"source_type", DataFormat = DataFormat.TwosComplement)]
        public ESourceType? source_type
        {
            get { return _source_type; }
            set { _source_type = value; }
        }

        [ProtoMember(6, IsRequired = false, Name = @"display_serial_number", DataFormat = DataFormat.Default)]
        public string display_serial_number
        {
            get { return _display_serial_number; }
            set { _display_serial_number = value; }
        }

        /// <summary>
        /// No member uses tag 7. An incoming tag-7 field goes into the extension object instead of
        /// a property, so giving a new member tag 7 would change how such data is read.
        /// </summary>
        [ProtoMember(8, IsRequired = false, Name = @"display_software_version", DataFormat = DataFormat.Default)]
        public string display_software_version
        {
            get { return _display_software_version; }
            set { _display_software_version = value; }
        }

        [ProtoMember(9, IsRequired = false, Name = @"job_guid", DataFormat = DataFormat.Default)]
        public string job_guid
        {
            get { return _job_guid; }
            set { _job_guid = value; }
        }

        [ProtoMember(10, IsRequired = false, Name = @"client_name", DataFormat = DataFormat.Default)]
        public string client_name
        {
            get { return _client_name; }
            set { _client_name = value; }
        }

        [ProtoMember(11, IsRequired = false, Name = @"farm_name", DataFormat = DataFormat.Default)]
        public string farm_name
        {
            get { return _farm_name; }
            set { _farm_name = value; }
        }

        [ProtoMember(12, IsRequired = false, Name = @"field_name", DataFormat = DataFormat.Default)]
        public string field_name
        {
            get { return _field_name; }
            set { _field_name = value; }
        }

        [ProtoMember(13, IsRequired = false, Name = @"job_name", DataFormat = DataFormat.Default)]
        public string job_name
        {
            get { return _job_name; }
            set { _job_name = value; }
        }

        [ProtoMember(14, IsRequired = false, Name = @"prisavio_work_definition_guid", DataFormat = DataFormat.Default)]
        public string prisavio_work_definition_guid
        {
            get { return _prisavio_work_definition_guid; }
            set { _prisavio_work_definition_guid = value; }
        }

        /// <summary>
        /// Null means no position was set, and nothing is written. 0.0 is a real coordinate and is
        /// sent.
        /// </summary>
        [ProtoMember(15, IsRequired = false, Name = @"latitude", DataFormat = DataFormat.TwosComplement)]
        public double? latitude
        {
            get { return _latitude; }
            set { _latitude = value; }
        }

        [ProtoMember(16, IsRequired = false, Name = @"longitude", DataFormat = DataFormat.TwosComplement)]
        public double? longitude
        {
            get { return _longitude; }
            set { _longitude = value; }
        }

        /// <summary>
        /// Uses ZigZag, while the timestamps in the other contracts here use TwosComplement. Under
        /// ZigZag, -1 encodes as the single byte 1, where two's complement needs ten bytes. The
        /// value 1 becomes varint 2, so a peer decoding as two's complement would read 2.
        /// </summary>
        [ProtoMember(17, IsRequired = false, Name = @"time_stamp", DataFormat = DataFormat.ZigZag)]
        public long? time_stamp
        {
            get { return _time_stamp; }
            set { _time_stamp = value; }
        }

        [ProtoMember(18, IsRequired = false, Name = @"current_session_guid", DataFormat = DataFormat.Default)]
        public string current_session_guid
        {
            get { return _current_session_guid; }
            set { _current_session_guid = value; }
        }

        /// <summary>
        /// protobuf-net calls this explicit interface member. With createIfMissing true it
        /// allocates the extension store on first use; otherwise it returns the field as it stands,
        /// which may be null.
        /// </summary>
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
