/*
 * Wraps one work resource for transfer: a required type and identifier, optional major and minor
 * schema versions for an attached blob, a flag, a compression type and the blob bytes. Type and
 * identifier are written on every serialization. Each optional member is written only when
 * non-null, so a reader can tell an absent version from a version of 0. Unknown tags are kept in
 * the extension object.
 */
namespace RallaRia.CommonDataFramework.Plugins.Protobuf.GS4_4600Plugin.CardModel.Models.Protobuf
{
    #region Based on GS4-4600 ADAPT XML Schema

    #region ProtoBufServer.proto
#pragma warning disable 1591, 0612 
    [global::ProtoBuf.ProtoContract(Name = "ProtoWorkResource")]
    public class ProtoWorkResource : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Each ProtoEnum value equals its C# value, so the numbers 0 to 3 travel unchanged.
        /// WRT_Unknown is 0, which is also what an unassigned resource_type holds on a new object.
        /// </summary>
        [global::ProtoBuf.ProtoContract(Name = "EWorkResourceType")]
        public enum EWorkResourceType
        {
            [global::ProtoBuf.ProtoEnum(Name = "WRT_Unknown", Value = 0)]
            WRT_Unknown = 0,
            [global::ProtoBuf.ProtoEnum(Name = "WRT_OperationDef", Value = 1)]
            WRT_OperationDef = 1,
            [global::ProtoBuf.ProtoEnum(Name = "WRT_Crop", Value = 2)]
            WRT_Crop = 2,
            [global::ProtoBuf.ProtoEnum(Name = "WRT_GUIDANCE_TRACK_SHIFT", Value = 3)]
            WRT_GUIDANCE_TRACK_SHIFT = 3
        }

        private EWorkResourceType _resource_type;
        /// <summary>
        /// Required, so a new object with nothing assigned still writes WRT_Unknown (0) under tag
        /// 1.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = "resource_type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public EWorkResourceType resource_type
        {
            get { return this._resource_type; }
            set { this._resource_type = value; }
        }

        private string _resource_guid;
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = "resource_guid", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string resource_guid
        {
            get { return this._resource_guid; }
            set { this._resource_guid = value; }
        }

        private uint? _blob_schema_version_major;
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = "blob_schema_version_major", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint? blob_schema_version_major
        {
            get { return this._blob_schema_version_major; }
            set { this._blob_schema_version_major = value; }
        }

        private uint? _blob_schema_version_minor;
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = "blob_schema_version_minor", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint? blob_schema_version_minor
        {
            get { return this._blob_schema_version_minor; }
            set { this._blob_schema_version_minor = value; }
        }

        private bool? _blob_needed;
        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name = "blob_needed", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public bool? blob_needed
        {
            get { return this._blob_needed; }
            set { this._blob_needed = value; }
        }

        /// <summary>
        /// Initialized to CT_UNKNOWN, not null, so a fresh object writes tag 6 unless the property
        /// is cleared to null. A message without tag 6 reads back as CT_UNKNOWN because the
        /// constructor runs before reading.
        /// </summary>
        private frame.ProtoMessageFrame.ECompressionType? _compression_type = frame.ProtoMessageFrame.ECompressionType.CT_UNKNOWN;
        [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name = "compression_type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public frame.ProtoMessageFrame.ECompressionType? compression_type
        {
            get { return this._compression_type; }
            set { this._compression_type = value; }
        }

        private byte[] _resource_data_blob;
        /// <summary>
        /// Written as length-prefixed bytes, and null omits tag 7. The setter stores the array
        /// reference as given, so changing that array after assignment changes what is serialized.
        /// </summary>
        [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name = "resource_data_blob", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public byte[] resource_data_blob
        {
            get { return this._resource_data_blob; }
            set { this._resource_data_blob = value; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
#pragma warning restore 1591, 0612 
    #endregion

    #endregion
}
