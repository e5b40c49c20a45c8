// Stand-in for the AgGateway ADAPT framework, which is not served: written from this project's callers only.

namespace AgGateway.ADAPT.ApplicationDataModel.MITEVEX
{
    /// <summary>
    /// An error found while validating data.
    /// </summary>
    public interface IError
    {
    }
}
