// Stand-in for the FODM host's COM type library (MapShots.COM.FODM), which can't be had: third version of a sensor, with named states
namespace MapShots.COM.FODM
{
    /// <summary>
    /// Third version of a sensor, with named states.
    /// </summary>
    public interface IfoSensor3 : IfoSensor
    {
        IfoSensorStates SensorStates { get; }
    }
}
