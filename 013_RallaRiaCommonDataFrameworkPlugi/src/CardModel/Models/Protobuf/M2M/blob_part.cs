/*
 * Defines protobuf messages for a work-list and team exchange: a refresh result item pairing a
 * work definition with its team work contributions, a results message holding a list of those
 * items, a team join request, and a generic response. The three top-level messages share a header:
 * a required major version at tag 1, an optional minor version at tag 2, and request_guid as a
 * string at tag 3, except in the join request, which puts it at 4 after
 * response_version_requested. Each class implements IExtensible and keeps an extension object, so
 * fields not declared here survive a read and are written back on save.
 */
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using ProtoBuf;


#region Designer generated code
#pragma warning disable CS1591, CS0612, CS3021, IDE1006
namespace RallaRia.CommonDataFramework.Plugins.Protobuf.GS4_4600Plugin.CardModel.Models.Protobuf.M2M
{
    [ProtoContract(Name = @"ProtoWorkListRefreshResultItem")]
    public partial class ProtoWorkListRefreshResultItem : IExtensible
    {
        /// <summary>
        /// Stays null until set; the optional member at tag 1 is left off the wire while it is
        /// null.
        /// </summary>
        private WorkDefinition _prisavio_word_def;

        [ProtoMember(1, IsRequired = false, Name = @"prisavio_word_def", DataFormat = DataFormat.Default)]
        public WorkDefinition prisavio_word_def
        {
            get { return _prisavio_word_def; }
            set { _prisavio_word_def = value; }
        }

        /// <summary>
        /// Created once and exposed without a setter, so protobuf-net fills it by adding items;
        /// reading into an instance that already holds contributions appends to them.
        /// </summary>
        private readonly List<ProtoTeamWorkContribution2> _work_contribs = new List<ProtoTeamWorkContribution2>();

        [ProtoMember(2, Name = @"work_contribs", DataFormat = DataFormat.Default)]
        public List<ProtoTeamWorkContribution2> work_contribs => _work_contribs;

        /// <summary>
        /// Holds fields read from the wire that match no ProtoMember tag here; it stays null until
        /// the library asks for it with createIfMissing true.
        /// </summary>
        private IExtension extensionObject;

        /// <summary>
        /// Explicit IExtensible implementation, reachable only through the interface;
        /// Extensible.GetExtensionObject creates the store through the ref when asked to, and
        /// otherwise returns the current one, which may be null.
        /// </summary>
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }

    [ProtoContract(Name = @"ProtoWorkListRefreshResults")]
    public partial class ProtoWorkListRefreshResults : IExtensible
    {
        /// <summary>
        /// IsRequired is true, so protobuf-net writes this field even when it is 0, and every
        /// serialized results message carries a major version.
        /// </summary>
        private uint _proto_major_version;

        [ProtoMember(1, IsRequired = true, Name = @"proto_major_version", DataFormat = DataFormat.TwosComplement)]
        public uint proto_major_version
        {
            get { return _proto_major_version; }
            set { _proto_major_version = value; }
        }

        /// <summary>
        /// Nullable so that absent and 0 differ: null is not written, while 0 is written as a
        /// value.
        /// </summary>
        private uint? _proto_minor_version;

        /// <summary>
        /// TwosComplement writes the number as a plain varint, so a small value such as 2 takes one
        /// byte.
        /// </summary>
        [ProtoMember(2, IsRequired = false, Name = @"proto_minor_version", DataFormat = DataFormat.TwosComplement)]
        public uint? proto_minor_version
        {
            get { return _proto_minor_version; }
            set { _proto_minor_version = value; }
        }

        /// <summary>
        /// Kept as a string rather than a Guid, so any text is carried unchanged; no format is
        /// checked here.
        /// </summary>
        private string _request_guid;

        [ProtoMember(3, IsRequired = false, Name = @"request_guid", DataFormat = DataFormat.Default)]
        public string request_guid
        {
            get { return _request_guid; }
            set { _request_guid = value; }
        }

        /// <summary>
        /// Getter-only list like work_contribs; each item at tag 4 is written as a separate
        /// repeated entry, and reading appends to what the list already holds.
        /// </summary>
        private readonly List<ProtoWorkListRefreshResultItem> _results_items = new List<ProtoWorkListRefreshResultItem>();

        [ProtoMember(4, Name = @"results_items", DataFormat = DataFormat.Default)]
        public List<ProtoWorkListRefreshResultItem> results_items => _results_items;

        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }

    [ProtoContract(Name = @"ProtoWorkTeamJoinRequest")]
    public partial class ProtoWorkTeamJoinRequest : IExtensible
    {
        /// <summary>
        /// Same required major version at tag 1 as the other top-level messages.
        /// </summary>
        private uint _proto_major_version;

        [ProtoMember(1, IsRequired = true, Name = @"proto_major_version", DataFormat = DataFormat.TwosComplement)]
        public uint proto_major_version
        {
            get { return _proto_major_version; }
            set { _proto_major_version = value; }
        }

        private uint? _proto_minor_version;

        [ProtoMember(2, IsRequired = false, Name = @"proto_minor_version", DataFormat = DataFormat.TwosComplement)]
        public uint? proto_minor_version
        {
            get { return _proto_minor_version; }
            set { _proto_minor_version = value; }
        }

