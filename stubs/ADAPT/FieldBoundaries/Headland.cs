// Stand-in for the AgGateway ADAPT framework, which is not served: written from this project's callers only.

namespace AgGateway.ADAPT.ApplicationDataModel.FieldBoundaries
{
    /// <summary>
    /// A headland of a field boundary.
    /// </summary>
    public abstract class Headland
    {
        public string Description { get; set; }
    }
}
