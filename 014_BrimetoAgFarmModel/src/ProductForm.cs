namespace Brimeto.Ag.FarmModel
{
    /// <summary>
    /// This is the formulation of a product (liquid, dry, etc) that determines
    /// its density.
    /// </summary>
    public enum ProductForm
    {
        /// <summary>
        /// Unknown
        /// </summary>
        Unknown = 0,
        /// <summary>
        /// Liquid
        /// </summary>
        Liquid = 1,
        /// <summary>
        /// Solid
        /// </summary>
        Solid = 2,
        /// <summary>
        /// Anhydrous
        /// </summary>
        Anhydrous = 3,
        /// <summary>
        /// Seed
        /// </summary>
        Seed = 4,
        /// <summary>
        /// Granular Seed
        /// </summary>
        GranularSeed = 5,

        /// <summary>Tank mix</summary>
        TankMix,

        /// <summary>Gas.</summary>
        Gas,

        /// <summary>Slurry.</summary>
        Slurry,

        /// <summary>Gel.</summary>
        Gel,

        /// <summary>Granules.</summary>
        Granule,

        /// <summary>Powder.</summary>
        Powder,

        /// <summary>Slurry with the solids held in suspension.</summary>
        SlurrySuspended,

        /// <summary>Slurry whose solids are not held in suspension.</summary>
        SlurryNonsuspended,

        /// <summary>Chemical.</summary>
        Chemical,

        /// <summary>Pellets or prills.</summary>
        Pellet_Prill,

        /// <summary>Solid coated with oil.</summary>
        Solid_with_Oil,

        /// <summary>Plants (transplants).</summary>
        Plants,

        /// <summary>Any other form (a known form that no member above names).</summary>
        Other,
    }
}
