// Stand-in for the AgGateway ADAPT framework, which is not served: written from this project's callers only.

namespace AgGateway.ADAPT.ApplicationDataModel.Representations
{
    /// <summary>
    /// Who defines a representation's code.
    /// </summary>
    public enum RepresentationCodeSourceEnum
    {
        ADAPT,
        ADAPTCatalog,
        ISO11783_DDI
    }
}
