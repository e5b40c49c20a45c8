/*
 * Protobuf-net contract carrying one optional status that answers a set point adjustment, with the
 * nested Status enum listing the possible outcomes. Unknown fields are kept in the extension
 * object and written back when the message is serialized again.
 */
namespace RallaRia.CommonDataFramework.Plugins.Protobuf.GS4_4600Plugin.CardModel.Models.Protobuf.control
{
  
    [global::ProtoBuf.ProtoContract(Name=@"SetPointAdjustAcknowledgement")]
    public class SetPointAdjustAcknowledgement : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Nullable, so an absent field stays null, which is distinct from an explicit UNKNOWN (0).
        /// For example, FAIL_AUTO_MODE_INACTIVE encodes as 08 03: tag 1 with varint wire type, then
        /// the value 3.
        /// </summary>
        private RallaRia.CommonDataFramework.Plugins.Protobuf.GS4_4600Plugin.CardModel.Models.Protobuf.control.SetPointAdjustAcknowledgement.Status? _status;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"status", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public RallaRia.CommonDataFramework.Plugins.Protobuf.GS4_4600Plugin.CardModel.Models.Protobuf.control.SetPointAdjustAcknowledgement.Status? status
        {
            get { return _status; }
            set { _status = value; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
      
        [global::ProtoBuf.ProtoContract(Name=@"Status")]
        public enum Status
        {
            
            [global::ProtoBuf.ProtoEnum(Name=@"UNKNOWN", Value=0)]
            UNKNOWN = 0,
            
            [global::ProtoBuf.ProtoEnum(Name=@"SUCCESS", Value=1)]
            SUCCESS = 1,
            
            [global::ProtoBuf.ProtoEnum(Name=@"FAIL", Value=2)]
            FAIL = 2,
            
            /// <summary>
            /// Reports a specific failure apart from the generic FAIL, so a failure check that
            /// compares only against FAIL (2) misses this value (3).
            /// </summary>
            [global::ProtoBuf.ProtoEnum(Name=@"FAIL_AUTO_MODE_INACTIVE", Value=3)]
            FAIL_AUTO_MODE_INACTIVE = 3
        }
  
    }
}
