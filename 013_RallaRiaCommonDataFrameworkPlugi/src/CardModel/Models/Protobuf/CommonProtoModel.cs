/*
 * Defines protobuf-net message contracts for an equipment model. A root message lists frames, GPS
 * units, connection relationships, device information and working functions, and each frame in
 * turn holds its own working functions and connections. Serialization matches fields by the
 * numeric tag in each ProtoMember attribute, so existing data reads back only while those tags
 * stay stable, whatever the property names. Every class implements IExtensible and keeps a private
 * extension object, where fields with tags the class does not declare are kept between reading and
 * writing. Repeated fields are get-only lists created with the object, so they are filled by
 * adding items rather than by assignment.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;
namespace RallaRia.CommonDataFramework.Plugins.Protobuf.GS4_4600Plugin.CardModel.Models.Protobuf
{
    /// <summary>
    /// Message describing one working function: a required numeric id, an optional type, optional
    /// strings and several repeated collections of nested messages. Tag 7 is not declared here, so
    /// a field with that tag in incoming data lands in the extension object instead of a property.
    /// </summary>
    [ProtoContract(Name = @"ProtoWorkingFunction")]
    public class ProtoWorkingFunction : IExtensible
    {
        /// <summary>
        /// IsRequired makes protobuf-net write this field even when it is 0, where an optional
        /// non-nullable uint would be left out at its default; TwosComplement encodes it as a plain
        /// varint, so a value of 300 takes two bytes.
        /// </summary>
        [ProtoMember(1, IsRequired = true, Name = @"function_id", DataFormat = DataFormat.TwosComplement)]
        public uint function_id
        {
            get { return _function_id; }
            set { _function_id = value; }
        }

        /// <summary>
        /// A null here leaves the field off the wire; any value, including the WF_UNDEFINED default
        /// set on the backing field, is written.
        /// </summary>
        [ProtoMember(2, IsRequired = false, Name = @"working_function_type", DataFormat = DataFormat.TwosComplement)]
        public EWorkingFunctionType? working_function_type
        {
            get { return _working_function_type; }
            set { _working_function_type = value; }
        }

        /// <summary>
        /// There is no setter: the serializer appends decoded items to the list this getter
        /// returns, and callers do the same with Add. Deserializing into an instance that already
        /// holds items adds to them rather than replacing them.
        /// </summary>
        [ProtoMember(3, Name = @"ranks", DataFormat = DataFormat.Default)]
        public List<ProtoRank> ranks
        {
            get { return _ranks; }
        }

        [ProtoMember(4, Name = @"elements", DataFormat = DataFormat.Default)]
        public List<ProtoWorkingElement> elements
        {
            get { return _elements; }
        }

        [ProtoMember(5, Name = @"data", DataFormat = DataFormat.Default)]
        public List<ProtoWorkingData> data
        {
            get { return _data; }
        }

        [ProtoMember(6, Name = @"consolidated_working_states", DataFormat = DataFormat.Default)]
        public List<ProtoConsolidatedWorkingState> consolidated_working_states
        {
            get { return _consolidated_working_states; }
        }

        /// <summary>
        /// Strings travel as length-prefixed UTF-8; a null string is not written and reads back as
        /// null, while an empty string is written and reads back as empty.
        /// </summary>
        [ProtoMember(8, IsRequired = false, Name = @"key", DataFormat = DataFormat.Default)]
        public string key
        {
            get { return _key; }
            set { _key = value; }
        }

        [ProtoMember(9, IsRequired = false, Name = @"name", DataFormat = DataFormat.Default)]
        public string name
        {
            get { return _name; }
            set { _name = value; }
        }

        [ProtoMember(10, Name = @"property_data", DataFormat = DataFormat.Default)]
        public List<ProtoPropertyData> property_data
        {
            get { return _property_data; }
        }

        [ProtoMember(11, IsRequired = false, Name = @"sequence_number", DataFormat = DataFormat.TwosComplement)]
        public uint? sequence_number
        {
            get { return _sequence_number; }
            set { _sequence_number = value; }
        }

        [ProtoMember(12, Name = @"container", DataFormat = DataFormat.Default)]
        public List<ProtoWorkingContainer> container
        {
            get { return _container; }
        }

        /// <summary>
        /// protobuf-net calls this explicit implementation. Passing the field by ref lets the
        /// helper create the extension store on first need when createIfMissing is true and assign
        /// it back; with false it returns the current store, which is null until unknown data has
        /// been read or added.
        /// </summary>
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }

        private uint _function_id;
        private string _key;
        private string _name;
        private Nullable<uint> _sequence_number;
        /// <summary>
        /// The initializer makes a newly built object, or one read from data that omits tag 2,
        /// report WF_UNDEFINED instead of null; protobuf-net runs field initializers before it
        /// fills in decoded fields.
        /// </summary>
        private Nullable<EWorkingFunctionType> _working_function_type = new Nullable<EWorkingFunctionType>(EWorkingFunctionType.WF_UNDEFINED);
        /// <summary>
        /// Readonly and created here, so the repeated-field getters never return null, even for an
        /// object decoded from data with no entries for that tag.
        /// </summary>
        private readonly List<ProtoRank> _ranks = new List<ProtoRank>();
        private readonly List<ProtoWorkingElement> _elements = new List<ProtoWorkingElement>();
        private readonly List<ProtoWorkingData> _data = new List<ProtoWorkingData>();
        private readonly List<ProtoConsolidatedWorkingState> _consolidated_working_states = new List<ProtoConsolidatedWorkingState>();
        private readonly List<ProtoPropertyData> _property_data = new List<ProtoPropertyData>();
        private readonly List<ProtoWorkingContainer> _container = new List<ProtoWorkingContainer>();
        /// <summary>
        /// Holds fields read with tags this class does not map, so writing the object back out
        /// reproduces them; it stays null until the extension helper creates it.
        /// </summary>
        private IExtension extensionObject;
    }

    /// <summary>
    /// Message for one frame: identification strings, dimensions, offsets, enum classifications,
    /// working functions, connections and a nested machine message. Tags run from 1 to 11, then
    /// from 20 to 41 with 35 unused, so data carrying tags in those gaps goes to the extension
    /// object.
    /// </summary>
    [ProtoContract(Name = @"ProtoFrame")]
    public class ProtoFrame : IExtensible
    {
        /// <summary>
        /// Required like function_id, so it is written even when it is 0.
        /// </summary>
        [ProtoMember(1, IsRequired = true, Name = @"frame_id", DataFormat = DataFormat.TwosComplement)]
        public uint frame_id
        {
            get { return _frame_id; }
            set { _frame_id = value; }
        }

        [ProtoMember(2, IsRequired = false, Name = @"frame_type", DataFormat = DataFormat.TwosComplement)]
        public EFrameType? frame_type
        {
            get { return _frame_type; }
            set { _frame_type = value; }
        }

        [ProtoMember(3, IsRequired = false, Name = @"equipment_type", DataFormat = DataFormat.TwosComplement)]
        public EEquipmentType? equipment_type
        {
            get { return _equipment_type; }
            set { _equipment_type = value; }
        }

        [ProtoMember(4, IsRequired = false, Name = @"serial_number", DataFormat = DataFormat.Default)]
        public string serial_number
        {
            get { return _serial_number; }
            set { _serial_number = value; }
        }

        [ProtoMember(5, IsRequired = false, Name = @"model", DataFormat = DataFormat.Default)]
        public string model
        {
            get { return _model; }
            set { _model = value; }
        }

        /// <summary>
        /// Nullable dimensions such as this one keep "not set" (null, left out of the output) apart
        /// from a real 0, which is written.
        /// </summary>
        [ProtoMember(6, IsRequired = false, Name = @"implement_width_m", DataFormat = DataFormat.TwosComplement)]
        public double? implement_width_m
        {
            get { return _implement_width_m; }
            set { _implement_width_m = value; }
        }

        /// <summary>
        /// Working function messages owned by this frame; each list item is written as its own
        /// length-prefixed sub-message under tag 7.
        /// </summary>
        [ProtoMember(7, Name = @"working_functions", DataFormat = DataFormat.Default)]
        public List<ProtoWorkingFunction> working_functions
        {
            get { return _working_functions; }
        }

        [ProtoMember(8, IsRequired = false, Name = @"key", DataFormat = DataFormat.Default)]
        public string key
        {
            get { return _key; }
            set { _key = value; }
        }

        [ProtoMember(9, IsRequired = false, Name = @"description", DataFormat = DataFormat.Default)]
        public string description
        {
            get { return _description; }
            set { _description = value; }
        }

        [ProtoMember(10, IsRequired = false, Name = @"out_of_box_name", DataFormat = DataFormat.Default)]
        public string out_of_box_name
        {
            get { return _out_of_box_name; }
            set { _out_of_box_name = value; }
        }

        [ProtoMember(11, Name = @"connections", DataFormat = DataFormat.Default)]
        public List<ProtoConnection> connections
        {
            get { return _connections; }
        }

        /// <summary>
        /// Carried as an unsigned 64-bit varint. The code attaches no unit or epoch to the number;
        /// it stores what is read and writes it back unchanged.
        /// </summary>
        [ProtoMember(20, IsRequired = false, Name = @"release_date", DataFormat = DataFormat.TwosComplement)]
        public ulong? release_date
        {
            get { return _release_date; }
            set { _release_date = value; }
        }

        [ProtoMember(21, IsRequired = false, Name = @"last_modified_date", DataFormat = DataFormat.TwosComplement)]
        public ulong? last_modified_date
        {
            get { return _last_modified_date; }
            set { _last_modified_date = value; }
        }

        [ProtoMember(22, IsRequired = false, Name = @"gps", DataFormat = DataFormat.Default)]
        public string gps
        {
            get { return _gps; }
            set { _gps = value; }
        }

        [ProtoMember(23, IsRequired = false, Name = @"configuration_global_id", DataFormat = DataFormat.Default)]
        public string configuration_global_id
        {
            get { return _configuration_global_id; }
            set { _configuration_global_id = value; }
        }

        [ProtoMember(24, IsRequired = false, Name = @"comments", DataFormat = DataFormat.Default)]
        public string comments
        {
            get { return _comments; }
            set { _comments = value; }
        }

        /// <summary>
        /// A null reference means the sub-message is absent. A non-null instance is written as a
        /// length-prefixed message under tag 25, even if none of its own fields are set.
        /// </summary>
        [ProtoMember(25, IsRequired = false, Name = @"drop_point_mm", DataFormat = DataFormat.Default)]
        public ProtoOffset drop_point_mm
        {
            get { return _drop_point_mm; }
            set { _drop_point_mm = value; }
        }

        [ProtoMember(26, IsRequired = false, Name = @"gps_id", DataFormat = DataFormat.TwosComplement)]
        public uint? gps_id
        {
            get { return _gps_id; }
            set { _gps_id = value; }
        }

        [ProtoMember(27, IsRequired = false, Name = @"receiver_offset_mm", DataFormat = DataFormat.Default)]
        public ProtoOffset receiver_offset_mm
        {
            get { return _receiver_offset_mm; }
            set { _receiver_offset_mm = value; }
        }

        [ProtoMember(28, IsRequired = false, Name = @"front_offset", DataFormat = DataFormat.TwosComplement)]
        public double? front_offset
        {
            get { return _front_offset; }
            set { _front_offset = value; }
        }

        [ProtoMember(29, IsRequired = false, Name = @"implement_length_m", DataFormat = DataFormat.TwosComplement)]
        public double? implement_length_m
        {
            get { return _implement_length_m; }
            set { _implement_length_m = value; }
        }

        [ProtoMember(30, IsRequired = false, Name = @"non_steering_axle", DataFormat = DataFormat.TwosComplement)]
        public EAxleLocation? non_steering_axle
        {
            get { return _non_steering_axle; }
            set { _non_steering_axle = value; }
        }

        [ProtoMember(31, IsRequired = false, Name = @"turn_radius", DataFormat = DataFormat.TwosComplement)]
        public double? turn_radius
        {
            get { return _turn_radius; }
            set { _turn_radius = value; }
        }

        [ProtoMember(32, IsRequired = false, Name = @"turn_sensitivity", DataFormat = DataFormat.TwosComplement)]
        public double? turn_sensitivity
        {
            get { return _turn_sensitivity; }
            set { _turn_sensitivity = value; }
        }

        [ProtoMember(33, IsRequired = false, Name = @"physical_width_m", DataFormat = DataFormat.TwosComplement)]
        public double? physical_width_m
        {
            get { return _physical_width_m; }
            set { _physical_width_m = value; }
        }

        [ProtoMember(34, IsRequired = false, Name = @"physical_length_m", DataFormat = DataFormat.TwosComplement)]
        public double? physical_length_m
        {
            get { return _physical_length_m; }
            set { _physical_length_m = value; }
        }

        [ProtoMember(36, IsRequired = false, Name = @"row_width_m", DataFormat = DataFormat.TwosComplement)]
        public double? row_width_m
        {
            get { return _row_width_m; }
            set { _row_width_m = value; }
        }

        [ProtoMember(37, IsRequired = false, Name = @"row_count", DataFormat = DataFormat.TwosComplement)]
        public uint? row_count
        {
            get { return _row_count; }
            set { _row_count = value; }
        }

        /// <summary>
        /// Written as a 0 or 1 varint, with null leaving it out, so three states survive a round
        /// trip: true, false and unset.
        /// </summary>
        [ProtoMember(38, IsRequired = false, Name = @"in_row_configuration", DataFormat = DataFormat.Default)]
        public bool? in_row_configuration
        {
            get { return _in_row_configuration; }
            set { _in_row_configuration = value; }
        }

        [ProtoMember(39, IsRequired = false, Name = @"track_spacing", DataFormat = DataFormat.TwosComplement)]
        public double? track_spacing
        {
            get { return _track_spacing; }
            set { _track_spacing = value; }
        }

        [ProtoMember(40, IsRequired = false, Name = @"wheel_base_amount", DataFormat = DataFormat.TwosComplement)]
        public double? wheel_base_amount
        {
            get { return _wheel_base_amount; }
            set { _wheel_base_amount = value; }
        }

        /// <summary>
        /// A nested message under the highest tag in this class; its layout comes from the Machine
        /// contract, not from this class.
        /// </summary>
        [ProtoMember(41, IsRequired = false, Name = @"machine", DataFormat = DataFormat.Default)]
        public Machine machine
        {
            get { return _machine; }
            set { _machine = value; }
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }

        private uint _frame_id;
        private string _serial_number;
        private string _model;
        private Nullable<double> _implement_width_m;
        private string _key;
        private string _description;
        private string _out_of_box_name;
        private Nullable<ulong> _release_date;
        private Nullable<ulong> _last_modified_date;
        private string _gps;
        private string _configuration_global_id;
        private string _comments;
        private ProtoOffset _drop_point_mm;
        private Nullable<uint> _gps_id;
        private ProtoOffset _receiver_offset_mm;
        private Nullable<double> _front_offset;
        private Nullable<double> _implement_length_m;
        private Nullable<double> _turn_radius;
        private Nullable<double> _turn_sensitivity;
        private Nullable<double> _physical_width_m;
        private Nullable<double> _physical_length_m;
        private Nullable<double> _row_width_m;
        private Nullable<uint> _row_count;
        private Nullable<bool> _in_row_configuration;
        private Nullable<double> _track_spacing;
        private Nullable<double> _wheel_base_amount;
        private Machine _machine;
        /// <summary>
        /// These enum initializers follow the working-function pattern: frame_type, equipment_type
        /// and non_steering_axle start at their UNDEFINED members, so they are written unless a
        /// caller sets them to null.
        /// </summary>
        private Nullable<EFrameType> _frame_type = new Nullable<EFrameType>(EFrameType.FT_UNDEFINED);
        private Nullable<EEquipmentType> _equipment_type = new Nullable<EEquipmentType>(EEquipmentType.ET_UNDEFINED_EQUIPMENT);
        private readonly List<ProtoWorkingFunction> _working_functions = new List<ProtoWorkingFunction>();
        private readonly List<ProtoConnection> _connections = new List<ProtoConnection>();
        private Nullable<EAxleLocation> _non_steering_axle = new Nullable<EAxleLocation>(EAxleLocation.AL_UNDEFINED);
        private IExtension extensionObject;
    }

    /// <summary>
    /// Message for one GPS unit: a required id, a key, an offset sub-message, an optional parent
    /// frame number and a serial number.
    /// </summary>
    [ProtoContract(Name = @"ProtoGPS")]
    public class ProtoGPS : IExtensible
    {

        [ProtoMember(1, IsRequired = true, Name = @"id", DataFormat = DataFormat.TwosComplement)]
        public uint id
        {
            get { return _id; }
            set { _id = value; }
        }

        [ProtoMember(2, IsRequired = false, Name = @"key", DataFormat = DataFormat.Default)]
        public string key
        {
            get { return _key; }
            set { _key = value; }
        }

        [ProtoMember(3, IsRequired = false, Name = @"gps_offset", DataFormat = DataFormat.Default)]
        public ProtoOffset gps_offset
        {
            get { return _gps_offset; }
            set { _gps_offset = value; }
        }

        /// <summary>
        /// Only a number, written when it is non-null; nothing in this class ties it to a
        /// ProtoFrame instance.
        /// </summary>
        [ProtoMember(4, IsRequired = false, Name = @"parent_frame_id", DataFormat = DataFormat.TwosComplement)]
        public uint? parent_frame_id
        {
            get { return _parent_frame_id; }
            set { _parent_frame_id = value; }
        }

        [ProtoMember(5, IsRequired = false, Name = @"serial_number", DataFormat = DataFormat.Default)]
        public string serial_number
        {
            get { return _serial_number; }
            set { _serial_number = value; }
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }

        private uint _id;
        private string _key;
        private ProtoOffset _gps_offset;
        private Nullable<uint> _parent_frame_id;
        private string _serial_number;
        private IExtension extensionObject;
    }

    /// <summary>
    /// Pairs an optional device type with an optional device id. The auto-properties have no
    /// initializer, so both read back as null when their tags are absent.
    /// </summary>
    [ProtoContract(Name = @"Device")]
    public class Device : IExtensible
    {
        [ProtoMember(1, IsRequired = false, Name = @"device_type", DataFormat = DataFormat.TwosComplement)]
        public EDeviceType? device_type { get; set; }

        [ProtoMember(2, IsRequired = false, Name = @"device_id", DataFormat = DataFormat.TwosComplement)]
        public uint? device_id { get; set; }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }

        private IExtension extensionObject;
    }

    /// <summary>
    /// Message describing one device's information: an optional numeric id, several identifier and
    /// label strings, a list of Device entries and a list of supported mode numbers. Every scalar
    /// here is an optional auto-property that starts as null, unlike the enum fields elsewhere in
    /// this file that start at an UNDEFINED value.
    /// </summary>
    [ProtoContract(Name = @"DeviceInformation")]
    public class DeviceInformation : IExtensible
    {
        [ProtoMember(1, IsRequired = false, Name = @"device_information_id", DataFormat = DataFormat.TwosComplement)]
        public uint? device_information_id { get; set; }

        [ProtoMember(2, IsRequired = false, Name = @"device_instance_uuid", DataFormat = DataFormat.Default)]
        public string device_instance_uuid { get; set; }

        [ProtoMember(3, IsRequired = false, Name = @"profile_name", DataFormat = DataFormat.Default)]
        public string profile_name { get; set; }

        /// <summary>
        /// Device entries are nested messages appended under tag 4. An empty list writes nothing
        /// and still reads back as an empty list, never null.
        /// </summary>
        [ProtoMember(4, Name = @"device", DataFormat = DataFormat.Default)]
        public List<Device> device
        {
            get { return _device; }
        }

        [ProtoMember(5, IsRequired = false, Name = @"hex_formatted_device_iso_name", DataFormat = DataFormat.Default)]
        public string hex_formatted_device_iso_name { get; set; }

        /// <summary>
        /// A repeated uint without IsPacked: each value is written as its own tag-6 varint, so
        /// three modes produce three tagged entries rather than one packed block.
        /// </summary>
        [ProtoMember(6, Name = @"supported_modes", DataFormat = DataFormat.TwosComplement)]
        public List<uint> supported_modes
        {
            get { return _supported_modes; }
        }

        [ProtoMember(7, IsRequired = false, Name = @"structure_label", DataFormat = DataFormat.Default)]
        public string structure_label { get; set; }

        [ProtoMember(8, IsRequired = false, Name = @"preferred_upstream_connection_hex_formatted_iso_name", DataFormat = DataFormat.Default)]
        public string preferred_upstream_connection_hex_formatted_iso_name { get; set; }

        [ProtoMember(9, IsRequired = false, Name = @"entity_profile_uuid", DataFormat = DataFormat.Default)]
        public string entity_profile_uuid { get; set; }

        [ProtoMember(10, IsRequired = false, Name = @"preferred_upstream_connection_entity_profile_uuid", DataFormat = DataFormat.Default)]
        public string preferred_upstream_connection_entity_profile_uuid { get; set; }

        [ProtoMember(11, IsRequired = false, Name = @"gen4_modular_equipment_framework_plugin_id", DataFormat = DataFormat.Default)]
        public string gen4_modular_equipment_framework_plugin_id { get; set; }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }

        private readonly List<Device> _device = new List<Device>();
        private readonly List<uint> _supported_modes = new List<uint>();
        private IExtension extensionObject;
    }

    /// <summary>
    /// Root message of the model: a lead frame number, all frames, GPS units, connection
    /// relationships, device information and a top-level set of working functions. Working
    /// functions can therefore appear both here and inside single frames; the two lists are
    /// separate, and nothing here links them.
    /// </summary>
    [ProtoContract(Name = @"ProtoEquipmentModel")]
    public class ProtoEquipmentModel : IExtensible
    {
        /// <summary>
        /// ZigZag maps signed values to small varints: -1 encodes as 1 and 1 as 2, each in one
        /// byte, whereas plain two's complement would spend ten bytes on -1. Changing this format
        /// would make existing data decode to different numbers.
        /// </summary>
        [ProtoMember(1, IsRequired = false, Name = @"lead_frame_id", DataFormat = DataFormat.ZigZag)]
        public int? lead_frame_id { get; set; }


        [ProtoMember(2, Name = @"frames", DataFormat = DataFormat.Default)]
        public List<ProtoFrame> frames
        {
            get { return _frames; }
        }

        [ProtoMember(3, Name = @"gps_units", DataFormat = DataFormat.Default)]
        public List<ProtoGPS> gps_units
        {
            get { return _gps_units; }
        }

        [ProtoMember(4, Name = @"connection_relationships", DataFormat = DataFormat.Default)]
        public List<ProtoConnectionRelationship> connection_relationships
        {
            get { return _connection_relationships; }
        }

        [ProtoMember(5, IsRequired = false, Name = @"instance_identifier_uuid", DataFormat = DataFormat.Default)]
        public string instance_identifier_uuid { get; set; }

        /// <summary>
        /// Backed by a field that starts at WSS_UNKNOWN, so a new model writes this tag unless a
        /// caller sets it to null.
        /// </summary>
        [ProtoMember(6, IsRequired = false, Name = @"working_state_source", DataFormat = DataFormat.TwosComplement)]
        public EWorkingStateSource? working_state_source
        {
            get { return _working_state_source; }
            set { _working_state_source = value; }
        }

        [ProtoMember(7, Name = @"device_information_view", DataFormat = DataFormat.Default)]
        public List<DeviceInformation> device_information_view
        {
            get { return _device_information_view; }
        }

        /// <summary>
        /// Kept apart from each frame's own working_functions list; items added here are written
        /// under tag 8 of the root message only.
        /// </summary>
        [ProtoMember(8, Name = @"working_functions", DataFormat = DataFormat.Default)]
        public List<ProtoWorkingFunction> working_functions
        {
            get { return _working_functions; }
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }

        private readonly List<ProtoFrame> _frames = new List<ProtoFrame>();
        private readonly List<ProtoGPS> _gps_units = new List<ProtoGPS>();
        private readonly List<ProtoConnectionRelationship> _connection_relationships = new List<ProtoConnectionRelationship>();
        private Nullable<EWorkingStateSource> _working_state_source = new Nullable<EWorkingStateSource>(EWorkingStateSource.WSS_UNKNOWN);
        private readonly List<DeviceInformation> _device_information_view = new List<DeviceInformation>();
        private readonly List<ProtoWorkingFunction> _working_functions = new List<ProtoWorkingFunction>();
        private IExtension extensionObject;
    }


    /// <summary>
    /// Holds an optional latitude and longitude pair. Neither value is range-checked here, so any
    /// double is stored and written as given.
    /// </summary>
    [ProtoContract(Name = @"ProtoGPSPosition")]
    public class ProtoGPSPosition : IExtensible
    {
        [ProtoMember(1, IsRequired = false, Name = @"latitude_arcdeg", DataFormat = DataFormat.TwosComplement)]
        public double? latitude_arcdeg { get; set; }

        [ProtoMember(2, IsRequired = false, Name = @"longitude_arcdeg", DataFormat = DataFormat.TwosComplement)]
        public double? longitude_arcdeg { get; set; }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }

        private IExtension extensionObject;
    }

    /// <summary>
    /// Message for one measured value: the number, an optional rep_id and ddi, and a unit string.
    /// Only the unit uses an explicit backing field, but all four read back as null when their tags
    /// are absent.
    /// </summary>
    [ProtoContract(Name = @"ProtoValueType")]
    public class ProtoValueType : IExtensible
    {
        /// <summary>
        /// A null value leaves the number out entirely, so an unset value and a value of 0 stay
        /// distinct after a round trip.
        /// </summary>
        [ProtoMember(1, IsRequired = false, Name = @"value", DataFormat = DataFormat.TwosComplement)]
        public double? value { get; set; }

        [ProtoMember(2, IsRequired = false, Name = @"rep_id", DataFormat = DataFormat.TwosComplement)]
        public uint? rep_id { get; set; }

        [ProtoMember(3, IsRequired = false, Name = @"uom", DataFormat = DataFormat.Default)]
        public string uom
        {
            get { return _uom; }
            set { _uom = value; }
        }

        [ProtoMember(4, IsRequired = false, Name = @"ddi", DataFormat = DataFormat.TwosComplement)]
        public uint? ddi { get; set; }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }

        private string _uom;
        private IExtension extensionObject;
    }
}
