/*
 * Defines one piece of work for transfer: required major and minor schema versions, an optional
 * named entity, a job identifier as a string, nested instructions, and two lists of related
 * entities and work resources. The versions are always written; other scalars and nested messages
 * are written only when set. Each list writes one length-prefixed entry per element under its own
 * tag. WorkInstructions and ProtoWorkResource are the message types defined alongside in this
 * namespace.
 */
namespace RallaRia.CommonDataFramework.Plugins.Protobuf.GS4_4600Plugin.CardModel.Models.Protobuf
{
    #region Based on GS4-4600 ADAPT XML Schema

    #region ProtoBufServer.proto
#pragma warning disable 1591, 0612 
    [global::ProtoBuf.ProtoContract(Name = "WorkDefinition")]
    public class WorkDefinition : global::ProtoBuf.IExtensible
    {
        private int _major_schema_version;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = "major_schema_version", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int major_schema_version
        {
            get { return this._major_schema_version; }
            set { this._major_schema_version = value; }
        }

        private int _minor_schema_version;
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = "minor_schema_version", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int minor_schema_version
        {
            get { return this._minor_schema_version; }
            set { this._minor_schema_version = value; }
        }

        private NamedEntity _named_entity;
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = "named_entity", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public NamedEntity named_entity
        {
            get { return this._named_entity; }
            set { this._named_entity = value; }
        }

        /// <summary>
        /// Plain string link to a job; nothing here checks it against any PRISAVIOJob, and null
        /// omits tag 4.
        /// </summary>
        private string _prisavio_job_guid;
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = "prisavio_job_guid", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string prisavio_job_guid
        {
            get { return this._prisavio_job_guid; }
            set { this._prisavio_job_guid = value; }
        }

        private WorkInstructions _instructions;
        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name = "instructions", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public WorkInstructions instructions
        {
            get { return this._instructions; }
            set { this._instructions = value; }
        }

        /// <summary>
        /// Get-only list created with the object. Deserializing appends one Entity per tag-6 entry
        /// into it, so the property is never null, and an empty list writes nothing.
        /// </summary>
        private readonly global::System.Collections.Generic.List<Entity> _related_entities = new global::System.Collections.Generic.List<Entity>();
        [global::ProtoBuf.ProtoMember(6, Name = "related_entities", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<Entity> related_entities
        {
            get { return _related_entities; }
        }

        /// <summary>
        /// Same pattern under tag 7. Each ProtoWorkResource, including its blob, is written in full
        /// as a length-prefixed sub-message, so large blobs grow this message directly.
        /// </summary>
        private readonly global::System.Collections.Generic.List<ProtoWorkResource> _related_work_resources = new global::System.Collections.Generic.List<ProtoWorkResource>();
        [global::ProtoBuf.ProtoMember(7, Name = "related_work_resources", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<ProtoWorkResource> related_work_resources
        {
            get { return _related_work_resources; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
#pragma warning restore 1591, 0612 
    #endregion

    #endregion
}
