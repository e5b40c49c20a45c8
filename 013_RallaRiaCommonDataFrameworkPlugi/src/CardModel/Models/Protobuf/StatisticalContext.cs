/*
 * Describes a statistic for protobuf-net with three optional unsigned ids (statistic_id,
 * rep_domain_id and ddi) and a unit string under tags 1 to 4, plus an extension store for any
 * other fields.
 */
using ProtoBuf;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.GS4_4600Plugin.CardModel.Models.Protobuf {
    [global::ProtoBuf.ProtoContract(Name = @"StatisticalContext")]
    public class StatisticalContext : global::ProtoBuf.IExtensible {
        /// <summary>
        /// All three uints are nullable varints; leaving one null omits it, and a reader then sees
        /// it as unset rather than 0.
        /// </summary>
        private uint? _statistic_id;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"statistic_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint? statistic_id {
            get { return _statistic_id; }
            set { _statistic_id = value; }
        }
        private uint? _rep_domain_id;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"rep_domain_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint? rep_domain_id {
            get { return _rep_domain_id; }
            set { _rep_domain_id = value; }
        }
        /// <summary>
        /// Stored as given with no range check; any uint up to 4294967295 fits and takes at most
        /// five bytes on the wire.
        /// </summary>
        private uint? _ddi;
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"ddi", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint? ddi {
            get { return _ddi; }
            set { _ddi = value; }
        }
        private string _uom;
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = @"uom", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string uom {
            get { return _uom; }
            set { _uom = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing) {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
