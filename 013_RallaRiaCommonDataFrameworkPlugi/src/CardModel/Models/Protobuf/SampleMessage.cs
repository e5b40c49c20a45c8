/*
 * Defines a message with enum, int, string and nested-message members under tags 1 to 14. Enums,
 * ints and strings each come in four forms: required, optional, optional with a default, and
 * required with a default; the nested message comes only as required and optional. Required
 * members are written on every serialization, and optional ones only when they hold a value. The
 * default forms pair a field initializer with a DefaultValue attribute on the optional side. The
 * class is also marked Serializable for the runtime's own serializer.
 */
namespace RallaRia.CommonDataFramework.Plugins.Protobuf.GS4_4600Plugin.CardModel.Models.Protobuf
{
    #region Based on GS4-4600 ADAPT XML Schema

    #region ProtoBufServer.proto
#pragma warning disable 1591, 0612 
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = "SampleMessage")]
    public class SampleMessage : global::ProtoBuf.IExtensible
    {
        private EEnumeration _enumReq;
        /// <summary>
        /// Required enum with no initializer, so a new object holds default(EEnumeration), value 0,
        /// and writes it under tag 1.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = "enumReq", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public EEnumeration enumReq
        {
            get { return this._enumReq; }
            set { this._enumReq = value; }
        }

        private EEnumeration? _enumOpt;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = "enumOpt", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public EEnumeration? enumOpt
        {
            get { return this._enumOpt; }
            set { this._enumOpt = value; }
        }

        /// <summary>
        /// Starts at SECOND_VALUE, so a new object, or a message lacking tag 3, reads SECOND_VALUE
        /// instead of null. The DefaultValue attribute names the same value and must be kept in
        /// step with the initializer.
        /// </summary>
        private EEnumeration? _enumOptDef = EEnumeration.SECOND_VALUE;
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = "enumOptDef", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(EEnumeration.SECOND_VALUE)]
        public EEnumeration? enumOptDef
        {
            get { return this._enumOptDef; }
            set { this._enumOptDef = value; }
        }

        /// <summary>
        /// Required with an initializer, so SECOND_VALUE is written under tag 4 even when
        /// unchanged.
        /// </summary>
        private EEnumeration _enumReqDef = EEnumeration.SECOND_VALUE;
        [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name = "enumReqDef", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public EEnumeration enumReqDef
        {
            get { return this._enumReqDef; }
            set { this._enumReqDef = value; }
        }

        private int _intReq;
        [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name = "intReq", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int intReq
        {
            get { return this._intReq; }
            set { this._intReq = value; }
        }

        private int? _intOpt;
        [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name = "intOpt", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int? intOpt
        {
            get { return this._intOpt; }
            set { this._intOpt = value; }
        }

        /// <summary>
        /// Optional int that reads as 10 when tag 7 is absent, because the initializer runs before
        /// deserialization; setting it to null omits it.
        /// </summary>
        private int? _intOptDef = 10;
        [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name = "intOptDef", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(10)]
        public int? intOptDef
        {
            get { return this._intOptDef; }
            set { this._intOptDef = value; }
        }

        /// <summary>
        /// Required, so it is written on every serialization; the initial 10 becomes tag 8 followed
        /// by the one-byte varint 10.
        /// </summary>
        private int _intReqDef = 10;
        [global::ProtoBuf.ProtoMember(8, IsRequired = true, Name = "intReqDef", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int intReqDef
        {
            get { return this._intReqDef; }
            set { this._intReqDef = value; }
        }

        private string _strReq;
        [global::ProtoBuf.ProtoMember(9, IsRequired = true, Name = "strReq", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string strReq
        {
            get { return this._strReq; }
            set { this._strReq = value; }
        }

        private string _strOpt;
        [global::ProtoBuf.ProtoMember(10, IsRequired = false, Name = "strOpt", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public string strOpt
        {
            get { return this._strOpt; }
            set { this._strOpt = value; }
        }

        /// <summary>
        /// Non-required string whose DefaultValue matches its initializer. protobuf-net skips
        /// writing it while it equals "test", and a reader whose message lacks tag 11 gets "test"
        /// back from the initializer, so the round trip keeps the value.
        /// </summary>
        private string _strOptDef = "test";
        [global::ProtoBuf.ProtoMember(11, IsRequired = false, Name = "strOptDef", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("test")]
        public string strOptDef
        {
            get { return this._strOptDef; }
            set { this._strOptDef = value; }
        }

        /// <summary>
        /// Required, so "test" is written under tag 12 even though it is also the initial value.
        /// </summary>
        private string _strReqDef = "test";
        [global::ProtoBuf.ProtoMember(12, IsRequired = true, Name = "strReqDef", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string strReqDef
        {
            get { return this._strReqDef; }
            set { this._strReqDef = value; }
        }

        private ReferencedMessage _msgReq;
        /// <summary>
        /// Required nested message, but with no initializer it starts null, unlike the members
        /// above that carry defaults.
        /// </summary>
        [global::ProtoBuf.ProtoMember(13, IsRequired = true, Name = "msgReq", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public ReferencedMessage msgReq
        {
            get { return this._msgReq; }
            set { this._msgReq = value; }
        }

        private ReferencedMessage _msgOpt;
        [global::ProtoBuf.ProtoMember(14, IsRequired = false, Name = "msgOpt", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public ReferencedMessage msgOpt
        {
            get { return this._msgOpt; }
            set { this._msgOpt = value; }
        }

        /// <summary>
        /// Keeps unknown fields read from the wire so they are written back when the object is
        /// serialized again.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing); }
    }
#pragma warning restore 1591, 0612 
    #endregion

    #endregion
}
