namespace Brimeto.Ag.FarmModel.AgLeader
{
    /// <summary>
    /// Numeric values are the device data codes written out for each measurement, so they must not
    /// be renumbered.
    /// </summary>
    internal enum MessageDDI : int
    {
        // Applied
        ApplicationVolumePerTime = 37,
        ApplicationMassPerTime = 42,
        ApplicationCountPerTime = 47,
        VolumeContent = 72,
        MassContent = 75,
        CountContent = 78,
        ApplicationTotalVolume = 80,
        ApplicationTotalMass = 81,
        ApplicationTotalCount = 82,
        // End Applied

        // Harvest
        YieldMassPerTime = 87,
        /// <summary>
        /// Codes are not contiguous; each one is the fixed number for its measurement rather than a
        /// position in a sequence.
        /// </summary>
        YieldTotalMass = 90,
        CropMoisture = 99,
        YieldTotalDryMass = 183,
        // End Harvest

        Population = 60000
    }
}
