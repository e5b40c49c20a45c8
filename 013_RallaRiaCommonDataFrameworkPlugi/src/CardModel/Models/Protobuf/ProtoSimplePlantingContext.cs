/*
 * Bundles planting reference data for protobuf-net as three repeated fields under tags 2, 3 and 4:
 * brands as NamedEntity, crops, and variety assignments. A field 1 in the input is not declared
 * here and ends up in the extension store.
 */
using ProtoBuf;
using System.Collections.Generic;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.GS4_4600Plugin.CardModel.Models.Protobuf {
    [global::ProtoBuf.ProtoContract(Name = @"ProtoSimplePlantingContext")]
    public class ProtoSimplePlantingContext : global::ProtoBuf.IExtensible {
        /// <summary>
        /// Each list is readonly and starts empty, so decoding appends to it; merging into an
        /// instance that already holds items keeps them and adds the new ones after.
        /// </summary>
        private readonly List<NamedEntity> _brand = new List<NamedEntity>();
        [global::ProtoBuf.ProtoMember(2, Name = @"brand", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<NamedEntity> brand {get { return _brand;} }

        private readonly List<Crop> _crop = new List<Crop>();
        [global::ProtoBuf.ProtoMember(3, Name = @"crop", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<Crop> crop {get { return _crop;} }

        private readonly List<ProtoVarietyAssignment> _variety_assignment = new List<ProtoVarietyAssignment>();
        [global::ProtoBuf.ProtoMember(4, Name = @"variety_assignment", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<ProtoVarietyAssignment> variety_assignment {get { return _variety_assignment;} }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing) {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
