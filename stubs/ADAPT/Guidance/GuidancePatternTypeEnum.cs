// Stand-in for the AgGateway ADAPT framework, which is not served: written from this project's callers only.

namespace AgGateway.ADAPT.ApplicationDataModel.Guidance
{
    /// <summary>
    /// The kind of guidance pattern.
    /// </summary>
    public enum GuidancePatternTypeEnum
    {
        AbLine,
        AbCurve,
        CenterPivot,
        Spiral
    }
}
