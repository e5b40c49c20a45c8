using System.Collections.Generic;

namespace RallaRia.Representation.RepresentationSystem
{
    /// <summary>
    /// A measured quantity, with the unit its values are given in by default.
    /// </summary>
    public class VariableRepresentation : Representation
    {
        public VariableRepresentation()
        {
            UnitOfMeasureDefaults = new List<UnitOfMeasurePreference>();
            UnitOfMeasurePreferences = new List<UnitOfMeasurePreference>();
        }

        /// <summary>
        /// The units a value of this quantity is usually given in; the first is the default.
        /// </summary>
        public List<UnitOfMeasurePreference> UnitOfMeasureDefaults { get; set; }

        /// <summary>
        /// Further units the user prefers for this quantity.
        /// </summary>
        public List<UnitOfMeasurePreference> UnitOfMeasurePreferences { get; set; }
    }
}
