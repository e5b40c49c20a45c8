// Stand-in for the AgGateway ADAPT framework, which is not served: written from this project's callers only.

namespace AgGateway.ADAPT.ApplicationDataModel.Equipment
{
    /// <summary>
    /// The axle a machine's offsets are measured from.
    /// </summary>
    public enum OriginAxleLocationEnum
    {
        Front,
        Rear
    }
}
