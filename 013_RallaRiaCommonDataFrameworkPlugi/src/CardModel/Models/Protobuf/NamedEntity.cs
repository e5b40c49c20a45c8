/*
 * Holds a reference-style record that other messages nest, such as ProductType.entity and
 * ProtoSessionContext.equipment_operator: an erid string, a name, a modification stamp and the
 * erid of a source node. All four fields are optional. Strings go on the wire length-prefixed as
 * UTF-8, and a null string is omitted.
 */
using ProtoBuf;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.GS4_4600Plugin.CardModel.Models.Protobuf
{
    [global::ProtoBuf.ProtoContract(Name = "NamedEntity")]
    public class NamedEntity : global::ProtoBuf.IExtensible
    {
        private string _erid;

        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = "erid", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string erid
        {
            get { return _erid; }
            set { _erid = value; }
        }

        private string _name;

        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = "name", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string name
        {
            get { return _name; }
            set { _name = value; }
        }

        private long? _last_modified;

        /// <summary>
        /// Uses the same tag number and encoding as Crop.last_modified (tag 3, plain varint), so a
        /// negative stamp costs ten bytes here as well.
        /// </summary>
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = "last_modified", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public long? last_modified
        {
            get { return _last_modified; }
            set { _last_modified = value; }
        }

        private string _source_node_erid;

        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = "source_node_erid", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string source_node_erid
        {
            get { return _source_node_erid; }
            set { _source_node_erid = value; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        /// <summary>
        /// Lazily creates unknown-field storage only when createIfMissing is true. Otherwise it
        /// hands back whatever is already held.
        /// </summary>
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
