/*
 * Describes one operation as a protobuf-net message with seven optional members under wire tags 1
 * to 7: a working-function type, a crop id, two string references, a planned prescription and two
 * description strings. Serializing writes only members that hold a value, and deserializing fills
 * the same properties back in. Tags this class does not map are kept in the extension object
 * instead of being dropped.
 */
namespace RallaRia.CommonDataFramework.Plugins.Protobuf.GS4_4600Plugin.CardModel.Models.Protobuf
{
    #region Based on GS4-4600 ADAPT XML Schema

    #region ProtoBufServer.proto
#pragma warning disable 1591, 0612 
    [global::ProtoBuf.ProtoContract(Name = "OperationDefinition")]
    public class OperationDefinition : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Starts as WF_UNDEFINED rather than null, so a fresh object writes tag 1 unless the
        /// property is set to null. protobuf-net builds the object through its constructor before
        /// reading, so a message with no tag 1 also reads back as WF_UNDEFINED.
        /// </summary>
        private EWorkingFunctionType? _operation_type = EWorkingFunctionType.WF_UNDEFINED;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = "operation_type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public EWorkingFunctionType? operation_type
        {
            get { return this._operation_type; }
            set { this._operation_type = value; }
        }

        private uint? _crop_id;
        /// <summary>
        /// Unsigned, so TwosComplement here is a plain varint; for example, 300 is written as two
        /// bytes after the tag.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = "crop_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint? crop_id
        {
            get { return this._crop_id; }
            set { this._crop_id = value; }
        }

        private string _crop_input_erid;
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = "crop_input_erid", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string crop_input_erid
        {
            get { return this._crop_input_erid; }
            set { this._crop_input_erid = value; }
        }

        private string _product_mix_erid;
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = "product_mix_erid", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string product_mix_erid
        {
            get { return this._product_mix_erid; }
            set { this._product_mix_erid = value; }
        }

        /// <summary>
        /// Nested Prescription message, written as a length-prefixed sub-message under tag 5 when
        /// non-null and left out when null.
        /// </summary>
        private Prescription _prescription_planned;
        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name = "prescription_planned", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public Prescription prescription_planned
        {
            get { return this._prescription_planned; }
            set { this._prescription_planned = value; }
        }

        private string _human_readable_product_description;
        [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name = "human_readable_product_description", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string human_readable_product_description
        {
            get { return this._human_readable_product_description; }
            set { this._human_readable_product_description = value; }
        }

        private string _machine_readable_op_description;
        [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name = "machine_readable_op_description", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string machine_readable_op_description
        {
            get { return this._machine_readable_op_description; }
            set { this._machine_readable_op_description = value; }
        }

        /// <summary>
        /// Holds fields read from the wire whose tags this class does not map, so they are written
        /// back out when the object is serialized again. The library creates it only when called
        /// with createIfMissing true; otherwise it can stay null.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
#pragma warning restore 1591, 0612 
    #endregion

    #endregion
}
