using System;

namespace RallaRia.CommonDataFramework.ObjectModel.Setup
{
    /// <summary>
    /// A setup item identified by a Guid.
    /// </summary>
    public class UniqueEntity : Entity
    {
        public Guid Id { get; set; }

        /// <summary>
        /// The Id as text; setting it parses the text back into the Id.
        /// </summary>
        public string StringGuid
        {
            get { return Id.ToString(); }
            set { Id = string.IsNullOrEmpty(value) ? Guid.Empty : Guid.Parse(value); }
        }
    }
}
