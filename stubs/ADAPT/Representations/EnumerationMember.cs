// Stand-in for the AgGateway ADAPT framework, which is not served: written from this project's callers only.

namespace AgGateway.ADAPT.ApplicationDataModel.Representations
{
    /// <summary>
    /// One member of an enumerated representation.
    /// </summary>
    public class EnumerationMember
    {
        public int Code { get; set; }

        public string Value { get; set; }
    }
}
