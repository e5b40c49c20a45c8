// Stand-in for the AgGateway ADAPT framework, which is not served: written from this project's callers only.

namespace AgGateway.ADAPT.ApplicationDataModel.Representations
{
    /// <summary>
    /// A representation of enumeration members.
    /// </summary>
    public class EnumeratedRepresentation : Representation
    {
    }
}
