/*
 * Pairs a shared CropInput message with a material classification enum to form one chemical entry
 * that protobuf-net reads and writes; ReferenceDataContext holds a list of these under tag 4. Both
 * members are optional, and unknown fields are kept in the extension store.
 */
using ProtoBuf;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.GS4_4600Plugin.CardModel.Models.Protobuf {
    [global::ProtoBuf.ProtoContract(Name = @"Chemical")]
    public class Chemical : global::ProtoBuf.IExtensible {
        /// <summary>
        /// An embedded message: null means tag 1 is not written, and on decode it holds a CropInput
        /// built from the length-prefixed bytes.
        /// </summary>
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
