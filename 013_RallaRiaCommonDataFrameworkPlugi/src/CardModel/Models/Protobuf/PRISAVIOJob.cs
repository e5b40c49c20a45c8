/*
 * Carries a job record: a required major and minor schema version, an optional named entity, and a
 * list of work definition identifiers as strings. Both version numbers are written on every
 * serialization, even when they are 0. The entity is skipped when null, and the list writes one
 * tag-5 entry per element.
 */
namespace RallaRia.CommonDataFramework.Plugins.Protobuf.GS4_4600Plugin.CardModel.Models.Protobuf
{
    #region Based on GS4-4600 ADAPT XML Schema

    #region ProtoBufServer.proto
#pragma warning disable 1591, 0612 
    [global::ProtoBuf.ProtoContract(Name = "PRISAVIOJob")]
    public class PRISAVIOJob : global::ProtoBuf.IExtensible
    {
        private int _major_schema_version;
        /// <summary>
        /// Signed int with TwosComplement, so a negative value such as -1 takes ten bytes on the
        /// wire, while a small positive version takes one.
        /// </summary>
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

        private NamedEntity _prisavio_job;
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = "prisavio_job", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public NamedEntity prisavio_job
        {
            get { return this._prisavio_job; }
            set { this._prisavio_job = value; }
        }

        /// <summary>
        /// Get-only and created with the object, so deserialization appends into this same list; an
        /// empty list writes nothing and reads back empty, never null. No member of this class uses
        /// tag 4.
        /// </summary>
        private readonly global::System.Collections.Generic.List<string> _prisavio_work_definition_guid = new global::System.Collections.Generic.List<string>();
        [global::ProtoBuf.ProtoMember(5, Name = "prisavio_work_definition_guid", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<string> prisavio_work_definition_guid
        {
            get { return _prisavio_work_definition_guid; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
#pragma warning restore 1591, 0612 
    #endregion

    #endregion
}
