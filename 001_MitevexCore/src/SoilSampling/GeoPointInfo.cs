namespace Mitevex.Core.SoilSampling
{
	/// <summary>
	/// The generated centre of one grid cell: its position, the cell it belongs to and the number
	/// of the point within that cell.
	/// </summary>
	public class GeoPointInfo
	{
		public double latitude { get; set; }
		public double longitude { get; set; }
		public Index pointIndex { get; set; }
		public int pointOrderNumber { get; set; }
	}
}
