/*
 * Describes a work team as a protobuf-net message built around a request guid, a response code, a
 * WorkDefinition sub-message and a team creation timestamp. It also carries two repeated lists:
 * ProtoTeamWorkContribution2 entries and ProtoDisplaySyncStatus entries. Each contribution nests
 * its own ProtoSessionStatus list, so the tree runs team, contribution, session, with sync status
 * as a sibling list. Null members are left out of the output, and proto_major_version is always
 * written.
 */
namespace RallaRia.CommonDataFramework.Plugins.Protobuf.GS4_4600Plugin.CardModel.Models.Protobuf.M2M
{
    using ProtoBuf;
    using System.Collections.Generic;

    [ProtoContract(Name = @"ProtoWorkTeamInformation2")]
    public class ProtoWorkTeamInformation2 : ProtoBuf.IExtensible
    {

        private uint _proto_major_version;
        private uint? _proto_minor_version;
        private string _request_guid;
        private long? _response_code;
        /// <summary>
        /// Holds a reference to a nested message; null leaves tag 5 out.
        /// </summary>
        private WorkDefinition _prisavio_work_definition;
        private long? _team_creation_timestamp;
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

        [ProtoMember(3, IsRequired = false, Name = @"request_guid", DataFormat = DataFormat.Default)]
        public string request_guid
        {
            get { return _request_guid; }
            set { _request_guid = value; }
        }

        [ProtoMember(4, IsRequired = false, Name = @"response_code", DataFormat = DataFormat.TwosComplement)]
        public long? response_code
        {
            get { return _response_code; }
            set { _response_code = value; }
        }

        [ProtoMember(5, IsRequired = false, Name = @"prisavio_work_definition", DataFormat = DataFormat.Default)]
        public WorkDefinition prisavio_work_definition
        {
            get { return _prisavio_work_definition; }
            set { _prisavio_work_definition = value; }
        }

        [ProtoMember(6, IsRequired = false, Name = @"team_creation_timestamp", DataFormat = DataFormat.TwosComplement)]
        public long? team_creation_timestamp
        {
            get { return _team_creation_timestamp; }
            set { _team_creation_timestamp = value; }
        }

        /// <summary>
        /// Both lists are read-only references created with the instance. protobuf-net and callers
        /// only add to them, and an empty list adds no bytes.
        /// </summary>
        private readonly List<ProtoTeamWorkContribution2> _work_contrib = new List<ProtoTeamWorkContribution2>();

        [ProtoMember(7, Name = @"work_contrib", DataFormat = DataFormat.Default)]
        public List<ProtoTeamWorkContribution2> work_contrib
        {
            get { return _work_contrib; }
        }

        /// <summary>
        /// Entries are independent of work_contrib. Nothing in the code matches a sync status to a
        /// contribution by serial number or source type.
        /// </summary>
        private readonly List<ProtoDisplaySyncStatus> _display_sync_status = new List<ProtoDisplaySyncStatus>();

        [ProtoMember(8, Name = @"display_sync_status", DataFormat = DataFormat.Default)]
        public List<ProtoDisplaySyncStatus> display_sync_status
        {
            get { return _display_sync_status; }
        }


        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
