// Stand-in for the AgGateway ADAPT framework, which is not served: written from this project's callers only.

namespace AgGateway.ADAPT.ApplicationDataModel.Common
{
    /// <summary>
    /// The kind of value a unique id holds.
    /// </summary>
    public enum IdTypeEnum
    {
        String,
        LongInt,
        UUID
    }
}
