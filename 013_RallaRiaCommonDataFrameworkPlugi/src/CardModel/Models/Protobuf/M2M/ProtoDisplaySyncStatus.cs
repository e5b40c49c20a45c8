/*
 * Carries the sync state of one display as a protobuf-net message: a version pair, a serial
 * number, a source type and three timestamps. Instances are collected in
 * ProtoWorkTeamInformation2.display_sync_status and travel as repeated sub-messages of that team
 * message. protobuf-net leaves out null members and always writes proto_major_version.
 */
namespace RallaRia.CommonDataFramework.Plugins.Protobuf.GS4_4600Plugin.CardModel.Models.Protobuf.M2M
{
    using ProtoBuf;

    [ProtoContract(Name = @"ProtoDisplaySyncStatus")]
    public class ProtoDisplaySyncStatus : ProtoBuf.IExtensible
    {

        private uint _proto_major_version;
        private uint? _proto_minor_version;
        private string _display_serial_number;
        /// <summary>
        /// Defaults to ST_GSix, so an instance that never sets source_type still writes tag 4 with
        /// that value.
        /// </summary>
        private ESourceType? _source_type = global::RallaRia.CommonDataFramework.Plugins.Protobuf.GS4_4600Plugin.CardModel.Models.Protobuf.ESourceType.ST_GSix;
        /// <summary>
        /// The three timestamps are independent nullable longs. The code never orders or compares
        /// them, and each is left out when null.
        /// </summary>
        private long? _last_sync_timestamp;
        private long? _last_keyoff_timestamp;
        private long? _last_keyoff_sync_timestamp;
        private IExtension extensionObject;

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

        [ProtoMember(3, IsRequired = false, Name = @"display_serial_number", DataFormat = DataFormat.Default)]
        public string display_serial_number
        {
            get { return _display_serial_number; }
            set { _display_serial_number = value; }
        }

        [ProtoMember(4, IsRequired = false, Name = @"source_type", DataFormat = DataFormat.TwosComplement)]
        public ESourceType? source_type
        {
            get { return _source_type; }
            set { _source_type = value; }
        }

        /// <summary>
        /// TwosComplement writes non-negative values at one byte per seven bits, but any negative
        /// value takes ten bytes.
        /// </summary>
        [ProtoMember(5, IsRequired = false, Name = @"last_sync_timestamp", DataFormat = DataFormat.TwosComplement)]
        public long? last_sync_timestamp
        {
            get { return _last_sync_timestamp; }
            set { _last_sync_timestamp = value; }
        }

        [ProtoMember(6, IsRequired = false, Name = @"last_keyoff_timestamp", DataFormat = DataFormat.TwosComplement)]
        public long? last_keyoff_timestamp
        {
            get { return _last_keyoff_timestamp; }
            set { _last_keyoff_timestamp = value; }
        }

        [ProtoMember(7, IsRequired = false, Name = @"last_keyoff_sync_timestamp", DataFormat = DataFormat.TwosComplement)]
        public long? last_keyoff_sync_timestamp
        {
            get { return _last_keyoff_sync_timestamp; }
            set { _last_keyoff_sync_timestamp = value; }
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
