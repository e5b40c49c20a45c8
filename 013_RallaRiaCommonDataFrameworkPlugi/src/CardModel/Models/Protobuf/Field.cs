/*
 * Describes one field: an optional NamedEntity under tag 1 and any number of BoundaryUse messages
 * under tag 2, serialised by protobuf-net with unknown fields kept in an extension store.
 */
using ProtoBuf;
using System.Collections.Generic;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.GS4_4600Plugin.CardModel.Models.Protobuf {
    [global::ProtoBuf.ProtoContract(Name = @"Field")]
    public class Field : global::ProtoBuf.IExtensible {
        private NamedEntity _entity;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"entity", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public NamedEntity entity {
            get { return _entity; }
            set { _entity = value; }
        }
        /// <summary>
        /// Readonly and created empty, so it is never null; protobuf-net adds decoded items to this
        /// same list, and an empty list writes nothing, which decodes back to an empty list.
        /// </summary>
        private readonly List<BoundaryUse> _boundary_use = new List<BoundaryUse>();
        [global::ProtoBuf.ProtoMember(2, Name = @"boundary_use", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<BoundaryUse> boundary_use {get { return _boundary_use;} }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing) {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
