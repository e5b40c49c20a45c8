// Stand-in for the AgGateway ADAPT framework, which is not served: written from this project's callers only.

namespace AgGateway.ADAPT.ApplicationDataModel.Equipment
{
    /// <summary>
    /// The kind of hitch.
    /// </summary>
    public enum HitchTypeEnum
    {
        Unknown,
        Other,
        Pivot,
        ThreePoint,
        TwoPoint
    }
}
