// Stand-in for the AgGateway ADAPT framework, which is not served: written from this project's callers only.

namespace AgGateway.ADAPT.ApplicationDataModel.Equipment
{
    /// <summary>
    /// Base of every device configuration.
    /// </summary>
    public abstract class DeviceConfiguration
    {
    }
}
