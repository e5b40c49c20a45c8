// Stand-in for the AgGateway ADAPT framework, which is not served: written from this project's callers only.

namespace AgGateway.ADAPT.ApplicationDataModel.Logistics
{
    /// <summary>
    /// The positioning source a shape was recorded with.
    /// </summary>
    public class GpsSource
    {
        public GpsSourceEnum SourceType { get; set; }
    }
}
