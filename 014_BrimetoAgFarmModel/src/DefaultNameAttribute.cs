using System;

namespace Brimeto.Ag.FarmModel
{
    /// <summary>
    /// DefaultNameAttribute is used to attach a default name to an enum value or a field.
    /// </summary>
    internal class DefaultNameAttribute: Attribute
    {
        /// <summary>
        /// Constructs a DefaultNameAttribute with the given default name.
        /// </summary>
        internal DefaultNameAttribute(string name)
        {
            // Read back through GetAttribute on an enum field.
            this.Name = name;
        }

        /// <summary>
        /// Returns the default as a string
        /// </summary>
        public string Name { get; private set; }
    }
}
