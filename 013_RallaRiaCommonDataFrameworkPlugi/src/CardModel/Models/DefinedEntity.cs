namespace RallaRia.CommonDataFramework.Plugins.Protobuf.GS4_4600Plugin.CardModel.Models
{
    /// <summary>
    /// Entity linked to a defined type (Id is stored as a long)
    /// </summary>
    public class DefinedEntity : Entity
    {
        /// <summary>
        /// REQUIRED
        /// </summary>
        public long Id { get; set; }
    }
}
