/*
 * Defines the subscription and activation messages: a subscription status with a status enum and a
 * payload value, empty requests for status and serial number, an activation result, a serial
 * number with its device source, and a change notification. SubscriptionStatus is the shared
 * piece: ActivationStatus and SubscriptionStatusChanged each embed one as a nested message, which
 * in turn embeds a SubscriptionValue. Every member is optional and written only when non-null.
 * Each class keeps unknown wire tags in its extension object.
 */
namespace RallaRia.CommonDataFramework.Plugins.Protobuf.GS4_4600Plugin.CardModel.Models.Protobuf.subscription
{
    #region Based on GS4-4600 ADAPT XML Schema

    #region subscriptionsAndActivation.proto
#pragma warning disable 1591, 0612 
    [global::ProtoBuf.ProtoContract(Name = "SubscriptionStatus")]
    public class SubscriptionStatus : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Nested enum mapped one-to-one to wire values 0 to 4; PENDING_GPS is the zero value.
        /// </summary>
        [global::ProtoBuf.ProtoContract(Name = "Status")]
        public enum Status
        {
            [global::ProtoBuf.ProtoEnum(Name = "PENDING_GPS", Value = 0)]
            PENDING_GPS = 0,
            [global::ProtoBuf.ProtoEnum(Name = "ACTIVATED", Value = 1)]
            ACTIVATED = 1,
            [global::ProtoBuf.ProtoEnum(Name = "NOT_ACTIVATED", Value = 2)]
            NOT_ACTIVATED = 2,
            [global::ProtoBuf.ProtoEnum(Name = "EXPIRED", Value = 3)]
            EXPIRED = 3,
            [global::ProtoBuf.ProtoEnum(Name = "DEACTIVATED", Value = 4)]
            DEACTIVATED = 4
        }

        /// <summary>
        /// Nullable with no initializer, so an absent tag 1 reads as null, which is distinct from
        /// PENDING_GPS (0).
        /// </summary>
        private Status? _status;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = "status", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public Status? status
        {
            get { return this._status; }
            set { this._status = value; }
        }

