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
        Rodenticide
    }
}
