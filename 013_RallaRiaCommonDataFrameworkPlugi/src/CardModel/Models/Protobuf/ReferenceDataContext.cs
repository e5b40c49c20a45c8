/*
 * Gathers reference lists for protobuf-net under tags 1 to 7: crops, varieties, fertilizers,
 * chemicals, product types, product preferences and product mixes. Each list is readonly and
 * starts empty, so a decoded instance always has seven non-null lists, and an empty list writes
 * nothing on encode. Unknown fields go to the extension store.
 */
using ProtoBuf;
using System.Collections.Generic;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.GS4_4600Plugin.CardModel.Models.Protobuf {
    [global::ProtoBuf.ProtoContract(Name = @"ReferenceDataContext")]
    public class ReferenceDataContext : global::ProtoBuf.IExtensible {
        /// <summary>
        /// Repeated message fields are not packed: each Crop is written as its own tag 1 entry, and
        /// decoding rebuilds the list in wire order.
        /// </summary>
        private readonly List<Crop> _crop = new List<Crop>();
        [global::ProtoBuf.ProtoMember(1, Name = @"crop", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<Crop> crop {get { return _crop;} }

        private readonly List<Variety> _variety = new List<Variety>();
        [global::ProtoBuf.ProtoMember(2, Name = @"variety", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<Variety> variety {get { return _variety;} }

        /// <summary>
        /// Fertilizer and Chemical share tags and types, so these two lists are told apart only by
        /// the outer tags 3 and 4; swapping those numbers would silently load one as the other.
        /// </summary>
        private readonly List<Fertilizer> _fertilizer = new List<Fertilizer>();
        [global::ProtoBuf.ProtoMember(3, Name = @"fertilizer", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<Fertilizer> fertilizer {get { return _fertilizer;} }

        private readonly List<Chemical> _chemical = new List<Chemical>();
        [global::ProtoBuf.ProtoMember(4, Name = @"chemical", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<Chemical> chemical {get { return _chemical;} }

        private readonly List<ProductType> _product_type = new List<ProductType>();
        [global::ProtoBuf.ProtoMember(5, Name = @"product_type", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<ProductType> product_type {get { return _product_type;} }

        private readonly List<ProductPreference> _product_preference = new List<ProductPreference>();
        [global::ProtoBuf.ProtoMember(6, Name = @"product_preference", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<ProductPreference> product_preference {get { return _product_preference;} }

        /// <summary>
        /// ProductMix entries embed their components, so each item here can carry a nested list of
        /// its own.
        /// </summary>
        private readonly List<ProductMix> _product_mix = new List<ProductMix>();
        [global::ProtoBuf.ProtoMember(7, Name = @"product_mix", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<ProductMix> product_mix {get { return _product_mix;} }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing) {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
