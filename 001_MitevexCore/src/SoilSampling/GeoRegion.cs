using System.Collections.Generic;

namespace Mitevex.Core.SoilSampling
{
	/// <summary>
	/// A field polygon given by its vertices in degrees.
	/// </summary>
	public class GeoRegion
	{
		public List<GeoPoint> Vertices { get; set; }

		public GeoRegion (List<GeoPoint> vertices)
		{
			this.Vertices = vertices;
		}

		/// <summary>
		/// Ray-casting test: true when the point lies inside the polygon.
		/// </summary>
		public bool PointInPolygon (GridPoint point)
		{
			bool inside = false;
			for (int i = 0, j = Vertices.Count - 1; i < Vertices.Count; j = i++)
			{
				var a = Vertices [i];
				var b = Vertices [j];
				if ((a.Latitude > point.Latitude) != (b.Latitude > point.Latitude) &&
					point.Longitude < (b.Longitude - a.Longitude) * (point.Latitude - a.Latitude) / (b.Latitude - a.Latitude) + a.Longitude)
				{
					inside = !inside;
				}
			}
			return inside;
		}
	}
}
