/*
 * Stores display and unit preferences for one crop input, addressed by erid and crop input type,
 * with a map colour hex string and a unit string under tags 3 and 4. Tags 1 and 2 match
 * ProductMixComponent in number and type, and ReferenceDataContext lists these under tag 6.
 */
using ProtoBuf;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.GS4_4600Plugin.CardModel.Models.Protobuf {
    [global::ProtoBuf.ProtoContract(Name = @"ProductPreference")]
    public class ProductPreference : global::ProtoBuf.IExtensible {
        private string _crop_input_erid;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"crop_input_erid", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string crop_input_erid {
            get { return _crop_input_erid; }
            set { _crop_input_erid = value; }
        }
        private ECropInputType? _crop_input_type;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"crop_input_type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public ECropInputType? crop_input_type {
            get { return _crop_input_type; }
            set { _crop_input_type = value; }
        }
        /// <summary>
        /// Kept as text exactly as given; nothing here parses or checks the hex, so a malformed
        /// value is stored and written unchanged.
        /// </summary>
        private string _map_color_rgb_hex;
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"map_color_rgb_hex", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string map_color_rgb_hex {
            get { return _map_color_rgb_hex; }
            set { _map_color_rgb_hex = value; }
        }
        /// <summary>
        /// A unit string, also free text; null is not written.
        /// </summary>
        private string _uom;
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = @"uom", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string uom {
            get { return _uom; }
            set { _uom = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing) {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
