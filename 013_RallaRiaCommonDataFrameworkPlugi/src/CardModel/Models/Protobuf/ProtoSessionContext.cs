/*
 * Models a session header as one protobuf message: version numbers, a session guid, timing and
 * chunk counts, and nested descriptions of equipment, client, farm, field, operator, planting,
 * operations, reference data, statistics and aggregates. protobuf-net fills and writes every
 * property by its ProtoMember tag. Only tags 1 and 2 are marked required; every other
 * single-valued field is optional and stays null when absent. The one piece of logic,
 * GetWorkingFunctions, reaches through equipment_model into its frames, so it needs a context
 * whose equipment data is present. statistical_context is the only repeated field, and it lives in
 * a list created together with the object.
 */
using System.Collections.Generic;
using System.Linq;
using ProtoBuf;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.GS4_4600Plugin.CardModel.Models.Protobuf
{
	[global::ProtoBuf.ProtoContract(Name = "ProtoSessionContext")]
	public class ProtoSessionContext : global::ProtoBuf.IExtensible
	{

		private uint _proto_major_version;

		/// <summary>
		/// IsRequired makes protobuf-net write this tag even when the value is 0, so serialized
		/// output always carries a major version.
		/// </summary>
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = "proto_major_version", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public uint proto_major_version
		{
			get { return _proto_major_version; }
			set { _proto_major_version = value; }
		}

		private string _session_guid;

		/// <summary>
		/// Also marked required. The same field name and tag 2 appear in ProtoTimeSpaceChunk,
		/// ProtoSessionVerify, ProtoSessionVerifyResponse and the chunk-set types.
		/// </summary>
		[global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = "session_guid", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public string session_guid
		{
			get { return _session_guid; }
			set { _session_guid = value; }
		}

		private long? _start_time;

		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = "start_time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public long? start_time
		{
			get { return _start_time; }
			set { _start_time = value; }
		}

		private ESourceType? _source_type;
		/// <summary>
		/// Written as a varint of the enum's numeric value. A null value omits tag 4.
		/// </summary>
		[global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = "source_type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public ESourceType? source_type
		{
			get { return _source_type; }
			set { _source_type = value; }
		}

		private string _source_serial_number;

		[global::ProtoBuf.ProtoMember(5, IsRequired = false, Name = "source_serial_number", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public string source_serial_number
		{
			get { return _source_serial_number; }
			set { _source_serial_number = value; }
		}

		private string _source_node_guid;

		[global::ProtoBuf.ProtoMember(6, IsRequired = false, Name = "source_node_guid", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public string source_node_guid
		{
			get { return _source_node_guid; }
			set { _source_node_guid = value; }
		}

		private uint? _end_time_delta;

		/// <summary>
		/// Unsigned, so this delta cannot hold a negative value. The varint keeps small deltas
		/// short: 100 fits in one byte and 1000 in two.
		/// </summary>
		[global::ProtoBuf.ProtoMember(7, IsRequired = false, Name = "end_time_delta", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public uint? end_time_delta
		{
			get { return _end_time_delta; }
			set { _end_time_delta = value; }
		}

		private uint? _chunk_count;

		/// <summary>
		/// Like the other optional counts, a null value omits the tag, while a present 0 is still
		/// written.
		/// </summary>
		[global::ProtoBuf.ProtoMember(8, IsRequired = false, Name = "chunk_count", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public uint? chunk_count
		{
			get { return _chunk_count; }
			set { _chunk_count = value; }
		}

		private uint? _data_epoch_count;

		[global::ProtoBuf.ProtoMember(9, IsRequired = false, Name = "data_epoch_count", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public uint? data_epoch_count
		{
			get { return _data_epoch_count; }
			set { _data_epoch_count = value; }
		}

		private ProtoEquipmentModel _equipment_model;

		/// <summary>
		/// Nested message read length-prefixed. GetWorkingFunctions depends on this being non-null.
		/// </summary>
		[global::ProtoBuf.ProtoMember(10, IsRequired = false, Name = "equipment_model", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public ProtoEquipmentModel equipment_model
		{
			get { return _equipment_model; }
			set { _equipment_model = value; }
		}

		/// <summary>
		/// Flattens the working functions of every frame into one sequence, frame by frame in the
		/// order frames enumerates. equipment_model.frames is evaluated as soon as the method is
		/// called, so a null equipment_model throws NullReferenceException and a null frames makes
		/// SelectMany throw ArgumentNullException. Each frame's working_functions is only read
		/// while the result is enumerated, so later changes to those lists show up in it.
		/// </summary>
		public IEnumerable<ProtoWorkingFunction> GetWorkingFunctions() =>
			equipment_model.frames.SelectMany(f => f.working_functions);

		private Client _client;

		[global::ProtoBuf.ProtoMember(11, IsRequired = false, Name = "client", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public Client client
		{
			get { return _client; }
			set { _client = value; }
		}

		private Farm _farm;

		[global::ProtoBuf.ProtoMember(12, IsRequired = false, Name = "farm", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public Farm farm
		{
			get { return _farm; }
			set { _farm = value; }
		}

		private Field _field;

		[global::ProtoBuf.ProtoMember(13, IsRequired = false, Name = "field", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public Field field
		{
			get { return _field; }
			set { _field = value; }
		}

		private NamedEntity _equipment_operator;

		[global::ProtoBuf.ProtoMember(14, IsRequired = false, Name = "equipment_operator", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public NamedEntity equipment_operator
		{
			get { return _equipment_operator; }
			set { _equipment_operator = value; }
		}

        private ProtoSimplePlantingContext _simple_planting_context;

        [global::ProtoBuf.ProtoMember(15, IsRequired = false, Name = "simple_planting_context", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public ProtoSimplePlantingContext simple_planting_context
        {
            get { return _simple_planting_context; }
            set { _simple_planting_context = value; }
        }

        private bool? _acked_to_myjd;

        /// <summary>
        /// A nullable bool keeps three states on the wire: absent, false (varint 0) or true (varint
        /// 1).
        /// </summary>
        [ProtoMember(16, IsRequired = false, Name = "acked_to_myjd", DataFormat = DataFormat.Default)]
        public bool? acked_to_myjd
        {
            get { return _acked_to_myjd; }
            set { _acked_to_myjd = value; }
        }
       

		private uint? _crop_year;

		/// <summary>
		/// Optional uint varint, stored as given with no range check.
		/// </summary>
		[ProtoMember(17, IsRequired = false, Name = "crop_year", DataFormat = DataFormat.TwosComplement)]
		public uint? crop_year
		{
			get { return _crop_year; }
			set { _crop_year = value; }
		}

        private OperationsContext _operations_context;

        /// <summary>
        /// Tags jump from 17 to 20. Input carrying tag 18 or 19 maps to no property and ends up in
        /// the extension object.
        /// </summary>
        [ProtoMember(20, IsRequired = false, Name = "operations_context", DataFormat = DataFormat.Default)]
        public OperationsContext operations_context
        {
            get { return _operations_context; }
            set { _operations_context = value; }
        }

        private ReferenceDataContext _reference_data_context;

        [ProtoMember(21, IsRequired = false, Name = "reference_data_context", DataFormat = DataFormat.Default)]
        public ReferenceDataContext reference_data_context
        {
            get { return _reference_data_context; }
            set { _reference_data_context = value; }
        }
        
        /// <summary>
        /// Readonly and created with the object, so this list is never null. Since there is no
        /// setter, protobuf-net adds each decoded element to this same instance.
        /// </summary>
        private readonly List<StatisticalContext> _statistical_context = new List<StatisticalContext>();

        /// <summary>
        /// Repeated field: each element is written as its own tag-22 entry, and an empty list
        /// writes nothing. Deserializing into an instance that already holds items appends to them
        /// rather than replacing them.
        /// </summary>
        [ProtoMember(22, Name = "statistical_context", DataFormat = DataFormat.Default)]
        public List<StatisticalContext> statistical_context
        {
            get { return _statistical_context; }
        }

        /// <summary>
        /// A null value means tag 23 is not written, unlike proto_major_version, which is always
        /// written.
        /// </summary>
        private uint? _proto_minor_version = null;

        [ProtoMember(23, IsRequired = false, Name = "proto_minor_version", DataFormat = DataFormat.TwosComplement)]
        public uint? proto_minor_version
        {
            get { return _proto_minor_version; }
            set { _proto_minor_version = value; }
        }

        private string _source_software_major_version;

        [ProtoMember(24, IsRequired = false, Name = "source_software_major_version", DataFormat = DataFormat.Default)]
        public string source_software_major_version
        {
            get { return _source_software_major_version; }
            set { _source_software_major_version = value; }
        }

        private MyJDContext _my_jd_context;
        
        [ProtoMember(25, IsRequired = false, Name = "my_jd_context", DataFormat = DataFormat.Default)]
        public MyJDContext my_jd_context
        {
            get { return _my_jd_context; }
            set { _my_jd_context = value; }
        }

        private Task_Legacy _task_legacy;

        /// <summary>
        /// Optional nested message under tag 26; null omits it.
        /// </summary>
        [ProtoMember(26, IsRequired = false, Name = "task_legacy", DataFormat = DataFormat.Default)]
        public Task_Legacy task_legacy
        {
            get { return _task_legacy; }
            set { _task_legacy = value; }
        }

        private ProtoAggregates _aggregates;

        /// <summary>
        /// Optional nested message under tag 27; null omits it.
        /// </summary>
        [ProtoMember(27, IsRequired = false, Name = "aggregates", DataFormat = DataFormat.Default)]
        public ProtoAggregates aggregates
        {
            get { return _aggregates; }
            set { _aggregates = value; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        /// <summary>
        /// Unknown fields, including any under tags 18 and 19, are kept here across a read-write
        /// round trip.
        /// </summary>
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);

    }
}
