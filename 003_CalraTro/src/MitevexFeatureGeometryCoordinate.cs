/*
 * One latitude and longitude point within a feature geometry.
 */
namespace CalraTro
{
    public class MitevexFeatureGeometryCoordinate
    {
        #region Properties

        public double Latitude { get; set; }
        public double Longitude { get; set; }

        #endregion
    }
}
