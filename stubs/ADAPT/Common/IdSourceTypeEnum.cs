// Stand-in for the AgGateway ADAPT framework, which is not served: written from this project's callers only.

namespace AgGateway.ADAPT.ApplicationDataModel.Common
{
    /// <summary>
    /// The kind of name a unique id's source has.
    /// </summary>
    public enum IdSourceTypeEnum
    {
        URI
    }
}
