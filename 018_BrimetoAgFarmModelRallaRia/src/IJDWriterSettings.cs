/*
 * Read-only view of the profile name and grid setup used when writing.
 */
namespace Brimeto.Ag.FarmModel.RallaRia
{
    using Brimeto.Ag.FarmModel.Rasterization;


    internal interface IJDWriterSettings
    {
        RasterizationSetup RasterizationSetup { get; }

        string ProfileName { get; }
    }
}
