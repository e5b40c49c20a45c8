/*
 * Records one display's contribution to a work team as a protobuf-net message. It holds identity,
 * a nickname, two timestamps, a signed sequence number and a repeated list of ProtoSessionStatus.
 * It is the element type of ProtoWorkTeamInformation2.work_contrib. ProtoTeamWorkContribution
 * carries job_guid and session_contrib, while this contract carries work_contrib_guid and
 * session_status, and like that class it has no version fields.
 */
namespace RallaRia.CommonDataFramework.Plugins.Protobuf.GS4_4600Plugin.CardModel.Models.Protobuf.M2M
{
    using ProtoBuf;
    using System.Collections.Generic;

    [ProtoContract(Name = @"ProtoTeamWorkContribution2")]
    public class ProtoTeamWorkContribution2 : ProtoBuf.IExtensible
    {
        private string _display_serial_number;
        private ESourceType? _source_type = global::RallaRia.CommonDataFramework.Plugins.Protobuf.GS4_4600Plugin.CardModel.Models.Protobuf.ESourceType.ST_GSix;
        private string _work_contrib_guid;
        private string _last_known_nickname;
        /// <summary>
        /// The two timestamps are nullable and unrelated in the code; nothing checks that one comes
        /// before the other.
        /// </summary>
        private long? _contribution_added_timestamp;
        private long? _last_known_work_timestamp;
        /// <summary>
        /// Signed int, unlike the unsigned highest_known_chunk_seq_num, so negative values are
        /// accepted. Under TwosComplement a value such as -1 takes ten bytes on the wire.
        /// </summary>
        private int? _sequence_number;
        private IExtension extensionObject;
        [ProtoMember(1, IsRequired = false, Name = @"display_serial_number", DataFormat = DataFormat.Default)]
        public string display_serial_number
        {
            get { return _display_serial_number; }
            set { _display_serial_number = value; }
        }

        [ProtoMember(2, IsRequired = false, Name = @"source_type", DataFormat = DataFormat.TwosComplement)]
        public ESourceType? source_type
        {
            get { return _source_type; }
            set { _source_type = value; }
        }

        [ProtoMember(3, IsRequired = false, Name = @"work_contrib_guid", DataFormat = DataFormat.Default)]
        public string work_contrib_guid
        {
            get { return _work_contrib_guid; }
            set { _work_contrib_guid = value; }
        }

        [ProtoMember(4, IsRequired = false, Name = @"last_known_nickname", DataFormat = DataFormat.Default)]
        public string last_known_nickname
        {
            get { return _last_known_nickname; }
            set { _last_known_nickname = value; }
        }

        [ProtoMember(5, IsRequired = false, Name = @"contribution_added_timestamp", DataFormat = DataFormat.TwosComplement)]
        public long? contribution_added_timestamp
        {
            get { return _contribution_added_timestamp; }
            set { _contribution_added_timestamp = value; }
        }

        [ProtoMember(6, IsRequired = false, Name = @"last_known_work_timestamp", DataFormat = DataFormat.TwosComplement)]
        public long? last_known_work_timestamp
        {
            get { return _last_known_work_timestamp; }
            set { _last_known_work_timestamp = value; }
        }

        [ProtoMember(7, IsRequired = false, Name = @"sequence_number", DataFormat = DataFormat.TwosComplement)]
        public int? sequence_number
        {
            get { return _sequence_number; }
            set { _sequence_number = value; }
        }

        /// <summary>
        /// Never reassigned; protobuf-net fills it by adding decoded tag-8 sub-messages. Each
        /// element writes its own proto_major_version and session_guid, because both are marked
        /// required in ProtoSessionStatus.
        /// </summary>
        private readonly List<ProtoSessionStatus> _session_status = new List<ProtoSessionStatus>();
        [ProtoMember(8, Name = @"session_status", DataFormat = DataFormat.Default)]
        public List<ProtoSessionStatus> session_status
        {
            get { return _session_status; }
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
