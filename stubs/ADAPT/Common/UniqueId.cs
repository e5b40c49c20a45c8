// Stand-in for the AgGateway ADAPT framework, which is not served: written from this project's callers only.

namespace AgGateway.ADAPT.ApplicationDataModel.Common
{
    /// <summary>
    /// An id of an element in an outside system.
    /// </summary>
    public class UniqueId
    {
        public string Id { get; set; }

        public IdTypeEnum IdType { get; set; }

        public string Source { get; set; }

        public IdSourceTypeEnum SourceType { get; set; }
    }
}
