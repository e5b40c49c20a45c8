/*
 * Pairs a unit-of-measure string with an optional double value as one protobuf message. The unit
 * is plain text, and nothing here converts between units or checks the value.
 */
using ProtoBuf;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.GS4_4600Plugin.CardModel.Models.Protobuf
{
    [global::ProtoBuf.ProtoContract(Name = "SolutionRate")]
    public class SolutionRate : global::ProtoBuf.IExtensible
    {
        private string _unit_of_measure;

        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = "unit_of_measure", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string unit_of_measure
        {
            get { return _unit_of_measure; }
            set { _unit_of_measure = value; }
        }

        /// <summary>
        /// Nullable, so a value that was never set stays null and its tag is omitted rather than
        /// written as 0.
        /// </summary>
        private double? _value;

        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = "value", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public double? value
        {
            get { return _value; }
            set { _value = value; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        /// <summary>
        /// Returns the unknown-field store, allocating it only when createIfMissing is true.
        /// </summary>
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }




}
