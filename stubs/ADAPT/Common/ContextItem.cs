// Stand-in for the AgGateway ADAPT framework, which is not served: written from this project's callers only.

namespace AgGateway.ADAPT.ApplicationDataModel.Common
{
    /// <summary>
    /// A code/value pair attached to an element.
    /// </summary>
    public class ContextItem
    {
        public string Code { get; set; }

        public string Value { get; set; }
    }
}
