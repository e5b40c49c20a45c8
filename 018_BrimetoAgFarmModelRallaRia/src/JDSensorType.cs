/*
 * Names seven kinds of sensor value, including heading, elevation, distance, duration and width.
 */
namespace Brimeto.Ag.FarmModel.RallaRia
{
    enum JDSensorType
    {
        Sensor,
        Heading,
        Elevation,
        Distance,
        Duration,
        Engaged,
        Width
    }
}