        /// <summary>
        /// Nested SubscriptionValue under tag 2, written as a length-prefixed sub-message when
        /// non-null.
        /// </summary>
        private SubscriptionValue _payload;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = "payload", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public SubscriptionValue payload
        {
            get { return this._payload; }
            set { this._payload = value; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
#pragma warning restore 1591, 0612 
    #endregion

    #region subscriptionsAndActivation.proto
#pragma warning disable 1591, 0612 
    /// <summary>
    /// Has no members, so a fresh instance serializes to zero bytes; any tags received are kept in
    /// the extension object.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name = "SubscriptionStatusRequest")]
    public class SubscriptionStatusRequest : global::ProtoBuf.IExtensible
    {
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
#pragma warning restore 1591, 0612 
    #endregion

    #region subscriptionsAndActivation.proto
#pragma warning disable 1591, 0612 
    [global::ProtoBuf.ProtoContract(Name = "SubscriptionValue")]
    public class SubscriptionValue : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Unsigned version number under tag 1; null and 0 are distinct on the wire.
        /// </summary>
        private uint? _version;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = "version", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint? version
        {
            get { return this._version; }
            set { this._version = value; }
        }

        private byte[] _value;
        /// <summary>
        /// Opaque bytes under tag 2. Inside the setter, value is the implicit parameter, not this
        /// property, so the line stores the incoming array. The reference is kept as given, so
        /// later changes to that array show in the next serialization.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = "value", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public byte[] value
        {
            get { return this._value; }
            set { this._value = value; }
        }

        /// <summary>
        /// Source device as an ESourceType under tag 3, null when absent; SerialNumber uses the
        /// same type under tag 2.
        /// </summary>
        private ESourceType? _device;
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = "device", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public ESourceType? device
        {
            get { return this._device; }
            set { this._device = value; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
#pragma warning restore 1591, 0612 
    #endregion

    #region subscriptionsAndActivation.proto
#pragma warning disable 1591, 0612 
    [global::ProtoBuf.ProtoContract(Name = "ActivationStatus")]
    public class ActivationStatus : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Separate from SubscriptionStatus.Status despite the shared name; inside this class,
        /// Status means this enum. Its values start at 1, so no member maps to 0.
        /// </summary>
        [global::ProtoBuf.ProtoContract(Name = "Status")]
        public enum Status
        {
            [global::ProtoBuf.ProtoEnum(Name = "SUCCESS", Value = 1)]
            SUCCESS = 1,
            [global::ProtoBuf.ProtoEnum(Name = "FAIL", Value = 2)]
            FAIL = 2,
            [global::ProtoBuf.ProtoEnum(Name = "FAIL_OUTDATED_SUBSCRIPTION", Value = 3)]
            FAIL_OUTDATED_SUBSCRIPTION = 3,
            [global::ProtoBuf.ProtoEnum(Name = "FAIL_INCORRECT_SERIAL_NUMBER", Value = 4)]
            FAIL_INCORRECT_SERIAL_NUMBER = 4,
            [global::ProtoBuf.ProtoEnum(Name = "FAIL_INCORRECT_TYPE", Value = 5)]
            FAIL_INCORRECT_TYPE = 5,
            [global::ProtoBuf.ProtoEnum(Name = "FAIL_INCORRECT_DATE", Value = 6)]
            FAIL_INCORRECT_DATE = 6,
            [global::ProtoBuf.ProtoEnum(Name = "FAIL_DECRYPTION_ERROR", Value = 7)]
            FAIL_DECRYPTION_ERROR = 7,
            [global::ProtoBuf.ProtoEnum(Name = "FAIL_INCORRECT_AES_KEY", Value = 8)]
            FAIL_INCORRECT_AES_KEY = 8,
            [global::ProtoBuf.ProtoEnum(Name = "FAIL_SAME_SUBSCRIPTION", Value = 9)]
            FAIL_SAME_SUBSCRIPTION = 9
        }

        /// <summary>
        /// Null on a new object and when tag 1 is absent.
        /// </summary>
        private Status? _status;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = "status", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public Status? status
        {
            get { return this._status; }
            set { this._status = value; }
        }

        private SubscriptionStatus _subscription_status;
        /// <summary>
        /// Embeds a full SubscriptionStatus message, the class and not its nested enum, under tag
        /// 2.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = "subscription_status", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public SubscriptionStatus subscription_status
        {
            get { return this._subscription_status; }
            set { this._subscription_status = value; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
#pragma warning restore 1591, 0612 
    #endregion

    #region subscriptionsAndActivation.proto
#pragma warning disable 1591, 0612 
    [global::ProtoBuf.ProtoContract(Name = "SerialNumber")]
    public class SerialNumber : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Serial number as raw bytes, not text, under tag 1; null when absent, and stored by
        /// reference like SubscriptionValue.value.
        /// </summary>
        private byte[] _number;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = "number", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public byte[] number
        {
            get { return this._number; }
            set { this._number = value; }
        }

        private ESourceType? _device;
        /// <summary>
        /// Tag 2 here versus tag 3 in SubscriptionValue, so the same field name has different
        /// numbers in the two messages.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = "device", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public ESourceType? device
        {
            get { return this._device; }
            set { this._device = value; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
#pragma warning restore 1591, 0612 
    #endregion

    #region subscriptionsAndActivation.proto
#pragma warning disable 1591, 0612 
    /// <summary>
    /// Another message with no members; an instance writes no bytes of its own.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name = "SerialNumberRequest")]
    public class SerialNumberRequest : global::ProtoBuf.IExtensible
    {
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
#pragma warning restore 1591, 0612 
    #endregion

    #region subscriptionsAndActivation.proto
#pragma warning disable 1591, 0612 
    [global::ProtoBuf.ProtoContract(Name = "SubscriptionStatusChanged")]
    public class SubscriptionStatusChanged : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Wraps one SubscriptionStatus under tag 1; null omits it and leaves an empty message.
        /// </summary>
        private SubscriptionStatus _subscription_status;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = "subscription_status", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public SubscriptionStatus subscription_status
        {
            get { return this._subscription_status; }
            set { this._subscription_status = value; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
#pragma warning restore 1591, 0612 
    #endregion

    #endregion
}
