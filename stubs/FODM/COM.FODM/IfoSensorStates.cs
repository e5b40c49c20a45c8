// Stand-in for the FODM host's COM type library (MapShots.COM.FODM), which can't be had: the named states of a sensor
namespace MapShots.COM.FODM
{
    /// <summary>
    /// The named states of a sensor.
    /// </summary>
    public interface IfoSensorStates
    {
        void Create(string key, string name, int state, double value);
    }
}
