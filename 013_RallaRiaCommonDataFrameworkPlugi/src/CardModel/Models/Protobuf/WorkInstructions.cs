/*
 * Wraps a single optional instruction string under tag 1, written only when non-null, and keeps
 * any unknown tags read from the wire in its extension object.
 */
namespace RallaRia.CommonDataFramework.Plugins.Protobuf.GS4_4600Plugin.CardModel.Models.Protobuf
{
    #region Based on GS4-4600 ADAPT XML Schema

    #region ProtoBufServer.proto
#pragma warning disable 1591, 0612 
    [global::ProtoBuf.ProtoContract(Name = "WorkInstructions")]
    public class WorkInstructions : global::ProtoBuf.IExtensible
    {
        private string _instruction_text;
        /// <summary>
        /// Sent as UTF-8 length-prefixed text under tag 1; null leaves the tag out.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = "instruction_text", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string instruction_text
        {
            get { return this._instruction_text; }
            set { this._instruction_text = value; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
#pragma warning restore 1591, 0612 
    #endregion

    #endregion
}
