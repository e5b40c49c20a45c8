/*
 * Carries any number of PresentationUnitOfMeasure entries in one message, one repeated tag-1 entry
 * each.
 */
namespace RallaRia.CommonDataFramework.Plugins.Protobuf.GS4_4600Plugin.CardModel.Models.Protobuf.preferences
{
    #region Based on GS4-4600 ADAPT XML Schema

    #region ProtoPreferences_v0_3_0.proto
#pragma warning disable 1591, 0612 
    [global::ProtoBuf.ProtoContract(Name = "PresentationUnitOfMeasureSync")]
    public class PresentationUnitOfMeasureSync : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Get-only and created with the object, so deserializing appends to it and the property is
        /// never null. An empty list writes no bytes, so an empty instance serializes to nothing
        /// unless extension data is present.
        /// </summary>
        private readonly global::System.Collections.Generic.List<PresentationUnitOfMeasure> _presentation_unit_of_measure = new global::System.Collections.Generic.List<PresentationUnitOfMeasure>();
        [global::ProtoBuf.ProtoMember(1, Name = "presentation_unit_of_measure", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<PresentationUnitOfMeasure> presentation_unit_of_measure
        {
            get { return _presentation_unit_of_measure; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
#pragma warning restore 1591, 0612 
    #endregion

    #endregion
}
