/*
 * Pairs a CropInput with a material classification enum for protobuf-net, matching Chemical field
 * for field; ReferenceDataContext lists these under tag 3. Because the tags and types match, bytes
 * encoded from one can be decoded as the other.
 */
using ProtoBuf;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.GS4_4600Plugin.CardModel.Models.Protobuf {
    [global::ProtoBuf.ProtoContract(Name = @"Fertilizer")]
    public class Fertilizer : global::ProtoBuf.IExtensible {
        private CropInput _crop_input;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"crop_input", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public CropInput crop_input {
            get { return _crop_input; }
            set { _crop_input = value; }
        }
        private EMaterialClassification? _material_classification;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"material_classification", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public EMaterialClassification? material_classification {
            get { return _material_classification; }
            set { _material_classification = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing) {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
