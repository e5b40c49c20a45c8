/*
 * Groups the sessions one display contributed to a shared job as a protobuf-net message: a serial
 * number, a source type, a job guid and a repeated list of ProtoTeamWorkSessionContribution.
 * Instances fill ProtoWorkTeamInformation.work_contrib. It has no version fields, so tag 1 is the
 * serial number.
 */
namespace RallaRia.CommonDataFramework.Plugins.Protobuf.GS4_4600Plugin.CardModel.Models.Protobuf.M2M
{
    using ProtoBuf;
    using System.Collections.Generic;

    [ProtoContract(Name = @"ProtoTeamWorkContribution")]
    public class ProtoTeamWorkContribution : ProtoBuf.IExtensible
    {
        private string _display_serial_number;
        /// <summary>
        /// Defaults to ST_GSix, so a new instance sends that value unless a caller changes it.
        /// </summary>
        private ESourceType? _source_type = global::RallaRia.CommonDataFramework.Plugins.Protobuf.GS4_4600Plugin.CardModel.Models.Protobuf.ESourceType.ST_GSix;
        private string _job_guid;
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

        [ProtoMember(3, IsRequired = false, Name = @"job_guid", DataFormat = DataFormat.Default)]
        public string job_guid
        {
            get { return _job_guid; }
            set { _job_guid = value; }
        }

        /// <summary>
        /// A read-only reference. Callers and protobuf-net both add session entries to this one
        /// list, and an empty list produces no tag-4 output.
        /// </summary>
        private readonly List<ProtoTeamWorkSessionContribution> _session_contrib = new List<ProtoTeamWorkSessionContribution>();

        [ProtoMember(4, Name = @"session_contrib", DataFormat = DataFormat.Default)]
        public List<ProtoTeamWorkSessionContribution> session_contrib
        {
            get { return _session_contrib; }
        }


        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
