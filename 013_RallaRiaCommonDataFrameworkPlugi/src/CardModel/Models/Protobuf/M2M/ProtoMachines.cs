/*
 * Wraps a list of ProtoMachineStatus entries as a protobuf-net message, together with version
 * fields, a request id and a clipped flag. The list is exposed read-only and filled in place, by
 * callers and by protobuf-net during deserialization.
 */
namespace RallaRia.CommonDataFramework.Plugins.Protobuf.GS4_4600Plugin.CardModel.Models.Protobuf.M2M
{
    using ProtoBuf;
    using System.Collections.Generic;

    [ProtoContract(Name = @"ProtoMachines")]
    public class ProtoMachines : ProtoBuf.IExtensible
    {

        private uint _proto_major_version;
        private uint? _proto_minor_version;
        /// <summary>
        /// Null leaves the field out, while false is written. A reader can therefore tell "not
        /// stated" apart from an explicit false.
        /// </summary>
        private bool? _response_was_clipped;
        private string _request_id;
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

        [ProtoMember(3, IsRequired = false, Name = @"response_was_clipped", DataFormat = DataFormat.Default)]
        public bool? response_was_clipped
        {
            get { return _response_was_clipped; }
            set { _response_was_clipped = value; }
        }

        [ProtoMember(4, IsRequired = false, Name = @"request_id", DataFormat = DataFormat.Default)]
        public string request_id
        {
            get { return _request_id; }
            set { _request_id = value; }
        }

        /// <summary>
        /// Created once and never replaced. Since there is no setter, protobuf-net adds each
        /// decoded tag-5 element to this same list, so merging into an instance that already holds
        /// items appends to them. An empty list writes nothing.
        /// </summary>
        private readonly List<ProtoMachineStatus> _machine_status = new List<ProtoMachineStatus>();

        [ProtoMember(5, Name = @"machine_status", DataFormat = DataFormat.Default)]
        public List<ProtoMachineStatus> machine_status
        {
            get { return _machine_status; }
        }


        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }

    }
}
