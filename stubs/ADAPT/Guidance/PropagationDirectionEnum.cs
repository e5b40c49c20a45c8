// Stand-in for the AgGateway ADAPT framework, which is not served: written from this project's callers only.

namespace AgGateway.ADAPT.ApplicationDataModel.Guidance
{
    /// <summary>
    /// Where parallel passes of a pattern are laid.
    /// </summary>
    public enum PropagationDirectionEnum
    {
        RightOnly
    }
}
