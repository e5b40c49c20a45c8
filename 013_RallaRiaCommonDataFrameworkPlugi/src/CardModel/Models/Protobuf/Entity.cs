/*
 * Defines protobuf-net wire contracts for exchanging entities. An Entity wraps a typed header, a
 * NamedEntity, EntityMetadata, an opaque entityBlob with its own schema version fields, and an
 * optional EntityReference. EntitiesRequest asks for entities, optionally filtered by EntityType.
 * EntitiesTransfer carries a list of Entity values, and EntitiesTransferAck answers it with a
 * response code. EntityUpdateChildren sends an EntityChildrenAddendum for a parent and is answered
 * by EntityUpdateResponse; all five exchange messages put a required schema_major_version at field
 * 1 and an optional schema_minor_version at field 2, while ProtoKeyValuePairData groups numeric,
 * string and binary parameter lists, and every class implements IExtensible so undeclared fields
 * survive a read and rewrite.
 */
namespace RallaRia.CommonDataFramework.Plugins.Protobuf.GS4_4600Plugin.CardModel.Models.Protobuf
{
	using System;
	using System.Collections.Generic;
	using ProtoBuf;
	
	
	/// <summary>
	/// Holds two version numbers, a source type, three last_uploaded_ strings and two
	/// ProtoGPSPosition corners. Every member is optional: a null reference or a Nullable without a
	/// value is left off the wire entirely, so readers must test for null rather than assume zero
	/// or empty.
	/// </summary>
	[global::ProtoBuf.ProtoContractAttribute(Name="EntityMetadata")]
	public class EntityMetadata : global::ProtoBuf.IExtensible
	{
		/// <summary>
		/// A Nullable uint written as a plain varint (TwosComplement), so small versions cost one
		/// byte after the tag. For example, version_major = 3 is written as 0x08 0x03, while 300
		/// needs two value bytes, 0xAC 0x02.
		/// </summary>
		private global::System.Nullable<uint> _version_major;
		[global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = false, Name="version_major", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public global::System.Nullable<uint> version_major
		{
			get { return _version_major; }
			set { _version_major = value; }
		}
	
		/// <summary>
		/// Same encoding as version_major, at field 2 (tag byte 0x10); the two numbers are set and
		/// read independently, and nothing requires one when the other is present.
		/// </summary>
		private global::System.Nullable<uint> _version_minor;
		[global::ProtoBuf.ProtoMemberAttribute(2, IsRequired = false, Name="version_minor", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public global::System.Nullable<uint> version_minor
		{
			get { return _version_minor; }
			set { _version_minor = value; }
		}
	
		/// <summary>
		/// Unlike the other optional members here, this starts as ST_2630 instead of null. An
		/// object built through its constructor, including one read from a message with no field 3,
		/// therefore reports ST_2630. Because the Nullable holds a value, field 3 is written unless
		/// the caller assigns null explicitly.
		/// </summary>
		private global::System.Nullable<ESourceType> _source_type = ESourceType.ST_2630;
		[global::ProtoBuf.ProtoMemberAttribute(3, IsRequired = false, Name="source_type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public global::System.Nullable<ESourceType> source_type
		{
			get { return _source_type; }
			set { _source_type = value; }
		}
	
		/// <summary>
		/// The three string members at fields 4 to 6 are length-delimited UTF-8 text. Null omits
		/// the field, and no format or length check is made on the text.
		/// </summary>
		private string _last_uploaded_machine_name;
		[global::ProtoBuf.ProtoMemberAttribute(4, IsRequired = false, Name="last_uploaded_machine_name", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public string last_uploaded_machine_name
		{
			get { return _last_uploaded_machine_name; }
			set { _last_uploaded_machine_name = value; }
		}
	
		private string _last_uploaded_source_serial_number;
		[global::ProtoBuf.ProtoMemberAttribute(5, IsRequired = false, Name="last_uploaded_source_serial_number", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public string last_uploaded_source_serial_number
		{
			get { return _last_uploaded_source_serial_number; }
			set { _last_uploaded_source_serial_number = value; }
		}
	
		private string _last_uploaded_operator_name;
		[global::ProtoBuf.ProtoMemberAttribute(6, IsRequired = false, Name="last_uploaded_operator_name", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public string last_uploaded_operator_name
		{
			get { return _last_uploaded_operator_name; }
			set { _last_uploaded_operator_name = value; }
		}
	
		/// <summary>
		/// The two corners are separate nested messages at fields 7 and 8. Nothing here checks that
		/// both are set together or that mbr_lower_left actually lies below and left of
		/// mbr_upper_right.
		/// </summary>
		private ProtoGPSPosition _mbr_lower_left;
		[global::ProtoBuf.ProtoMemberAttribute(7, IsRequired = false, Name="mbr_lower_left", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public ProtoGPSPosition mbr_lower_left
		{
			get { return _mbr_lower_left; }
			set { _mbr_lower_left = value; }
		}
	
		private ProtoGPSPosition _mbr_upper_right;
		[global::ProtoBuf.ProtoMemberAttribute(8, IsRequired = false, Name="mbr_upper_right", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public ProtoGPSPosition mbr_upper_right
		{
			get { return _mbr_upper_right; }
			set { _mbr_upper_right = value; }
		}
	
	
		/// <summary>
		/// Storage for fields read from the wire that this class does not declare.
		/// Extensible.GetExtensionObject creates it on demand only when createIfMissing is true, so
		/// a message with no unknown fields never allocates it. Unknown fields kept here are
		/// written back out when the object is serialized again.
		/// </summary>
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
	/// <summary>
	/// Points at another entity by type and guid string without embedding it. Both fields are
	/// optional, so a reference may arrive with either part missing; resolving it is left to the
	/// caller.
	/// </summary>
	[global::ProtoBuf.ProtoContractAttribute(Name="EntityReference")]
	public class EntityReference : global::ProtoBuf.IExtensible
	{
		/// <summary>
		/// This member has no initializer, so an absent field 1 reads as null rather than
		/// ET_UNKNOWN. Callers that treat the two alike must map null themselves.
		/// </summary>
		private global::System.Nullable<Entity.EntityType> _referenced_type;
		[global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = false, Name="referenced_type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public global::System.Nullable<Entity.EntityType> referenced_type
		{
			get { return _referenced_type; }
			set { _referenced_type = value; }
		}
	
		/// <summary>
		/// Kept as a string, not System.Guid, so the text is passed through as received with no
		/// parsing or format check.
		/// </summary>
		private string _referenced_guid;
		[global::ProtoBuf.ProtoMemberAttribute(2, IsRequired = false, Name="referenced_guid", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public string referenced_guid
		{
			get { return _referenced_guid; }
			set { _referenced_guid = value; }
		}
	
	
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
	/// <summary>
	/// One entity record. entity_type names its kind, entity and meta_data carry nested messages,
	/// and entityBlob carries raw bytes alongside the blob_schema_version and compression_type
	/// fields. This class never inspects or transforms those bytes, so any decoding is done by its
	/// callers.
	/// </summary>
	[global::ProtoBuf.ProtoContractAttribute(Name="Entity")]
	public class Entity : global::ProtoBuf.IExtensible
	{
		/// <summary>
		/// Wire values are the explicit numbers, not declaration order, so the list has gaps: 6,
		/// 10, 13, 14, 16 to 18, 20, 22 to 26 and 28 have no member here. Renumbering a member
		/// changes what existing messages decode to.
		/// </summary>
		[global::ProtoBuf.ProtoContractAttribute(Name="EntityType")]
		public enum EntityType
		{
			/// <summary>
			/// Zero is the value of an unset enum variable and the initial value of
			/// Entity.entity_type.
			/// </summary>
			[global::ProtoBuf.ProtoEnumAttribute(Name="ET_UNKNOWN", Value=0)]
			ET_UNKNOWN = 0,
			[global::ProtoBuf.ProtoEnumAttribute(Name="ET_ABLINE", Value=1)]
			ET_ABLINE = 1,
			[global::ProtoBuf.ProtoEnumAttribute(Name="ET_ABCURVE", Value=2)]
			ET_ABCURVE = 2,
			[global::ProtoBuf.ProtoEnumAttribute(Name="ET_CIRCLE", Value=3)]
			ET_CIRCLE = 3,
			[global::ProtoBuf.ProtoEnumAttribute(Name="ET_ADAPTIVE_CURVE", Value=4)]
			ET_ADAPTIVE_CURVE = 4,
			[global::ProtoBuf.ProtoEnumAttribute(Name="ET_BOUNDARY_TRACK", Value=5)]
			ET_BOUNDARY_TRACK = 5,
			[global::ProtoBuf.ProtoEnumAttribute(Name="ET_CLIENT", Value=7)]
			ET_CLIENT = 7,
			[global::ProtoBuf.ProtoEnumAttribute(Name="ET_FARM", Value=8)]
			ET_FARM = 8,
			[global::ProtoBuf.ProtoEnumAttribute(Name="ET_FIELD", Value=9)]
			ET_FIELD = 9,
			[global::ProtoBuf.ProtoEnumAttribute(Name="ET_WORK_ORDER", Value=11)]
			ET_WORK_ORDER = 11,
			[global::ProtoBuf.ProtoEnumAttribute(Name="ET_TASK", Value=12)]
			ET_TASK = 12,
			[global::ProtoBuf.ProtoEnumAttribute(Name="ET_CROP_VARIETY", Value=15)]
			ET_CROP_VARIETY = 15,
			[global::ProtoBuf.ProtoEnumAttribute(Name="ET_PRESCRIPTION", Value=19)]
			ET_PRESCRIPTION = 19,
			[global::ProtoBuf.ProtoEnumAttribute(Name="ET_OPERATOR", Value=21)]
			ET_OPERATOR = 21,
			[global::ProtoBuf.ProtoEnumAttribute(Name="ET_ITEC_SEQUENCE", Value=27)]
			ET_ITEC_SEQUENCE = 27,
			[global::ProtoBuf.ProtoEnumAttribute(Name="ET_TRACK_SET", Value=29)]
			ET_TRACK_SET = 29,
			[global::ProtoBuf.ProtoEnumAttribute(Name="ET_BOUNDARY", Value=30)]
			ET_BOUNDARY = 30,
			[global::ProtoBuf.ProtoEnumAttribute(Name="ET_FERTILIZER_TYPE", Value=31)]
			ET_FERTILIZER_TYPE = 31,
			[global::ProtoBuf.ProtoEnumAttribute(Name="ET_CHEMICAL_TYPE", Value=32)]
			ET_CHEMICAL_TYPE = 32,
			[global::ProtoBuf.ProtoEnumAttribute(Name="ET_CHEMICAL", Value=33)]
			ET_CHEMICAL = 33,
			[global::ProtoBuf.ProtoEnumAttribute(Name="ET_FERTILIZER", Value=34)]
			ET_FERTILIZER = 34,
			[global::ProtoBuf.ProtoEnumAttribute(Name="ET_PRODUCT_MIX", Value=35)]
			ET_PRODUCT_MIX = 35,
			[global::ProtoBuf.ProtoEnumAttribute(Name="ET_MACHINE", Value=36)]
			ET_MACHINE = 36,
			[global::ProtoBuf.ProtoEnumAttribute(Name="ET_MACHINE_TYPE", Value=37)]
			ET_MACHINE_TYPE = 37,
			[global::ProtoBuf.ProtoEnumAttribute(Name="ET_MACHINE_MODEL", Value=38)]
			ET_MACHINE_MODEL = 38,
			[global::ProtoBuf.ProtoEnumAttribute(Name="ET_IMPLEMENT_TYPE", Value=39)]
			ET_IMPLEMENT_TYPE = 39,
			[global::ProtoBuf.ProtoEnumAttribute(Name="ET_PRISAVIO_JOB", Value=40)]
			ET_PRISAVIO_JOB = 40,
			[global::ProtoBuf.ProtoEnumAttribute(Name="ET_PRESCRIPTION_FILE", Value=41)]
			ET_PRESCRIPTION_FILE = 41,
			[global::ProtoBuf.ProtoEnumAttribute(Name="ET_FLAGS", Value=42)]
			ET_FLAGS = 42,

		}

		/// <summary>
		/// Starts as ET_UNKNOWN, so an Entity read from a message without field 1 reports
		/// ET_UNKNOWN rather than null. Since the Nullable holds a value, field 1 is still written
		/// for ET_UNKNOWN, as 0x08 0x00.
		/// </summary>
		private global::System.Nullable<EntityType> _entity_type = EntityType.ET_UNKNOWN;
		[global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = false, Name="entity_type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public global::System.Nullable<EntityType> entity_type
		{
			get { return _entity_type; }
			set { _entity_type = value; }
		}
	
		/// <summary>
		/// Nested as a length-delimited submessage at field 2; null omits it.
		/// </summary>
		private NamedEntity _entity;
		[global::ProtoBuf.ProtoMemberAttribute(2, IsRequired = false, Name="entity", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public NamedEntity entity
		{
			get { return _entity; }
			set { _entity = value; }
		}
	
		/// <summary>
		/// Optional nested EntityMetadata at field 3; when null, none of its version, upload or
		/// corner fields are sent.
		/// </summary>
		private EntityMetadata _meta_data;
		[global::ProtoBuf.ProtoMemberAttribute(3, IsRequired = false, Name="meta_data", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public EntityMetadata meta_data
		{
			get { return _meta_data; }
			set { _meta_data = value; }
		}
	
		/// <summary>
		/// These blob versions are separate from EntityMetadata.version_major/minor and from the
		/// enclosing message's schema_major_version; each pair is set and read on its own.
		/// </summary>
		private global::System.Nullable<uint> _blob_schema_version_major;
		[global::ProtoBuf.ProtoMemberAttribute(4, IsRequired = false, Name="blob_schema_version_major", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public global::System.Nullable<uint> blob_schema_version_major
		{
			get { return _blob_schema_version_major; }
			set { _blob_schema_version_major = value; }
		}
	
		private global::System.Nullable<uint> _blob_schema_version_minor;
		[global::ProtoBuf.ProtoMemberAttribute(5, IsRequired = false, Name="blob_schema_version_minor", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public global::System.Nullable<uint> blob_schema_version_minor
		{
			get { return _blob_schema_version_minor; }
			set { _blob_schema_version_minor = value; }
		}
	
		/// <summary>
		/// Written as one length-delimited field 6: tag byte 0x32, then the length, then the bytes
		/// as-is; null omits it. The setter stores the array reference, so changing the array after
		/// assignment changes what is later serialized.
		/// </summary>
		private byte[] _entityBlob;
		[global::ProtoBuf.ProtoMemberAttribute(6, IsRequired = false, Name="entityBlob", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public byte[] entityBlob
		{
			get { return _entityBlob; }
			set { _entityBlob = value; }
		}
	
		/// <summary>
		/// A Nullable bool encoded as varint 0 or 1; null means neither value was stated.
		/// </summary>
		private global::System.Nullable<bool> _blob_needed;
		[global::ProtoBuf.ProtoMemberAttribute(7, IsRequired = false, Name="blob_needed", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public global::System.Nullable<bool> blob_needed
		{
			get { return _blob_needed; }
			set { _blob_needed = value; }
		}

        /// <summary>
        /// Starts as CT_UNKNOWN, so an unset compression_type reads back as CT_UNKNOWN and is
        /// written unless set to null. No code here applies it to entityBlob.
        /// </summary>
        private global::System.Nullable<frame.ProtoMessageFrame.ECompressionType> _compression_type = frame.ProtoMessageFrame.ECompressionType.CT_UNKNOWN;
        [global::ProtoBuf.ProtoMemberAttribute(8, IsRequired = false, Name = "compression_type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public global::System.Nullable<frame.ProtoMessageFrame.ECompressionType> compression_type
        {
            get { return _compression_type; }
            set { _compression_type = value; }
        }
	
		/// <summary>
		/// Optional EntityReference at field 9. Nothing enforces any relation between it and entity
		/// or entity_type.
		/// </summary>
		private EntityReference _entity_ref;
		[global::ProtoBuf.ProtoMemberAttribute(9, IsRequired = false, Name="entity_ref", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public EntityReference entity_ref
		{
			get { return _entity_ref; }
			set { _entity_ref = value; }
		}

        /// <summary>
        /// Keeps undeclared fields of an Entity, so extra fields from a sender are passed on when
        /// an Entity inside an EntitiesTransfer is serialized again.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
	
	/// <summary>
	/// Asks for entities. schema_major_version is its only required field, and an empty
	/// entity_types_filter sends no filter entries at all.
	/// </summary>
	[global::ProtoBuf.ProtoContractAttribute(Name="EntitiesRequest")]
	public class EntitiesRequest : global::ProtoBuf.IExtensible
	{
		/// <summary>
		/// IsRequired on a non-nullable uint makes protobuf-net write field 1 on every
		/// serialization, even when the value is 0 (bytes 0x08 0x00), whereas optional members are
		/// left out when null.
		/// </summary>
		private uint _schema_major_version;
		[global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = true, Name="schema_major_version", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public uint schema_major_version
		{
			get { return _schema_major_version; }
			set { _schema_major_version = value; }
		}
	
		/// <summary>
		/// Optional minor version; null omits field 2, so readers can tell a value that was not
		/// sent from an explicit 0.
		/// </summary>
		private global::System.Nullable<uint> _schema_minor_version;
		[global::ProtoBuf.ProtoMemberAttribute(2, IsRequired = false, Name="schema_minor_version", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public global::System.Nullable<uint> schema_minor_version
		{
			get { return _schema_minor_version; }
			set { _schema_minor_version = value; }
		}
	
		/// <summary>
		/// Free-form text with no format check; null omits field 3.
		/// </summary>
		private string _request_id;
		[global::ProtoBuf.ProtoMemberAttribute(3, IsRequired = false, Name="request_id", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public string request_id
		{
			get { return _request_id; }
			set { _request_id = value; }
		}

        /// <summary>
        /// Readonly and exposed through a getter only, so callers add to or clear the existing list
        /// rather than assigning a new one. Deserialization appends to it, so reading into an
        /// instance that already has entries keeps the old ones.
        /// </summary>
        private readonly global::System.Collections.Generic.List<Entity.EntityType> _entity_types_filter = new global::System.Collections.Generic.List<Entity.EntityType>();

        /// <summary>
        /// Not packed: each filter value is its own field-4 varint entry. For example, [ET_FIELD,
        /// ET_FARM] becomes 0x20 0x09 0x20 0x08, and duplicates are sent exactly as given.
        /// </summary>
        [global::ProtoBuf.ProtoMemberAttribute(4, Name = "entity_types_filter", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public global::System.Collections.Generic.List<Entity.EntityType> entity_types_filter
        {
            get { return _entity_types_filter; }
        }

        private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
	/// <summary>
	/// Carries entities. request_id and transfer_id are plain strings with no format check, and
	/// entity_data holds the Entity records in list order.
	/// </summary>
	[global::ProtoBuf.ProtoContractAttribute(Name="EntitiesTransfer")]
	public class EntitiesTransfer : global::ProtoBuf.IExtensible
	{
		/// <summary>
		/// Written on every serialization, including 0, as in EntitiesRequest.
		/// </summary>
		private uint _schema_major_version;
		[global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = true, Name="schema_major_version", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public uint schema_major_version
		{
			get { return _schema_major_version; }
			set { _schema_major_version = value; }
		}
	
		private global::System.Nullable<uint> _schema_minor_version;
		[global::ProtoBuf.ProtoMemberAttribute(2, IsRequired = false, Name="schema_minor_version", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public global::System.Nullable<uint> schema_minor_version
		{
			get { return _schema_minor_version; }
			set { _schema_minor_version = value; }
		}
	
		private string _request_id;
		[global::ProtoBuf.ProtoMemberAttribute(3, IsRequired = false, Name="request_id", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public string request_id
		{
			get { return _request_id; }
			set { _request_id = value; }
		}
	
		/// <summary>
		/// transfer_id sits at field 3 in EntitiesTransferAck, EntityUpdateChildren and
		/// EntityUpdateResponse, but at field 4 here because field 3 holds request_id.
		/// </summary>
		private string _transfer_id;
		[global::ProtoBuf.ProtoMemberAttribute(4, IsRequired = false, Name="transfer_id", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public string transfer_id
		{
			get { return _transfer_id; }
			set { _transfer_id = value; }
		}
      
		/// <summary>
		/// Each Entity is written as its own length-delimited entry with tag byte 0x2A, which is (5
		/// &lt;&lt; 3) | 2 = 42. An empty list writes nothing, and reading into a used instance
		/// appends, as with entity_types_filter.
		/// </summary>
		private readonly global::System.Collections.Generic.List<Entity> _entity_data = new global::System.Collections.Generic.List<Entity>();
		[global::ProtoBuf.ProtoMemberAttribute(5, Name="entity_data", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<Entity> entity_data
		{
			get { return _entity_data; }
		}

	
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
	/// <summary>
	/// Reply carrying transfer_id at field 3, with response_code and response_debug at fields 4 and
	/// 5.
	/// </summary>
	[global::ProtoBuf.ProtoContractAttribute(Name="EntitiesTransferAck")]
	public class EntitiesTransferAck : global::ProtoBuf.IExtensible
	{
		/// <summary>
		/// Required, so written even when 0, matching the other exchange messages.
		/// </summary>
		private uint _schema_major_version;
		[global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = true, Name="schema_major_version", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public uint schema_major_version
		{
			get { return _schema_major_version; }
			set { _schema_major_version = value; }
		}
	
		private global::System.Nullable<uint> _schema_minor_version;
		[global::ProtoBuf.ProtoMemberAttribute(2, IsRequired = false, Name="schema_minor_version", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public global::System.Nullable<uint> schema_minor_version
		{
			get { return _schema_minor_version; }
			set { _schema_minor_version = value; }
		}
	
		private string _transfer_id;
		[global::ProtoBuf.ProtoMemberAttribute(3, IsRequired = false, Name="transfer_id", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public string transfer_id
		{
			get { return _transfer_id; }
			set { _transfer_id = value; }
		}
	
		/// <summary>
		/// ZigZag maps signed values to unsigned before the varint, so small negative codes stay
		/// short: -1 becomes 1, 1 becomes 2 and -2 becomes 3, each taking one byte. With plain
		/// two's complement, -1 would take ten bytes. Changing DataFormat would make existing
		/// messages decode to different numbers.
		/// </summary>
		private global::System.Nullable<int> _response_code;
		[global::ProtoBuf.ProtoMemberAttribute(4, IsRequired = false, Name="response_code", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
		public global::System.Nullable<int> response_code
		{
			get { return _response_code; }
			set { _response_code = value; }
		}
	
		/// <summary>
		/// Free text sent beside the code; this class imposes no length limit.
		/// </summary>
		private string _response_debug;
		[global::ProtoBuf.ProtoMemberAttribute(5, IsRequired = false, Name="response_debug", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public string response_debug
		{
			get { return _response_debug; }
			set { _response_debug = value; }
		}

	
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
	/// <summary>
	/// Field numbers start at 6, not 1: entity is field 6 and work_resource is field 7. These
	/// numbers define the wire layout, so they must match every peer that reads this message.
	/// </summary>
	[global::ProtoBuf.ProtoContractAttribute(Name="EntityChildrenAddendum")]
	public class EntityChildrenAddendum : global::ProtoBuf.IExtensible
	{
		/// <summary>
		/// A getter-only list that is appended to on read. Each Entity is a separate
		/// length-delimited entry with tag byte 0x32.
		/// </summary>
		private readonly global::System.Collections.Generic.List<Entity> _entity = new global::System.Collections.Generic.List<Entity>();
		[global::ProtoBuf.ProtoMemberAttribute(6, Name="entity", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<Entity> entity
		{
			get { return _entity; }
		}
      
		/// <summary>
		/// ProtoWorkResource entries go out at field 7 (tag byte 0x3A) in list order. Nothing ties
		/// their count or order to the entity list.
		/// </summary>
		private readonly global::System.Collections.Generic.List<ProtoWorkResource> _work_resource = new global::System.Collections.Generic.List<ProtoWorkResource>();
		[global::ProtoBuf.ProtoMemberAttribute(7, Name="work_resource", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<ProtoWorkResource> work_resource
		{
			get { return _work_resource; }
		}

	
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
	/// <summary>
	/// Sends a children addendum for one parent entity, named by parent_entity_guid and
	/// parent_entity_type, under a transfer_id.
	/// </summary>
	[global::ProtoBuf.ProtoContractAttribute(Name="EntityUpdateChildren")]
	public class EntityUpdateChildren : global::ProtoBuf.IExtensible
	{
		private uint _schema_major_version;
		[global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = true, Name="schema_major_version", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public uint schema_major_version
		{
			get { return _schema_major_version; }
			set { _schema_major_version = value; }
		}
	
		private global::System.Nullable<uint> _schema_minor_version;
		[global::ProtoBuf.ProtoMemberAttribute(2, IsRequired = false, Name="schema_minor_version", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public global::System.Nullable<uint> schema_minor_version
		{
			get { return _schema_minor_version; }
			set { _schema_minor_version = value; }
		}
	
		private string _transfer_id;
		[global::ProtoBuf.ProtoMemberAttribute(3, IsRequired = false, Name="transfer_id", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public string transfer_id
		{
			get { return _transfer_id; }
			set { _transfer_id = value; }
		}
	
		/// <summary>
		/// The guid is an unchecked string, as in EntityReference.referenced_guid.
		/// </summary>
		private string _parent_entity_guid;
		[global::ProtoBuf.ProtoMemberAttribute(4, IsRequired = false, Name="parent_entity_guid", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public string parent_entity_guid
		{
			get { return _parent_entity_guid; }
			set { _parent_entity_guid = value; }
		}
	
		/// <summary>
		/// This member has no initializer, so an absent field 5 reads as null, not ET_UNKNOWN.
		/// </summary>
		private global::System.Nullable<Entity.EntityType> _parent_entity_type;
		[global::ProtoBuf.ProtoMemberAttribute(5, IsRequired = false, Name="parent_entity_type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public global::System.Nullable<Entity.EntityType> parent_entity_type
		{
			get { return _parent_entity_type; }
			set { _parent_entity_type = value; }
		}
	
		/// <summary>
		/// Nested message at field 6; null omits it, so an update can name a parent while carrying
		/// no children.
		/// </summary>
		private EntityChildrenAddendum _addendum;
		[global::ProtoBuf.ProtoMemberAttribute(6, IsRequired = false, Name="addendum", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public EntityChildrenAddendum addendum
		{
			get { return _addendum; }
			set { _addendum = value; }
		}

	
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
	/// <summary>
	/// Fields 1 to 5 use the same numbers, types and encodings as EntitiesTransferAck, so the bytes
	/// of one parse as the other. They are still separate types.
	/// </summary>
	[global::ProtoBuf.ProtoContractAttribute(Name="EntityUpdateResponse")]
	public class EntityUpdateResponse : global::ProtoBuf.IExtensible
	{
		private uint _schema_major_version;
		[global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = true, Name="schema_major_version", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public uint schema_major_version
		{
			get { return _schema_major_version; }
			set { _schema_major_version = value; }
		}
	
		private global::System.Nullable<uint> _schema_minor_version;
		[global::ProtoBuf.ProtoMemberAttribute(2, IsRequired = false, Name="schema_minor_version", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public global::System.Nullable<uint> schema_minor_version
		{
			get { return _schema_minor_version; }
			set { _schema_minor_version = value; }
		}
	
		private string _transfer_id;
		[global::ProtoBuf.ProtoMemberAttribute(3, IsRequired = false, Name="transfer_id", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public string transfer_id
		{
			get { return _transfer_id; }
			set { _transfer_id = value; }
		}
	
		/// <summary>
		/// ZigZag-encoded like the ack's response_code; for example, a value of 0 is written as
		/// 0x20 0x00 when set.
		/// </summary>
		private global::System.Nullable<int> _response_code;
		[global::ProtoBuf.ProtoMemberAttribute(4, IsRequired = false, Name="response_code", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
		public global::System.Nullable<int> response_code
		{
			get { return _response_code; }
			set { _response_code = value; }
		}
	
		private string _response_debug;
		[global::ProtoBuf.ProtoMemberAttribute(5, IsRequired = false, Name="response_debug", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public string response_debug
		{
			get { return _response_debug; }
			set { _response_debug = value; }
		}

	
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
	/// <summary>
	/// A numeric parameter with a rep_id, a uom string and a double value, each optional.
	/// </summary>
	[global::ProtoBuf.ProtoContractAttribute(Name="ProtoNumericParam")]
	public class ProtoNumericParam : global::ProtoBuf.IExtensible
	{
		/// <summary>
		/// Nullable varint; null omits field 1, so an unset rep_id differs from 0.
		/// </summary>
		private global::System.Nullable<uint> _rep_id;
		[global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = false, Name="rep_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public global::System.Nullable<uint> rep_id
		{
			get { return _rep_id; }
			set { _rep_id = value; }
		}
	
		/// <summary>
		/// Carried as text only; no unit conversion or validation happens here.
		/// </summary>
		private string _uom;
		[global::ProtoBuf.ProtoMemberAttribute(2, IsRequired = false, Name="uom", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public string uom
		{
			get { return _uom; }
			set { _uom = value; }
		}
	
		/// <summary>
		/// Nullable double; null leaves field 3 out, which readers can tell apart from an explicit
		/// 0.0.
		/// </summary>
		private global::System.Nullable<double> _value;
		[global::ProtoBuf.ProtoMemberAttribute(3, IsRequired = false, Name="value", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public global::System.Nullable<double> value
		{
			get { return _value; }
			set { _value = value; }
		}

	
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
	/// <summary>
	/// A key and text pair; nothing here prevents the same key from appearing twice in a list of
	/// these.
	/// </summary>
	[global::ProtoBuf.ProtoContractAttribute(Name="ProtoStringParam")]
	public class ProtoStringParam : global::ProtoBuf.IExtensible
	{
		private string _key;
		[global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = false, Name="key", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public string key
		{
			get { return _key; }
			set { _key = value; }
		}

		private string _text;
		[global::ProtoBuf.ProtoMemberAttribute(2, IsRequired = false, Name="text", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public string text
		{
			get { return _text; }
			set { _text = value; }
		}

	
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
	/// <summary>
	/// A key plus raw bytes. The blob array is stored by reference, like Entity.entityBlob, and
	/// null omits field 2.
	/// </summary>
	[global::ProtoBuf.ProtoContractAttribute(Name="ProtoBinaryParam")]
	public class ProtoBinaryParam : global::ProtoBuf.IExtensible
	{
		private string _key;
		[global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = false, Name="key", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public string key
		{
			get { return _key; }
			set { _key = value; }
		}
	
		private byte[] _blob;
		[global::ProtoBuf.ProtoMemberAttribute(2, IsRequired = false, Name="blob", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public byte[] blob
		{
			get { return _blob; }
			set { _blob = value; }
		}

	
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
	/// <summary>
	/// Groups three independent lists at fields 1 to 3. Entries keep their list order on the wire,
	/// and nothing enforces unique keys or any link between the lists.
	/// </summary>
	[global::ProtoBuf.ProtoContractAttribute(Name="ProtoKeyValuePairData")]
	public class ProtoKeyValuePairData : global::ProtoBuf.IExtensible
	{
		/// <summary>
		/// Getter-only list; entries read from the wire are appended to whatever it already holds.
		/// </summary>
		private readonly global::System.Collections.Generic.List<ProtoNumericParam> _numeric_params = new global::System.Collections.Generic.List<ProtoNumericParam>();
		[global::ProtoBuf.ProtoMemberAttribute(1, Name="numeric_params", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<ProtoNumericParam> numeric_params
		{
			get { return _numeric_params; }
		}
      
		private readonly global::System.Collections.Generic.List<ProtoStringParam> _string_params = new global::System.Collections.Generic.List<ProtoStringParam>();
		[global::ProtoBuf.ProtoMemberAttribute(2, Name="string_params", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<ProtoStringParam> string_params
		{
			get { return _string_params; }
		}
      
		/// <summary>
		/// Same append-on-read rule; each ProtoBinaryParam is its own length-delimited entry at
		/// field 3.
		/// </summary>
		private readonly global::System.Collections.Generic.List<ProtoBinaryParam> _blob_params = new global::System.Collections.Generic.List<ProtoBinaryParam>();
		[global::ProtoBuf.ProtoMemberAttribute(3, Name="blob_params", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<ProtoBinaryParam> blob_params
		{
			get { return _blob_params; }
		}

	
		/// <summary>
		/// Unknown-field storage as in the other classes. A field number this class lacks, such as
		/// 4, is kept on read and written out again.
		/// </summary>
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
