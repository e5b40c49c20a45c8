/*
 * Protobuf-net contract pairing a set point property with an optional numeric value and a uom
 * string, on fields 1 to 3. Every field is optional, so any combination may arrive, and unknown
 * fields are kept for round trips.
 */
namespace RallaRia.CommonDataFramework.Plugins.Protobuf.GS4_4600Plugin.CardModel.Models.Protobuf.control
{
  
    [global::ProtoBuf.ProtoContract(Name=@"SetPointValue")]
    public class SetPointValue : global::ProtoBuf.IExtensible
    {
        private RallaRia.CommonDataFramework.Plugins.Protobuf.GS4_4600Plugin.CardModel.Models.Protobuf.control.SetPointProperty _set_point_property;
        /// <summary>
        /// Nullable double, so a missing value stays null instead of reading as 0.0. A genuine zero
        /// has to be assigned explicitly to be sent.
        /// </summary>
        private double? _set_point_value;
        /// <summary>
        /// Free text with no format check here; null leaves field 3 out of the output.
        /// </summary>
        private string _uom;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"set_point_property", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public RallaRia.CommonDataFramework.Plugins.Protobuf.GS4_4600Plugin.CardModel.Models.Protobuf.control.SetPointProperty set_point_property
        {
            get { return _set_point_property; }
            set { _set_point_property = value; }
        }

        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"set_point_value", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public double? set_point_value
        {
            get { return _set_point_value; }
            set { _set_point_value = value; }
        }

        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"uom", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string uom
        {
            get { return _uom; }
            set { _uom = value; }
        }

        /// <summary>
        /// Holds fields this contract does not declare, so a re-serialized instance still carries
        /// them.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
}
