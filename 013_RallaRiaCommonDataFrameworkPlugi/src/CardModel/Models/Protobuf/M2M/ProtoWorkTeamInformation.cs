/*
 * Describes a shared job and its participants as a protobuf-net message. It holds version fields,
 * a request id, a response code, job naming strings, two coordinate pairs and a repeated list of
 * ProtoTeamWorkContribution. Each contribution lists ProtoTeamWorkSessionContribution entries, so
 * one instance carries a three-level tree of team, display and session. ProtoWorkTeamInformation2
 * has a parallel shape built on request_guid, a WorkDefinition and ProtoTeamWorkContribution2
 * entries. Scalar members are left out when null; proto_major_version is always written.
 */
namespace RallaRia.CommonDataFramework.Plugins.Protobuf.GS4_4600Plugin.CardModel.Models.Protobuf.M2M
{
    using ProtoBuf;
    using System.Collections.Generic;

    [ProtoContract(Name = @"ProtoWorkTeamInformation")]
    public class ProtoWorkTeamInformation : ProtoBuf.IExtensible
    {

        private uint _proto_major_version;
        private uint? _proto_minor_version;
        private string _request_id;
        /// <summary>
        /// Nullable, so a response code of 0 is written and read back as 0, which is distinct from
        /// a message that sets no code at all.
        /// </summary>
        private long? _response_code;
        /// <summary>
        /// Named shared_job_id here, while ProtoTeamWorkContribution identifies its job with
        /// job_guid. The code does not link or check the two.
        /// </summary>
        private string _shared_job_id;
        private string _client_name;
        private string _farm_name;
        private string _field_name;
        private string _job_name;
        /// <summary>
        /// There are two coordinate pairs, and each value is nullable on its own. Nothing requires
        /// both values of a pair to be set, so a reader may receive latitude_1 without longitude_1.
        /// </summary>
        private double? _latitude_1;
        private double? _longitude_1;
        private double? _latitude_2;
        private double? _longitude_2;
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

        [ProtoMember(3, IsRequired = false, Name = @"request_id", DataFormat = DataFormat.Default)]
        public string request_id
        {
            get { return _request_id; }
            set { _request_id = value; }
        }

        [ProtoMember(4, IsRequired = false, Name = @"response_code", DataFormat = DataFormat.TwosComplement)]
        public long? response_code
        {
            get { return _response_code; }
            set { _response_code = value; }
        }

        [ProtoMember(5, IsRequired = false, Name = @"shared_job_id", DataFormat = DataFormat.Default)]
        public string shared_job_id
        {
            get { return _shared_job_id; }
            set { _shared_job_id = value; }
        }

        [ProtoMember(6, IsRequired = false, Name = @"client_name", DataFormat = DataFormat.Default)]
        public string client_name
        {
            get { return _client_name; }
            set { _client_name = value; }
        }

        [ProtoMember(7, IsRequired = false, Name = @"farm_name", DataFormat = DataFormat.Default)]
        public string farm_name
        {
            get { return _farm_name; }
            set { _farm_name = value; }
        }

        [ProtoMember(8, IsRequired = false, Name = @"field_name", DataFormat = DataFormat.Default)]
        public string field_name
        {
            get { return _field_name; }
            set { _field_name = value; }
        }

        [ProtoMember(9, IsRequired = false, Name = @"job_name", DataFormat = DataFormat.Default)]
        public string job_name
        {
            get { return _job_name; }
            set { _job_name = value; }
        }

        /// <summary>
        /// Declared at tag 10, between job_name and latitude_1. Tag numbers, not declaration order,
        /// identify fields on the wire, so moving this member changes nothing, but renumbering it
        /// changes how existing data is read. With no setter, protobuf-net appends into this list.
        /// </summary>
        private readonly List<ProtoTeamWorkContribution> _work_contrib = new List<ProtoTeamWorkContribution>();
        [ProtoMember(10, Name = @"work_contrib", DataFormat = DataFormat.Default)]
        public List<ProtoTeamWorkContribution> work_contrib
        {
            get { return _work_contrib; }
        }

        [ProtoMember(11, IsRequired = false, Name = @"latitude_1", DataFormat = DataFormat.TwosComplement)]
        public double? latitude_1
        {
            get { return _latitude_1; }
            set { _latitude_1 = value; }
        }

        [ProtoMember(12, IsRequired = false, Name = @"longitude_1", DataFormat = DataFormat.TwosComplement)]
        public double? longitude_1
        {
            get { return _longitude_1; }
            set { _longitude_1 = value; }
        }

        [ProtoMember(13, IsRequired = false, Name = @"latitude_2", DataFormat = DataFormat.TwosComplement)]
        public double? latitude_2
        {
            get { return _latitude_2; }
            set { _latitude_2 = value; }
        }

        [ProtoMember(14, IsRequired = false, Name = @"longitude_2", DataFormat = DataFormat.TwosComplement)]
        public double? longitude_2
        {
            get { return _longitude_2; }
            set { _longitude_2 = value; }
        }

        /// <summary>
        /// Gives protobuf-net a place to keep fields whose tags this contract does not declare. The
        /// store is created only when createIfMissing asks for it.
        /// </summary>
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