        /// <summary>
        /// Starts at 1 on every new request, so a serialized request asks for response version 1
        /// unless the caller sets another number or null.
        /// </summary>
        private uint? _response_version_requested = 1;

        [ProtoMember(3, IsRequired = false, Name = @"response_version_requested", DataFormat = DataFormat.TwosComplement)]
        public uint? response_version_requested
        {
            get { return _response_version_requested; }
            set { _response_version_requested = value; }
        }

        private string _request_guid;

        [ProtoMember(4, IsRequired = false, Name = @"request_guid", DataFormat = DataFormat.Default)]
        public string request_guid
        {
            get { return _request_guid; }
            set { _request_guid = value; }
        }

        /// <summary>
        /// Starts as ESourceType.ST_2630, so that value is sent unless it is replaced or cleared to
        /// null; TwosComplement writes the enum's number as a varint.
        /// </summary>
        private ESourceType? _source_type = ESourceType.ST_2630;

        [ProtoMember(5, IsRequired = false, Name = @"source_type", DataFormat = DataFormat.TwosComplement)]
        public ESourceType? source_type
        {
            get { return _source_type; }
            set { _source_type = value; }
        }

        private string _source_serial_number;

        [ProtoMember(6, IsRequired = false, Name = @"source_serial_number", DataFormat = DataFormat.Default)]
        public string source_serial_number
        {
            get { return _source_serial_number; }
            set { _source_serial_number = value; }
        }

        private string _software_version;

        [ProtoMember(7, IsRequired = false, Name = @"software_version", DataFormat = DataFormat.Default)]
        public string software_version
        {
            get { return _software_version; }
            set { _software_version = value; }
        }

        /// <summary>
        /// Three states: null leaves the field off the wire, while true and false are both written.
        /// </summary>
        private bool? _new_group_requested;

        [ProtoMember(8, IsRequired = false, Name = @"new_group_requested", DataFormat = DataFormat.Default)]
        public bool? new_group_requested
        {
            get { return _new_group_requested; }
            set { _new_group_requested = value; }
        }

        /// <summary>
        /// Plain text like request_guid; nothing here checks it or ties it to new_group_requested.
        /// </summary>
        private string _existing_prisavio_work_definition_guid;

        [ProtoMember(9, IsRequired = false, Name = @"existing_prisavio_work_definition_guid", DataFormat = DataFormat.Default)]
        public string existing_prisavio_work_definition_guid
        {
            get { return _existing_prisavio_work_definition_guid; }
            set { _existing_prisavio_work_definition_guid = value; }
        }

        private string _work_contrib_guid;

        [ProtoMember(10, IsRequired = false, Name = @"work_contrib_guid", DataFormat = DataFormat.Default)]
        public string work_contrib_guid
        {
            get { return _work_contrib_guid; }
            set { _work_contrib_guid = value; }
        }

        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }

    [ProtoContract(Name = @"ProtoGenericResponse")]
    public partial class ProtoGenericResponse : IExtensible
    {
        /// <summary>
        /// Same required major version at tag 1 as the other top-level messages.
        /// </summary>
        private uint _proto_major_version;

        [ProtoMember(1, IsRequired = true, Name = @"proto_major_version", DataFormat = DataFormat.TwosComplement)]
        public uint proto_major_version
        {
            get { return _proto_major_version; }
            set { _proto_major_version = value; }
        }

        private uint? _proto_minor_version;

        [ProtoMember(2, IsRequired = false, Name = @"proto_minor_version", DataFormat = DataFormat.TwosComplement)]
        public uint? proto_minor_version
        {
            get { return _proto_minor_version; }
            set { _proto_minor_version = value; }
        }

        private string _request_guid;

        [ProtoMember(3, IsRequired = false, Name = @"request_guid", DataFormat = DataFormat.Default)]
        public string request_guid
        {
            get { return _request_guid; }
            set { _request_guid = value; }
        }

        /// <summary>
        /// successful and retry_later are both nullable, so a response may carry neither, either or
        /// both; nothing in this class links the two.
        /// </summary>
        private bool? _successful;

        [ProtoMember(4, IsRequired = false, Name = @"successful", DataFormat = DataFormat.Default)]
        public bool? successful
        {
            get { return _successful; }
            set { _successful = value; }
        }

        private bool? _retry_later;

        [ProtoMember(5, IsRequired = false, Name = @"retry_later", DataFormat = DataFormat.Default)]
        public bool? retry_later
        {
            get { return _retry_later; }
            set { _retry_later = value; }
        }

        /// <summary>
        /// A signed 64-bit value encoded with TwosComplement rather than zigzag, so a negative code
        /// such as -1 is written as a ten-byte varint.
        /// </summary>
        private long? _responseCode;

        [ProtoMember(6, IsRequired = false, Name = @"responseCode", DataFormat = DataFormat.TwosComplement)]
        public long? responseCode
        {
            get { return _responseCode; }
            set { _responseCode = value; }
        }

        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}

#pragma warning restore CS1591, CS0612, CS3021, IDE1006
#endregion
