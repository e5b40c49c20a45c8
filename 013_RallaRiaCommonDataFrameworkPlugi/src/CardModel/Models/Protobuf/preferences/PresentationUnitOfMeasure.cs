/*
 * Pairs an optional representation-type enum with an optional domain id string under tags 1 and 2,
 * each written only when non-null; PresentationUnitOfMeasureSync carries lists of these.
 */
namespace RallaRia.CommonDataFramework.Plugins.Protobuf.GS4_4600Plugin.CardModel.Models.Protobuf.preferences
{
    #region Based on GS4-4600 ADAPT XML Schema

    #region ProtoPreferences_v0_3_0.proto
#pragma warning disable 1591, 0612 
    [global::ProtoBuf.ProtoContract(Name = "PresentationUnitOfMeasure")]
    public class PresentationUnitOfMeasure : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Has no initializer, so it stays null when tag 1 is absent, unlike members elsewhere that
        /// start at a named enum value.
        /// </summary>
        private EUnitRepresentationType? _rep_type;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = "rep_type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public EUnitRepresentationType? rep_type
        {
            get { return this._rep_type; }
            set { this._rep_type = value; }
        }

        private string _domain_id;
        /// <summary>
        /// Held as a string here, while SetPointProperty's rep_domain_id is a uint.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = "domain_id", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string domain_id
        {
            get { return this._domain_id; }
            set { this._domain_id = value; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
#pragma warning restore 1591, 0612 
    #endregion

    #endregion
}
