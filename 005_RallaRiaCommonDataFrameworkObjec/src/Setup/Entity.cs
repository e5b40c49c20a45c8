using System;

namespace RallaRia.CommonDataFramework.ObjectModel.Setup
{
    /// <summary>
    /// Members every setup item carries.
    /// </summary>
    public class Entity
    {
        public bool Active { get; set; }

        public DateTime LastModified { get; set; }

        public string Name { get; set; }

        public string SourceNode { get; set; }
    }
}
