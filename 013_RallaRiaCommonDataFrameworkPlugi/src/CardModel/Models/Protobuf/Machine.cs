/*
 * Identifies a machine for protobuf-net with an optional NamedEntity, a numeric identifier and a
 * call sign string under tags 1 to 3; any other fields in the input go to the extension store.
 */
using ProtoBuf;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.GS4_4600Plugin.CardModel.Models.Protobuf {
    [global::ProtoBuf.ProtoContract(Name = @"Machine")]
    public class Machine : global::ProtoBuf.IExtensible {
        private NamedEntity _entity;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"entity", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public NamedEntity entity {
            get { return _entity; }
            set { _entity = value; }
        }
        /// <summary>
        /// Encoded as an unsigned varint: 300, for example, becomes the two bytes 0xAC 0x02, while
        /// values under 128 take one byte.
        /// </summary>
        private uint? _machine_id;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"machine_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint? machine_id {
            get { return _machine_id; }
            set { _machine_id = value; }
        }
        private string _call_sign;
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"call_sign", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string call_sign {
            get { return _call_sign; }
            set { _call_sign = value; }
        }
        /// <summary>
        /// Filled lazily by GetExtensionObject; stays null if nothing unknown was read.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing) {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
