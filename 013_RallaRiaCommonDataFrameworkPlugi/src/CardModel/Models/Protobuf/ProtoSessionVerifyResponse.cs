/*
 * Reports a status for a session guid as a protobuf message, with the status values defined by the
 * nested E_TimeSpaceSessionStatus enum. All fields are optional, so a missing status stays null
 * instead of becoming an enum member.
 */
using ProtoBuf;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.GS4_4600Plugin.CardModel.Models.Protobuf
{
    [global::ProtoBuf.ProtoContract(Name = "ProtoSessionVerifyResponse")]
    public class ProtoSessionVerifyResponse : global::ProtoBuf.IExtensible
    {
        private int? _version;

        /// <summary>
        /// Signed int written as a plain varint, so a negative version would take ten bytes.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = "version", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
        public int? version
        {
            get { return _version; }
            set { _version = value; }
        }

        private string _session_guid;

        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = "session_guid", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string session_guid
        {
            get { return _session_guid; }
            set { _session_guid = value; }
        }

        private E_TimeSpaceSessionStatus? _session_status;
        /// <summary>
        /// The enum's numeric value goes on the wire as a varint. A null value omits tag 3.
        /// </summary>
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = "session_status", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public E_TimeSpaceSessionStatus? session_status
        {
            get { return _session_status; }
            set { _session_status = value; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);

        /// <summary>
        /// Nested inside the response class, so outside code names it
        /// ProtoSessionVerifyResponse.E_TimeSpaceSessionStatus. Numbering starts at 1, so 0 matches
        /// no named member.
        /// </summary>
        [global::ProtoBuf.ProtoContract(Name = "E_TimeSpaceSessionStatus")]
        public enum E_TimeSpaceSessionStatus
        {
            /// <summary>
            /// Each ProtoEnum Value equals the C# value, so the number on the wire and the enum's
            /// numeric value agree. For example, TSSS_MissingChunks travels as 4.
            /// </summary>
            [global::ProtoBuf.ProtoEnum(Name = "TSSS_Acked", Value = 1)]
            TSSS_Acked = 1,
            [global::ProtoBuf.ProtoEnum(Name = "TSSS_RetryLater", Value = 2)]
            TSSS_RetryLater = 2,
            [global::ProtoBuf.ProtoEnum(Name = "TSSS_SessionUnknown", Value = 3)]
            TSSS_SessionUnknown = 3,
            [global::ProtoBuf.ProtoEnum(Name = "TSSS_MissingChunks", Value = 4)]
            TSSS_MissingChunks = 4
        }

    }
}
