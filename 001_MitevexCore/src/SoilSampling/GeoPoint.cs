namespace Mitevex.Core.SoilSampling
{
	/// <summary>
	/// A latitude/longitude pair in degrees.
	/// </summary>
	public class GeoPoint
	{
		public double Latitude { get; set; }
		public double Longitude { get; set; }

		public GeoPoint (double latitude, double longitude)
		{
			this.Latitude = latitude;
			this.Longitude = longitude;
		}
	}
}
