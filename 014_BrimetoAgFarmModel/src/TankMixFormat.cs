namespace Brimeto.Ag.FarmModel
{
    /// <summary>
    /// How a tank mix is expressed. UNKNOWN is 0, the default value of an unset field.
    /// </summary>
    public enum TankMixFormat
    {
        UNKNOWN,

        Quantity,

        Rate
    }
}
