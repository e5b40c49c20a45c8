using System;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.GS4_4600Plugin.CardModel.Models
{
    /// <summary>
    /// Entity linked to the a unique type (Id is stored in the object kind root as a guid)
    /// </summary>
    public class UniqueEntity : Entity
    {
        /// <summary>
        /// REQUIRED
        /// </summary>
        public Guid Id { get; set; }
    }
}
