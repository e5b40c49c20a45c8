// Stand-in for the AgGateway ADAPT framework, which is not served: written from this project's callers only.

namespace AgGateway.ADAPT.ApplicationDataModel.Guidance
{
    /// <summary>
    /// How a pattern extends beyond its points.
    /// </summary>
    public enum GuidanceExtensionEnum
    {
        None
    }
}
