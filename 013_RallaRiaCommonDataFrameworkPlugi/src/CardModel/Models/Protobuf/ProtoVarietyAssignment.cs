/*
 * Assigns a variety, given by erid and name and linked to a brand by its guid string, to a crop
 * id, a function id and a set of row element ids, with an optional colour pair. Every member is
 * optional, the row ids are written packed, and ProtoSimplePlantingContext lists these under tag
 * 4.
 */
using ProtoBuf;
using System.Collections.Generic;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.GS4_4600Plugin.CardModel.Models.Protobuf {
    [global::ProtoBuf.ProtoContract(Name = @"ProtoVarietyAssignment")]
    public class ProtoVarietyAssignment : global::ProtoBuf.IExtensible {
        private string _erid;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"erid", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string erid {
            get { return _erid; }
            set { _erid = value; }
        }
        private string _name;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"name", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string name {
            get { return _name; }
            set { _name = value; }
        }
        /// <summary>
        /// A string link only; this class holds no brand object.
        /// </summary>
        private string _brand_guid;
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"brand_guid", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string brand_guid {
            get { return _brand_guid; }
            set { _brand_guid = value; }
        }
        /// <summary>
        /// Varint-encoded uint; null means absent, while 0 is a set value and is written.
        /// </summary>
        private uint? _eic_crop_id;
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = @"eic_crop_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint? eic_crop_id {
            get { return _eic_crop_id; }
            set { _eic_crop_id = value; }
        }
        private uint? _function_id;
        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name = @"function_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint? function_id {
            get { return _function_id; }
            set { _function_id = value; }
        }
        /// <summary>
        /// Packed: all ids go into one length-delimited field 6 entry. For [1, 2, 300] the payload
        /// is 01 02 AC 02, four bytes, after a key byte 0x32 and a length byte 04, instead of a key
        /// before each id.
        /// </summary>
        private readonly List<uint> _row_element_id = new List<uint>();
        [global::ProtoBuf.ProtoMember(6, Name = @"row_element_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement, Options = MemberSerializationOptions.Packed)]
        public List<uint> row_element_id {get { return _row_element_id;} }

        /// <summary>
        /// Two separate uints; this class neither combines them nor range-checks color against
        /// color_space.
        /// </summary>
        private uint? _color_space;
        [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name = @"color_space", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint? color_space {
            get { return _color_space; }
            set { _color_space = value; }
        }
        private uint? _color;
        [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name = @"color", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint? color {
            get { return _color; }
            set { _color = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing) {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
