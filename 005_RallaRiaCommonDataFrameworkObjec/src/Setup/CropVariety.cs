/*
 * Holds a seed product tied to its crop, with its GMO, colour and treatment details.
 */
using System.Collections.Generic;
using RallaRia.Representation.RepresentationSystem;

namespace RallaRia.CommonDataFramework.ObjectModel.Setup
{
    /// <summary>
    /// A variety (seed product) of a crop.
    /// </summary>
    public class CropVariety : Product
    {
        public Crop Crop { get; set; }

        public bool? IsGMO { get; set; }

        public bool IsGMOSpecified { get; set; }

        public string Color { get; set; }

        public long? ColorSpace { get; set; }

        public bool? IsTreated { get; set; }

        /// <summary>
        /// A list, so several seed weights can be held, each with its own unit.
        /// </summary>
        public List<VariableNumber> SeedWeight { get; set; }
    }
}
