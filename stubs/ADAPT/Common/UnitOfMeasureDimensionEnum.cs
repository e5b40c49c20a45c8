// Stand-in for the AgGateway ADAPT framework, which is not served: written from this project's callers only.

namespace AgGateway.ADAPT.ApplicationDataModel.Common
{
    /// <summary>
    /// The physical dimension of a unit.
    /// </summary>
    public enum UnitOfMeasureDimensionEnum
    {
        AmountOfSubstance,
        Angle,
        Area,
        AreaChange,
        AreaPerVolume,
        CountPerArea,
        DimensionlessRatio,
        Force,
        Frequency,
        Humidity,
        Length,
        LengthPerCount,
        LengthSmall,
        Mass,
        MassDensity,
        MassFlowRate,
        MassPerArea,
        Pressure,
        Speed,
        TemperatureMeasure,
        Time,
        TimeStamp,
        Volume,
        VolumeFlowRate,
        VolumePerArea,
        VolumePerMass,
        VolumePerVolume
    }
}
