/*
 * Describes the state of one session as a protobuf-net message: a required session guid, the
 * highest known chunk sequence number, two timestamps and a verification flag.
 * ProtoTeamWorkContribution2 holds a list of these in session_status, so each instance is written
 * as one element of that repeated field.
 */
namespace RallaRia.CommonDataFramework.Plugins.Protobuf.GS4_4600Plugin.CardModel.Models.Protobuf.M2M
{
    using ProtoBuf;

    [ProtoContract(Name = @"ProtoSessionStatus")]
    public class ProtoSessionStatus : ProtoBuf.IExtensible
    {

        private uint _proto_major_version;
        private uint? _proto_minor_version;
        private string _session_guid;
        private uint? _highest_known_chunk_seq_num;
        private long? _start_timestamp;
        private long? _last_known_work_timestamp;
        private bool? _is_verified;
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

        /// <summary>
        /// Marked required here, but the field with the same name in
        /// ProtoTeamWorkSessionContribution is optional. The two contracts differ in this flag even
        /// though both carry a session guid.
        /// </summary>
        [ProtoMember(3, IsRequired = true, Name = @"session_guid", DataFormat = DataFormat.Default)]
        public string session_guid
        {
            get { return _session_guid; }
            set { _session_guid = value; }
        }

        /// <summary>
        /// Unsigned, so it cannot hold a negative sequence number, and its largest value is
        /// 4294967295. Null means no chunk is known, and nothing is written.
        /// </summary>
        [ProtoMember(4, IsRequired = false, Name = @"highest_known_chunk_seq_num", DataFormat = DataFormat.TwosComplement)]
        public uint? highest_known_chunk_seq_num
        {
            get { return _highest_known_chunk_seq_num; }
            set { _highest_known_chunk_seq_num = value; }
        }

        [ProtoMember(5, IsRequired = false, Name = @"start_timestamp", DataFormat = DataFormat.TwosComplement)]
        public long? start_timestamp
        {
            get { return _start_timestamp; }
            set { _start_timestamp = value; }
        }

        [ProtoMember(6, IsRequired = false, Name = @"last_known_work_timestamp", DataFormat = DataFormat.TwosComplement)]
        public long? last_known_work_timestamp
        {
            get { return _last_known_work_timestamp; }
            set { _last_known_work_timestamp = value; }
        }

        /// <summary>
        /// Null leaves tag 7 out, so a reader sees "unset" rather than false.
        /// </summary>
        [ProtoMember(7, IsRequired = false, Name = @"is_verified", DataFormat = DataFormat.Default)]
        public bool? is_verified
        {
            get { return _is_verified; }
            set { _is_verified = value; }
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
