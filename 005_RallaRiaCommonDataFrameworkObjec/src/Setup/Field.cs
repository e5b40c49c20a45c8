/*
 * Holds a field's area, its owning client and farm, and the prescription layers drawn over it; all
 * members are plain settable properties.
 */
using System.Collections.Generic;
using RallaRia.Representation.RepresentationSystem;

namespace RallaRia.CommonDataFramework.ObjectModel.Setup
{
    /// <summary>
    /// A field of a farm.
    /// </summary>
    public class Field : UniqueEntity
    {
        public VariableNumber Area { get; set; }

        public Client Client { get; set; }

        public Farm Farm { get; set; }

        public List<PrescriptionLayer> PrescriptionLayers { get; set; }
    }
}
