/*
 * Exposes two read-write settings: a rasterization setup and a monitor compatibility level.
 */
namespace Brimeto.Ag.FarmModel.AgLeader
{
    internal interface IALWriterSettings
    {
        Brimeto.Ag.FarmModel.Rasterization.RasterizationSetup RasterizationSetup { get; set; }

        MonitorCompatibility MonitorCompatibility { get; set; }
    }
}
