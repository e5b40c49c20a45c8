/*
 * One ingredient of a ProductMix: it points at a crop input by its erid string, states which crop
 * input type that is, and gives a SolutionRate, all optional under tags 1 to 3. ProductPreference
 * uses the same first two tags and types.
 */
using ProtoBuf;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.GS4_4600Plugin.CardModel.Models.Protobuf {
    [global::ProtoBuf.ProtoContract(Name = @"ProductMixComponent")]
    public class ProductMixComponent : global::ProtoBuf.IExtensible {
        /// <summary>
        /// Refers to the crop input by string only; no CropInput object is embedded here.
        /// </summary>
        private string _crop_input_erid;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"crop_input_erid", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string crop_input_erid {
            get { return _crop_input_erid; }
            set { _crop_input_erid = value; }
        }
        /// <summary>
        /// Together with the erid, this enum tells which kind of input the string refers to; it is
        /// null when absent.
        /// </summary>
        private ECropInputType? _crop_input_type;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"crop_input_type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public ECropInputType? crop_input_type {
            get { return _crop_input_type; }
            set { _crop_input_type = value; }
        }
        private SolutionRate _solution_rate;
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"solution_rate", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public SolutionRate solution_rate {
            get { return _solution_rate; }
            set { _solution_rate = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing) {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
