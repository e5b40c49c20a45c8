/*
 * Describes a crop record as a protobuf message that protobuf-net reads and writes through the
 * attributes: an id, a name, a modification stamp, a source node reference and two nested
 * ProtoValueType values. Every member is optional. A null property is left off the wire, and a
 * field missing from the input leaves its property null. Tags not declared here are kept in the
 * extension object and written out again when the instance is re-serialized.
 */
using ProtoBuf;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.GS4_4600Plugin.CardModel.Models.Protobuf
{
    [global::ProtoBuf.ProtoContract(Name = "Crop")]
    public class Crop : global::ProtoBuf.IExtensible
    {
        private uint? _crop_id;

        /// <summary>
        /// Tag 1 is written as a plain varint. Changing the tag number or the format breaks reading
        /// data written under the old one.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = "crop_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint? crop_id
        {
            get { return _crop_id; }
            set { _crop_id = value; }
        }

        private string _name;

        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = "name", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string name
        {
            get { return _name; }
            set { _name = value; }
        }

        private long? _last_modified;

        /// <summary>
        /// TwosComplement writes a plain varint, not zigzag. For example, 300 takes two bytes,
        /// while any negative stamp takes ten.
        /// </summary>
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = "last_modified", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public long? last_modified
        {
            get { return _last_modified; }
            set { _last_modified = value; }
        }

        private string _source_node_erid;

        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = "source_node_erid", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string source_node_erid
        {
            get { return _source_node_erid; }
            set { _source_node_erid = value; }
        }

        private ProtoValueType _crop_weight;

        /// <summary>
        /// Default format on a nested message means it is written length-prefixed under tag 5. A
        /// null value omits it entirely.
        /// </summary>
        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name = "crop_weight", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public ProtoValueType crop_weight
        {
            get { return _crop_weight; }
            set { _crop_weight = value; }
        }

        private ProtoValueType _standard_payable_moisture;

        [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name = "standard_payable_moisture", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public ProtoValueType standard_payable_moisture
        {
        	get { return _standard_payable_moisture; }
            set { _standard_payable_moisture = value; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        /// <summary>
        /// Explicit IExtensible member that protobuf-net calls to reach unknown-field storage; the
        /// storage is allocated only when createIfMissing is true.
        /// </summary>
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }




}
