// Stand-in for the AgGateway ADAPT framework, which is not served: written from this project's callers only.

namespace AgGateway.ADAPT.ApplicationDataModel.Equipment
{
    /// <summary>
    /// The kind of connection between two devices.
    /// </summary>
    public enum ConnectorTypeEnum
    {
        None,
        Drawbar,
        PivotWagon,
        ThreePointHitch,
        TwoPointHitch
    }
}
