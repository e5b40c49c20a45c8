/*
 * Pairs a session guid with a ProtoHeartbeat sub-message as a protobuf-net message.
 * ProtoTeamWorkContribution keeps a list of these in session_contrib.
 */
namespace RallaRia.CommonDataFramework.Plugins.Protobuf.GS4_4600Plugin.CardModel.Models.Protobuf.M2M
{
    using ProtoBuf;

    [ProtoContract(Name = @"ProtoTeamWorkSessionContribution")]
    public class ProtoTeamWorkSessionContribution : ProtoBuf.IExtensible
    {
        private string _session_guid;
        private ProtoHeartbeat _session_heartbeat;
        private IExtension extensionObject;

        [ProtoMember(1, IsRequired = false, Name = @"session_guid", DataFormat = DataFormat.Default)]
        public string session_guid
        {
            get { return _session_guid; }
            set { _session_guid = value; }
        }

        /// <summary>
        /// Holds a reference to a nested message. The setter stores the given object itself, and
        /// null leaves tag 2 out.
        /// </summary>
        [ProtoMember(2, IsRequired = false, Name = @"session_heartbeat", DataFormat = DataFormat.Default)]
        public ProtoHeartbeat session_heartbeat
        {
            get { return _session_heartbeat; }
            set { _session_heartbeat = value; }
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
