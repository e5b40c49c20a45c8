/*
 * Carries a user id string, an organisation number and an organisation name under tags 1 to 3, all
 * optional, for protobuf-net to read and write, with unknown fields kept in the extension store.
 */
using ProtoBuf;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.GS4_4600Plugin.CardModel.Models.Protobuf {
    [global::ProtoBuf.ProtoContract(Name = @"MyJDContext")]
    public class MyJDContext : global::ProtoBuf.IExtensible {
        /// <summary>
        /// A string id, held apart from the numeric org_id; null means not present.
        /// </summary>
        private string _my_jd_user_id;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"my_jd_user_id", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string my_jd_user_id {
            get { return _my_jd_user_id; }
            set { _my_jd_user_id = value; }
        }
        /// <summary>
        /// A uint varint; null rather than 0 marks an unset value, so 0 counts as a real id and is
        /// written.
        /// </summary>
        private uint? _org_id;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"org_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint? org_id {
            get { return _org_id; }
            set { _org_id = value; }
        }
        private string _org_name;
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"org_name", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string org_name {
            get { return _org_name; }
            set { _org_name = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing) {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
