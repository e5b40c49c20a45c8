namespace Brimeto.Ag.FarmModel
{
    /// <summary>
    /// Chemical type
    /// </summary>
    public enum ChemicalType
    {
        /// <summary>
        /// Only UNKNOWN has an explicit value; the rest count up from 1 in order, so inserting or
        /// reordering members changes their stored numbers.
        /// </summary>
        UNKNOWN = 0,
        Adjuvent,
        Fungicide,
        Growth_Regulator,
        Herbicide,
        Insecticide,
        Nematicide,
        Other,
        Rodenticide,

        /// <summary>Desiccant that dries the crop before harvest.</summary>
        Desiccant,

        /// <summary>Fertilizer applied as a chemical product.</summary>
        Fertilizer,

        /// <summary>Lime or micronutrient soil amendment.</summary>
        Lime,

        /// <summary>Miticide against mites.</summary>
        Miticide,

        /// <summary>Seed or seed treatment.</summary>
        Seed,

        /// <summary>Additive.</summary>
        Additive,

        /// <summary>Carrier (water or other fluid that a mix is made up in).</summary>
        Carrier,

        /// <summary>Nitrogen stabilizer.</summary>
        NitrogenStabilizer,
    }
}
