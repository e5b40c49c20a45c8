/*
 * Request envelope as a protobuf-net message: version fields, the requested response version and
 * one nested ProtoCurrentWorkStatus. The nested status has its own proto_major_version and
 * response_version_requested. The two levels are serialized separately, so setting one does not
 * change the other.
 */
namespace RallaRia.CommonDataFramework.Plugins.Protobuf.GS4_4600Plugin.CardModel.Models.Protobuf.M2M
{
    using ProtoBuf;

    [ProtoContract(Name = @"ProtoWorkListRefreshRequest")]
    public class ProtoWorkListRefreshRequest : ProtoBuf.IExtensible
    {

        private uint _proto_major_version;
        private uint? _proto_minor_version;
        /// <summary>
        /// Starts at 1, like the field of the same name inside ProtoCurrentWorkStatus. Each one
        /// keeps its own default.
        /// </summary>
        private uint? _response_version_requested = ((uint)1U);
        private ProtoCurrentWorkStatus _current_work_status;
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

        [ProtoMember(3, IsRequired = false, Name = @"response_version_requested", DataFormat = DataFormat.TwosComplement)]
        public uint? response_version_requested
        {
            get { return _response_version_requested; }
            set { _response_version_requested = value; }
        }

        /// <summary>
        /// Null leaves tag 4 out. Otherwise the whole status is written as a length-prefixed
        /// sub-message.
        /// </summary>
        [ProtoMember(4, IsRequired = false, Name = @"current_work_status", DataFormat = DataFormat.Default)]
        public ProtoCurrentWorkStatus current_work_status
        {
            get { return _current_work_status; }
            set { _current_work_status = value; }
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
