namespace Brimeto.Ag.FarmModel
{
    /// <summary>
    /// How a tank mix is expressed. UNKNOWN is 0, the default value of an unset field.
    /// </summary>
    public enum TankMixFormat
    {
        UNKNOWN,

        Quantity,

        Rate,

        /// <summary>Ingredient amounts given per amount of carrier fluid.</summary>
        Amount_Per_Fluid,

        /// <summary>Ingredients given as percent by volume.</summary>
        PercentByVolume,

        /// <summary>Grams of each ingredient per kilogram of mix.</summary>
        GramPerKg,
    }
}
