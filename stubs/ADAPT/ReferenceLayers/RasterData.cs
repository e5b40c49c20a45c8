// Stand-in for the AgGateway ADAPT framework, which is not served: written from this project's callers only.

namespace AgGateway.ADAPT.ApplicationDataModel.ReferenceLayers
{
    using AgGateway.ADAPT.ApplicationDataModel.Representations;

    /// <summary>
    /// The values of a raster layer for one representation, by column and row.
    /// </summary>
    public class RasterData<TRepresentation,TValue>
    {
        public TRepresentation Representation { get; set; }

        public TValue[,] Values { get; set; }
    }
}
