/*
 * Pairs a CropInput with a numeric crop id for protobuf-net; ReferenceDataContext lists these
 * under tag 2 and crops under tag 1. Both members are optional, and unknown fields go to the
 * extension store.
 */
using ProtoBuf;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.GS4_4600Plugin.CardModel.Models.Protobuf {
    [global::ProtoBuf.ProtoContract(Name = @"Variety")]
    public class Variety : global::ProtoBuf.IExtensible {
        private CropInput _crop_input;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"crop_input", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public CropInput crop_input {
            get { return _crop_input; }
            set { _crop_input = value; }
        }
        /// <summary>
        /// A plain uint id; this class holds no Crop object, so matching the id to a Crop is left
        /// to the caller.
        /// </summary>
        private uint? _crop_id;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"crop_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint? crop_id {
            get { return _crop_id; }
            set { _crop_id = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing) {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
