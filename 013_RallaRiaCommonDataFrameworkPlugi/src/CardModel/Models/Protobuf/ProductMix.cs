/*
 * Describes a product mix: a CropInput for the mix itself, a list of ProductMixComponent entries
 * and a SolutionRate, under tags 1 to 3. ReferenceDataContext holds these under tag 7, and each
 * component can carry its own SolutionRate alongside the one here.
 */
using ProtoBuf;
using System.Collections.Generic;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.GS4_4600Plugin.CardModel.Models.Protobuf {
    [global::ProtoBuf.ProtoContract(Name = @"ProductMix")]
    public class ProductMix : global::ProtoBuf.IExtensible {
        private CropInput _crop_input;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"crop_input", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public CropInput crop_input {
            get { return _crop_input; }
            set { _crop_input = value; }
        }
        /// <summary>
        /// Never null and has no setter; callers add components to it, and decoding appends each
        /// tag 2 entry in wire order.
        /// </summary>
        private readonly List<ProductMixComponent> _product_mix_component = new List<ProductMixComponent>();
        [global::ProtoBuf.ProtoMember(2, Name = @"product_mix_component", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<ProductMixComponent> product_mix_component {get { return _product_mix_component;} }

        /// <summary>
        /// Optional embedded message; null means tag 3 is omitted.
        /// </summary>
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
