using System;

namespace Brimeto.Ag.FarmModel
{
    /// <summary>
    /// DefaultUnitsAttribute is used to attach a Units instance to any field or property
    /// in order to define the unit of measurement that should be used as a default.
    /// </summary>
    internal class DefaultUnitsAttribute : Attribute
    {
        /// <summary>
        /// Constructs a DefaultUnitsAttribute using the given units.
        /// </summary>
        internal DefaultUnitsAttribute(Units units)
        {
            // Read back through GetAttribute on an enum field or a member.
            this.Units = units;
        }

        /// <summary>
        /// Returns the default Units used.
        /// </summary>
        public Units Units { get; private set; }
    }
}
