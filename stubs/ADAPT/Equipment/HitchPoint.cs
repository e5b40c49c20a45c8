// Stand-in for the AgGateway ADAPT framework, which is not served: written from this project's callers only.

namespace AgGateway.ADAPT.ApplicationDataModel.Equipment
{
    using AgGateway.ADAPT.ApplicationDataModel.Common;
    using AgGateway.ADAPT.ApplicationDataModel.CommonTypes;

    /// <summary>
    /// A hitch point of a device.
    /// </summary>
    public class HitchPoint
    {
        public CompoundIdentifier Id { get; set; } = CompoundIdentifierFactory.Instance.Create();

        public HitchTypeEnum HitchTypeEnum { get; set; }
    }
}
