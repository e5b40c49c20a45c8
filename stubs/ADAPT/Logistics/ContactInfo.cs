// Stand-in for the AgGateway ADAPT framework, which is not served: written from this project's callers only.

namespace AgGateway.ADAPT.ApplicationDataModel.Logistics
{
    /// <summary>
    /// Contact details.
    /// </summary>
    public class ContactInfo
    {
    }
}
