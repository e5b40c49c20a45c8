/*
 * A tank mix: one carrier component, a list of further components, a lock flag, a material form
 * and a solution rate.
 */
using System.Collections.Generic;
using RallaRia.Representation.RepresentationSystem;

namespace RallaRia.CommonDataFramework.ObjectModel.Setup
{
    /// <summary>
    /// A tank mix: a carrier and its components.
    /// </summary>
    public class ProductMix : UniqueEntity
    {
        public ProductMixComponent Carrier { get; set; }

        public List<ProductMixComponent> Components { get; set; }

        public bool? IsLocked { get; set; }

        /// <summary>
        /// Each Specified flag is separate from its value, and setting one does not set the other.
        /// </summary>
        public bool IsLockedSpecified { get; set; }

        public MaterialClassification MaterialClassification { get; set; }

        public bool MaterialClassificationSpecified { get; set; }

        public VariableNumber SolutionRate { get; set; }
    }
}
