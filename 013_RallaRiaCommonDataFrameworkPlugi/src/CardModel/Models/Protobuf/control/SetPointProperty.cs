/*
 * Pairs a property-data message with two optional unsigned ids. Each member is written only when
 * set, so a reader can tell a missing id from an id of 0. Unknown tags are kept in the extension
 * object.
 */
namespace RallaRia.CommonDataFramework.Plugins.Protobuf.GS4_4600Plugin.CardModel.Models.Protobuf.control
{
    #region Based on GS4-4600 ADAPT XML Schema

    #region ProtoVTControl_v0_2_1.proto
#pragma warning disable 1591, 0612 
    [global::ProtoBuf.ProtoContract(Name = "SetPointProperty")]
    public class SetPointProperty : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Nested message under tag 1, written length-prefixed when non-null and omitted when null.
        /// </summary>
        private ProtoPropertyData _property_data;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = "property_data", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public ProtoPropertyData property_data
        {
            get { return this._property_data; }
            set { this._property_data = value; }
        }

        private uint? _data_id;
        /// <summary>
        /// Unsigned varint: 1 takes one byte on the wire, while 128 takes two.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = "data_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint? data_id
        {
            get { return this._data_id; }
            set { this._data_id = value; }
        }

        private uint? _rep_domain_id;
        /// <summary>
        /// Independent of data_id; either id can be present without the other.
        /// </summary>
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = "rep_domain_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint? rep_domain_id
        {
            get { return this._rep_domain_id; }
            set { this._rep_domain_id = value; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
#pragma warning restore 1591, 0612 
    #endregion

    #endregion
}
