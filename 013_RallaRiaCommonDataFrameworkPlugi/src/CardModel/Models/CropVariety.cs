/*
 * Extends Product with the data for one variety: its Crop, a list of seed weights, a color and
 * color space, and treatment and GMO flags.
 */
using System.Collections.Generic;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.GS4_4600Plugin.CardModel.Models
{
    public class CropVariety : Product
    {
        public List<VariableNumberRepresentation> SeedWeight { get; set; }

        public Crop Crop { get; set; }

        /// <summary>
        /// These flags are nullable, so an unknown value stays distinct from false.
        /// </summary>
        public bool? IsTreated { get; set; }

        public bool? IsGMO { get; set; }

        public long? ColorSpace { get; set; }

        public string Color { get; set; }
    }
}
