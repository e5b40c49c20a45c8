// Stand-in for the AgGateway ADAPT framework, which is not served: written from this project's callers only.

namespace AgGateway.ADAPT.ApplicationDataModel.Logistics
{
    /// <summary>
    /// The kind of positioning source.
    /// </summary>
    public enum GpsSourceEnum
    {
        Unknown,
        DesktopGeneratedData,
        Drawn,
        ManualInput,
        Other,
        SimulateMode,
        WelveliaRTK,
        WelveliaRTKX,
        WelveliaSF1,
        WelveliaSF2,
        WelveliaWAAS
    }
}
