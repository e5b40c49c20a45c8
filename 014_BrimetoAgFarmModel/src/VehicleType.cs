namespace Brimeto.Ag.FarmModel
{
    /// <summary>
    /// The VehicleType value is an optional value that can
    /// be set by the application or left to a default of Unknonw.
    /// This should not be confused/combined with the VehicleType
    /// property of the Equipment value.  
    /// </summary>
    public enum VehicleType
    {
        /// <summary>
        /// Could not be set.
        /// </summary>
        Unknown,

        /// <summary>
        /// Tenders, 
        /// </summary>
        Application,

        /// <summary>
        /// Planting and seeding machines.
        /// </summary>
        PlantSeed,

        /// <summary>
        /// Tillage and other land preparation.
        /// </summary>
        Preparation,

        /// <summary>
        /// Tractors as per ISOAgLib specification.
        /// </summary>
        Tractor,

        /// <summary>
        /// Other/Trailer as per ISOAGLib specification.
        /// </summary>
        Other,

        /// <summary>
        /// Harvesting machines.
        /// </summary>
        Harvest,

        /// <summary>
        /// Vehicles that move material.
        /// </summary>
        Transport,

        /// <summary>
        /// Maintenance vehicles.
        /// </summary>
        Maintenance,

        /// <summary>
        /// Hay equipment. Unknown is 0 and is the default, and members are numbered by order, so
        /// new kinds belong at the end.
        /// </summary>
        Hay,

        /// <summary>Self-propelled implement.</summary>
        Implement,
    }
}
