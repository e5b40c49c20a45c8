/*
 * Declares protobuf-net message classes for working data and maps each property to a wire tag and
 * encoding through attributes. A ProtoDataEpochTransmitted wraps one ProtoDataEpoch together with
 * a version, a session string and a chunk sequence number. The epoch holds lists of
 * ProtoWorkingFunctionDataGroup, ProtoGPSSample, OutOfBandData and ProtoGenericEvent entries, and
 * each group holds rank-location, data, UX and working-state samples. ProtoDataEpochAck carries
 * packed lists of epoch sequence numbers and status codes, while ProtoAggregates and
 * MachinePerformanceControl bundle aggregate and out-of-band records. The classes hold no logic:
 * optional scalars are nullable so an absent field reads back as null, repeated fields are
 * getter-only lists that the deserializer fills, and each class keeps unknown fields in its own
 * extension object.
 */
using System.Collections.Generic;
using ProtoBuf;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.GS4_4600Plugin.CardModel.Models.Protobuf
{
    /// <summary>
    /// Groups aggregate records under one operation and working function. Tags 1 to 3 are optional
    /// scalars and tags 4 and 5 are repeated, so an empty list writes nothing and reads back as an
    /// empty list rather than null.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name = @"ProductAllocationAggregates")]
    public class ProductAllocationAggregates : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// protobuf-net builds instances through this parameterless constructor during
        /// deserialization; the list fields are initialised inline, so they already exist before
        /// any element is appended.
        /// </summary>
        public ProductAllocationAggregates() {}

        /// <summary>
        /// The declaration order of these fields has no effect on the wire; only the tag numbers in
        /// the ProtoMember attributes below decide how each value is encoded and matched on read.
        /// </summary>
        private readonly global::System.Collections.Generic.List<uint> _aggregate_data_id = new global::System.Collections.Generic.List<uint>();
        private readonly global::System.Collections.Generic.List<ProductAggregate> _product_aggregates = new global::System.Collections.Generic.List<ProductAggregate>();
        /// <summary>
        /// No initialiser, so a new instance has a null operation_uuid; protobuf-net writes nothing
        /// for a null string, and the field stays off the wire until it is set.
        /// </summary>
        private string _operation_uuid;
        /// <summary>
        /// Nullable so that "not sent" stays distinct from the enum's zero value: a message without
        /// tag 2 deserializes with null here.
        /// </summary>
        private EWorkingFunctionType? _working_function_type = null;
        private uint? _working_function_id = null;

        /// <summary>
        /// Tag 1 with the length-delimited wire type, so its key byte is (1 &lt;&lt; 3) | 2 = 0x0A,
        /// followed by the UTF-8 byte length and then the bytes.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"operation_uuid", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string operation_uuid
        {
          get { return _operation_uuid; }
          set { _operation_uuid = value; }
        }

        /// <summary>
        /// The enum is written as a varint under tag 2 only when the nullable holds a value.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"working_function_type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public EWorkingFunctionType? working_function_type
        {
          get { return _working_function_type; }
          set { _working_function_type = value; }
        }

        /// <summary>
        /// TwosComplement on a uint is a plain varint: 127 takes one byte, 300 takes two (0xAC
        /// 0x02) and the largest uint takes five.
        /// </summary>
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"working_function_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint? working_function_id
        {
          get { return _working_function_id; }
          set { _working_function_id = value; }
        }

        /// <summary>
        /// Repeated without Packed, so each id is written as its own tag-4 key plus a varint; three
        /// ids cost three keys.
        /// </summary>
        [global::ProtoBuf.ProtoMember(4, Name = @"aggregate_data_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public global::System.Collections.Generic.List<uint> aggregate_data_id {
            // Getter only: deserialization appends to this same list, so callers add to or clear
            // it rather than replace it.
            get { return _aggregate_data_id; }
        }

        /// <summary>
        /// Each ProductAggregate is written as a nested, length-prefixed message under tag 5, one
        /// entry per list element, in list order.
        /// </summary>
        [global::ProtoBuf.ProtoMember(5, Name = @"product_aggregates", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<ProductAggregate> product_aggregates {
            get { return _product_aggregates; }
        }

        /// <summary>
        /// Holds fields read from the wire whose tags this class does not declare, so a
        /// read-then-write cycle keeps them; it stays null until protobuf-net asks for it with
        /// createIfMissing set to true.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        /// <summary>
        /// Implemented explicitly, so it is reachable only through an IExtensible reference;
        /// Extensible.GetExtensionObject allocates the backing object only when createIfMissing is
        /// true.
        /// </summary>
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
          { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Bundles three independent repeated sections; any of them may be empty, and an instance with
    /// all three empty and no stored extension fields serializes to zero bytes.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name = @"ProtoAggregates")]
    public class ProtoAggregates : global::ProtoBuf.IExtensible
    {
        public ProtoAggregates() {}

        private readonly global::System.Collections.Generic.List<ProtoWorkingData> _data = new global::System.Collections.Generic.List<ProtoWorkingData>();
        private readonly global::System.Collections.Generic.List<ProductAllocationAggregates> _product_alloc_aggregates = new global::System.Collections.Generic.List<ProductAllocationAggregates>();
        private readonly global::System.Collections.Generic.List<LoadAggregate> _load_aggregates = new global::System.Collections.Generic.List<LoadAggregate>();

        /// <summary>
        /// protobuf-net writes the sections in tag order 1 to 3, but a reader accepts entries in
        /// any order and appends each one to the list matching its tag.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, Name = @"data", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<ProtoWorkingData> data {
            get { return _data; }
        }

        [global::ProtoBuf.ProtoMember(2, Name = @"product_alloc_aggregates", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<ProductAllocationAggregates> product_alloc_aggregates {
            get { return _product_alloc_aggregates; }
        }

        [global::ProtoBuf.ProtoMember(3, Name = @"load_aggregates", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<LoadAggregate> load_aggregates {
            get { return _load_aggregates; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
          { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// One value reading: an identifier paired with a signed 64-bit value, either of which may be
    /// absent.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name = @"ProtoDataSample")]
    public class ProtoDataSample : global::ProtoBuf.IExtensible
    {
        public ProtoDataSample() {}

        /// <summary>
        /// Null until set; a reader leaves it null when tag 1 is missing, which keeps an absent id
        /// apart from id 0.
        /// </summary>
        private uint? _data_id = null;

        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"data_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint? data_id
        {
          get { return _data_id; }
          set { _data_id = value; }
        }

        private long? _native_value = null;

        /// <summary>
        /// ZigZag maps signed values to unsigned before the varint step (0 to 0, -1 to 1, 1 to 2,
        /// -2 to 3), so small negative values take one byte instead of the ten a two's-complement
        /// varint needs for any negative long.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"native_value", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
        public long? native_value
        {
          get { return _native_value; }
          set { _native_value = value; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
          { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Carries four optional uint fields at tags 1 to 4 and, unlike ProtoDataSample, no signed
    /// value field.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name = @"ProtoDataSampleUx")]
    public class ProtoDataSampleUx : global::ProtoBuf.IExtensible
    {
        public ProtoDataSampleUx() {}

        private uint? _dataID = null;

        /// <summary>
        /// The wire name dataID is spelt differently from data_id in ProtoDataSample; names do not
        /// affect the binary encoding, which uses only the tag number.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"dataID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint? dataID
        {
          get { return _dataID; }
          set { _dataID = value; }
        }

        private uint? _rep_domain_id = null;

        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"rep_domain_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint? rep_domain_id
        {
          get { return _rep_domain_id; }
          set { _rep_domain_id = value; }
        }

        private uint? _color_space = null;

        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"color_space", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint? color_space
        {
          get { return _color_space; }
          set { _color_space = value; }
        }

        private uint? _color = null;

        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = @"color", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint? color
        {
          get { return _color; }
          set { _color = value; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
          { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Position sample for one rank id. The three ProtoGPSPosition members at tags 2, 8 and 9 are
    /// nested messages, and each stays null when its tag is missing from the input.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name = @"ProtoRankLocationSample")]
    public class ProtoRankLocationSample : global::ProtoBuf.IExtensible
    {
        public ProtoRankLocationSample() {}

        private uint? _rank_id = null;

        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"rank_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint? rank_id
        {
          get { return _rank_id; }
          set { _rank_id = value; }
        }

        /// <summary>
        /// A nested message is written length-prefixed under tag 2 only when this reference is not
        /// null.
        /// </summary>
        private ProtoGPSPosition _drop_point = null;

        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"drop_point", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public ProtoGPSPosition drop_point
        {
          get { return _drop_point; }
          set { _drop_point = value; }
        }

        /// <summary>
        /// A null here means tag 3 was not sent, which a reader could not otherwise tell apart from
        /// a heading of 0.0.
        /// </summary>
        private double? _implement_heading_arcdeg = null;

        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"implement_heading_arcdeg", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public double? implement_heading_arcdeg
        {
          get { return _implement_heading_arcdeg; }
          set { _implement_heading_arcdeg = value; }
        }

        /// <summary>
        /// bool? keeps three states, true, false and not sent; an explicitly set false is still
        /// written because the nullable holds a value.
        /// </summary>
        private bool? _in_reverse = null;

        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = @"in_reverse", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public bool? in_reverse
        {
          get { return _in_reverse; }
          set { _in_reverse = value; }
        }

        private double? _yaw_rate_arcdeg_per_sec = null;

        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name = @"yaw_rate_arcdeg_per_sec", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public double? yaw_rate_arcdeg_per_sec
        {
          get { return _yaw_rate_arcdeg_per_sec; }
          set { _yaw_rate_arcdeg_per_sec = value; }
        }

        private double? _delta_distance_mm = null;

        [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name = @"delta_distance_mm", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public double? delta_distance_mm
        {
          get { return _delta_distance_mm; }
          set { _delta_distance_mm = value; }
        }

        private double? _speed_km_per_hr = null;

        [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name = @"speed_km_per_hr", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public double? speed_km_per_hr
        {
          get { return _speed_km_per_hr; }
          set { _speed_km_per_hr = value; }
        }

        private ProtoGPSPosition _left = null;

        [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name = @"left", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public ProtoGPSPosition left
        {
          get { return _left; }
          set { _left = value; }
        }

        private ProtoGPSPosition _right = null;

        [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name = @"right", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public ProtoGPSPosition right
        {
          get { return _right; }
          set { _right = value; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
          { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// GPS reading from one receiver; all nine members are optional and nullable, so any subset may
    /// be present.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name = @"ProtoGPSSample")]
    public class ProtoGPSSample : global::ProtoBuf.IExtensible
    {
        public ProtoGPSSample() {}

        private uint? _receiver_id = null;

        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"receiver_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint? receiver_id
        {
          get { return _receiver_id; }
          set { _receiver_id = value; }
        }

        /// <summary>
        /// Same nested-message type as the positions in ProtoRankLocationSample, written under tag
        /// 2 here.
        /// </summary>
        private ProtoGPSPosition _gps_position = null;

        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"gps_position", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public ProtoGPSPosition gps_position
        {
          get { return _gps_position; }
          set { _gps_position = value; }
        }

        private double? _gps_heading = null;

        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"gps_heading", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public double? gps_heading
        {
          get { return _gps_heading; }
          set { _gps_heading = value; }
        }

        /// <summary>
        /// Enum field under tag 4; null leaves it off the wire.
        /// </summary>
        private EDifferentialType? _differential_type = null;

        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = @"differential_type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public EDifferentialType? differential_type
        {
          get { return _differential_type; }
          set { _differential_type = value; }
        }

        /// <summary>
        /// Tag 5 in this class; the same tag means distance in ProtoGPSSampleExtended.
        /// </summary>
        private double? _elevation = null;

        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name = @"elevation", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public double? elevation
        {
          get { return _elevation; }
          set { _elevation = value; }
        }

        /// <summary>
        /// Tag 6 here, while in_reverse sits at tag 4 in ProtoRankLocationSample, so the two
        /// messages do not share a layout.
        /// </summary>
        private bool? _in_reverse = null;

        [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name = @"in_reverse", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public bool? in_reverse
        {
          get { return _in_reverse; }
          set { _in_reverse = value; }
        }

        private double? _yaw_rate = null;

        [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name = @"yaw_rate", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public double? yaw_rate
        {
          get { return _yaw_rate; }
          set { _yaw_rate = value; }
        }

        private double? _distance = null;

        [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name = @"distance", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public double? distance
        {
          get { return _distance; }
          set { _distance = value; }
        }

        private double? _gps_speed = null;

        [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name = @"gps_speed", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public double? gps_speed
        {
          get { return _gps_speed; }
          set { _gps_speed = value; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
          { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Shares member names with ProtoGPSSample but not their tags: differential_type is tag 8 here
    /// and tag 4 there, and distance is tag 5 here and tag 8 there, so bytes written from one class
    /// and read as the other put values into different members.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name = @"ProtoGPSSampleExtended")]
    public class ProtoGPSSampleExtended : global::ProtoBuf.IExtensible
    {
        public ProtoGPSSampleExtended() { }

        /// <summary>
        /// Same tag and encoding as receiver_id in ProtoGPSSample; this is the one member whose tag
        /// matches in both classes besides gps_position.
        /// </summary>
        private uint? _receiver_id = null;

        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"receiver_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint? receiver_id
        {
          get { return _receiver_id; }
          set { _receiver_id = value; }
        }

        private ProtoGPSPosition _gps_position = null;

        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"gps_position", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public ProtoGPSPosition gps_position
        {
          get { return _gps_position; }
          set { _gps_position = value; }
        }

        private double? _heading = null;

        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"heading", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public double? heading
        {
          get { return _heading; }
          set { _heading = value; }
        }

        /// <summary>
        /// Plain uint under tag 4, the tag that ProtoGPSSample uses for its differential enum.
        /// </summary>
        private uint? _accuracy_indicator = null;

        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = @"accuracy_indicator", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint? accuracy_indicator
        {
          get { return _accuracy_indicator; }
          set { _accuracy_indicator = value; }
        }

        private double? _distance = null;

        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name = @"distance", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public double? distance
        {
          get { return _distance; }
          set { _distance = value; }
        }

        private double? _gps_speed = null;

        [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name = @"gps_speed", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public double? gps_speed
        {
          get { return _gps_speed; }
          set { _gps_speed = value; }
        }

        /// <summary>
        /// Optional double under tag 7; ProtoGPSSample has no matching member, and its tag 7 holds
        /// yaw_rate instead.
        /// </summary>
        private double? _vertical_accuracy_mm = null;

        [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name = @"vertical_accuracy_mm", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public double? vertical_accuracy_mm
        {
          get { return _vertical_accuracy_mm; }
          set { _vertical_accuracy_mm = value; }
        }

        private EDifferentialType? _differential_type = null;

        [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name = @"differential_type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public EDifferentialType? differential_type
        {
          get { return _differential_type; }
          set { _differential_type = value; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
          { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Pairs an optional consolidated state id with a packed list of EWorkState values.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name = @"ProtoWorkingStateSample")]
    public class ProtoWorkingStateSample : global::ProtoBuf.IExtensible
    {
        public ProtoWorkingStateSample() {}

        /// <summary>
        /// Readonly and initialised inline, so the tag-2 getter never returns null, even on an
        /// instance that was never deserialized.
        /// </summary>
        private readonly global::System.Collections.Generic.List<EWorkState> _work_state = new global::System.Collections.Generic.List<EWorkState>();
        private uint? _consolidated_working_state_id = null;

        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"consolidated_working_state_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint? consolidated_working_state_id
        {
          get { return _consolidated_working_state_id; }
          set { _consolidated_working_state_id = value; }
        }

        /// <summary>
        /// Packed puts all elements in one length-delimited field: three elements whose numbers fit
        /// in one byte each cost 5 bytes (key 0x12, length 3, three values) instead of 6 unpacked
        /// (key 0x10 before each value). MemberSerializationOptions resolves through the using
        /// ProtoBuf directive.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, Name = @"work_state", DataFormat = global::ProtoBuf.DataFormat.TwosComplement, Options = MemberSerializationOptions.Packed)]
        public global::System.Collections.Generic.List<EWorkState> work_state {
            get { return _work_state; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
          { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Collects what was recorded for one working function: an optional function_id plus four
    /// repeated sample lists at tags 2 to 5, each written as nested messages in list order.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name = @"ProtoWorkingFunctionDataGroup")]
    public class ProtoWorkingFunctionDataGroup : global::ProtoBuf.IExtensible
    {
        public ProtoWorkingFunctionDataGroup() {}

        private readonly global::System.Collections.Generic.List<ProtoRankLocationSample> _rank_location = new global::System.Collections.Generic.List<ProtoRankLocationSample>();
        private readonly global::System.Collections.Generic.List<ProtoDataSample> _working_data = new global::System.Collections.Generic.List<ProtoDataSample>();
        private readonly global::System.Collections.Generic.List<ProtoDataSampleUx> _working_data_ux = new global::System.Collections.Generic.List<ProtoDataSampleUx>();
        /// <summary>
        /// Named like the EWorkState list in ProtoWorkingStateSample, but here each element is a
        /// whole ProtoWorkingStateSample message.
        /// </summary>
        private readonly global::System.Collections.Generic.List<ProtoWorkingStateSample> _work_state = new global::System.Collections.Generic.List<ProtoWorkingStateSample>();
        private uint? _function_id = null;

        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"function_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint? function_id
        {
          get { return _function_id; }
          set { _function_id = value; }
        }

        [global::ProtoBuf.ProtoMember(2, Name = @"rank_location", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<ProtoRankLocationSample> rank_location {
            get { return _rank_location; }
        }

        [global::ProtoBuf.ProtoMember(3, Name = @"working_data", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<ProtoDataSample> working_data {
            get { return _working_data; }
        }

        [global::ProtoBuf.ProtoMember(4, Name = @"working_data_ux", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<ProtoDataSampleUx> working_data_ux {
            get { return _working_data_ux; }
        }

        [global::ProtoBuf.ProtoMember(5, Name = @"work_state", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<ProtoWorkingStateSample> work_state {
            get { return _work_state; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
          { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// One numbered batch of working data: a required sequence number, an optional timestamp and
    /// reason, and four repeated lists of groups, GPS samples, out-of-band values and events.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name = @"ProtoDataEpoch")]
    public class ProtoDataEpoch : global::ProtoBuf.IExtensible
    {
        public ProtoDataEpoch() {}

        private readonly global::System.Collections.Generic.List<ProtoWorkingFunctionDataGroup> _wf_data = new global::System.Collections.Generic.List<ProtoWorkingFunctionDataGroup>();
        private readonly global::System.Collections.Generic.List<ProtoGPSSample> _gps_sample = new global::System.Collections.Generic.List<ProtoGPSSample>();
        private readonly global::System.Collections.Generic.List<OutOfBandData> _out_of_band_data = new global::System.Collections.Generic.List<OutOfBandData>();
   	    private readonly global::System.Collections.Generic.List<ProtoGenericEvent> _event_data = new global::System.Collections.Generic.List<ProtoGenericEvent>();
        /// <summary>
        /// Signed 64-bit value encoded with TwosComplement, so any negative value takes ten bytes
        /// on the wire, while positive ones grow with their magnitude.
        /// </summary>
        private long? _timestamp = null;

        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"timestamp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public long? timestamp
        {
          get { return _timestamp; }
          set { _timestamp = value; }
        }

        /// <summary>
        /// Not nullable, so a new epoch starts at 0, and that 0 is a real value rather than
        /// absence.
        /// </summary>
        private uint _data_epoch_seq;

        /// <summary>
        /// IsRequired makes protobuf-net write this tag even when the value is the default 0, so
        /// each serialized epoch carries its sequence number.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"data_epoch_seq", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint data_epoch_seq
        {
          get { return _data_epoch_seq; }
          set { _data_epoch_seq = value; }
        }
        /// <summary>
        /// Optional enum under tag 3; null leaves the reason off the wire.
        /// </summary>
        private EDataEpochReason? _reason = null;

        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"reason", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public EDataEpochReason? reason
        {
          get { return _reason; }
          set { _reason = value; }
        }

        /// <summary>
        /// No member of this class declares tag 5; a tag-5 field in incoming bytes is kept in the
        /// extension object rather than in any of these lists.
        /// </summary>
        [global::ProtoBuf.ProtoMember(4, Name = @"wf_data", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<ProtoWorkingFunctionDataGroup> wf_data {
            get { return _wf_data; }
        }

        [global::ProtoBuf.ProtoMember(6, Name = @"gps_sample", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<ProtoGPSSample> gps_sample {
            get { return _gps_sample; }
        }

        /// <summary>
        /// Uses OutOfBandData, the same element type that MachinePerformanceControl holds in
        /// machine_control.
        /// </summary>
        [global::ProtoBuf.ProtoMember(7, Name = @"out_of_band_data", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<OutOfBandData> out_of_band_data {
            get { return _out_of_band_data; }
        }

        [global::ProtoBuf.ProtoMember(8, Name = @"event_data", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<ProtoGenericEvent> event_data {
            get { return _event_data; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
          { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    
     /// <summary>
     /// A single value with its unit string and an id, all optional; the same shape is the element
     /// type of ProtoDataEpoch.out_of_band_data and MachinePerformanceControl.machine_control.
     /// </summary>
     [global::ProtoBuf.ProtoContract(Name = @"OutOfBandData")]
    public class OutOfBandData : global::ProtoBuf.IExtensible
    {
        public OutOfBandData() {}

        private uint? _rep_domain_id = null;

        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"rep_domain_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint? rep_domain_id
        {
          get { return _rep_domain_id; }
          set { _rep_domain_id = value; }
        }

        /// <summary>
        /// A null unit is left off the wire and reads back as null.
        /// </summary>
        private string _unit_of_measure;

        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"unit_of_measure", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string unit_of_measure
        {
          get { return _unit_of_measure; }
          set { _unit_of_measure = value; }
        }

        private double? _value = null;

        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"value", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public double? value
        {
          get { return _value; }
          // Inside the setter, value is the implicit parameter rather than the property of the
          // same name, so this stores the incoming number instead of reading the property back.
          set { _value = value; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
          { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

     /// <summary>
     /// Wraps one repeated list of OutOfBandData entries under tag 1; an empty list with no
     /// extension fields produces an empty message.
     /// </summary>
     [global::ProtoBuf.ProtoContract(Name = @"MachinePerformanceControl")]
    public class MachinePerformanceControl : global::ProtoBuf.IExtensible
    {
        public MachinePerformanceControl() {}

        private readonly global::System.Collections.Generic.List<OutOfBandData> _machine_control = new global::System.Collections.Generic.List<OutOfBandData>();

        [global::ProtoBuf.ProtoMember(1, Name = @"machine_control", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<OutOfBandData> machine_control {
            get { return _machine_control; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
          { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Message with two required header fields, two packed uint lists and an optional source enum;
    /// the class itself does not keep data_epoch_seq and status_code the same length.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name = @"ProtoDataEpochAck")]
    public class ProtoDataEpochAck : global::ProtoBuf.IExtensible
    {
        public ProtoDataEpochAck() {}

        private readonly global::System.Collections.Generic.List<uint> _data_epoch_seq = new global::System.Collections.Generic.List<uint>();
        private readonly global::System.Collections.Generic.List<uint> _status_code = new global::System.Collections.Generic.List<uint>();
        /// <summary>
        /// default(uint) is 0, which still goes on the wire because tag 1 is marked required.
        /// </summary>
        private uint _version = default(uint);

        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"version", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint version
        {
          get { return _version; }
          set { _version = value; }
        }
        private string _session_guid = default(string);

        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"session_guid", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string session_guid
        {
          get { return _session_guid; }
          set { _session_guid = value; }
        }

        /// <summary>
        /// Packed: all sequence numbers share one tag-3 length-delimited block, so 1, 2 and 300 are
        /// written as key 0x1A, length 4, then bytes 01 02 AC 02.
        /// </summary>
        [global::ProtoBuf.ProtoMember(3, Name = @"data_epoch_seq", DataFormat = global::ProtoBuf.DataFormat.TwosComplement,
          Options = global::ProtoBuf.MemberSerializationOptions.Packed)]
        public global::System.Collections.Generic.List<uint> data_epoch_seq {
            get { return _data_epoch_seq; }
        }

        [global::ProtoBuf.ProtoMember(4, Name = @"status_code", DataFormat = global::ProtoBuf.DataFormat.TwosComplement,
       Options = global::ProtoBuf.MemberSerializationOptions.Packed)]
        public global::System.Collections.Generic.List<uint> status_code
        {
            get { return _status_code; }
        }

        /// <summary>
        /// Optional enum at tag 5; null leaves the message without a source field.
        /// </summary>
        private EAckSource? _ack_source = null;

        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name = @"ack_source", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public EAckSource? ack_source
        {
            get { return _ack_source; }
            set { _ack_source = value; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
          { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Envelope around a single ProtoDataEpoch: each of its four members is marked required, and
    /// the epoch itself is a nested message under tag 4.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name = @"ProtoDataEpochTransmitted")]
    public class ProtoDataEpochTransmitted : global::ProtoBuf.IExtensible
    {
        public ProtoDataEpochTransmitted() {}

        private uint _version;

        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"version", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint version
        {
          get { return _version; }
          set { _version = value; }
        }
   	    
        private string _session_guid;

        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"session_guid", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string session_guid
        {
          get { return _session_guid; }
          set { _session_guid = value; }
        }

        /// <summary>
        /// Uint without a nullable wrapper, so chunk 0 is written and read as an actual value.
        /// </summary>
        private uint _chunk_seq_num;

        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name = @"chunk_seq_num", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint chunk_seq_num
        {
          get { return _chunk_seq_num; }
          set { _chunk_seq_num = value; }
        }

        /// <summary>
        /// Serialization walks into this reference, so the epoch's own required data_epoch_seq is
        /// written inside this field's length-prefixed bytes.
        /// </summary>
        private ProtoDataEpoch _proto_data_epoch;

        [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name = @"proto_data_epoch", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public ProtoDataEpoch proto_data_epoch
        {
          get { return _proto_data_epoch; }
          set { _proto_data_epoch = value; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
          { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
