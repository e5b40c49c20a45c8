using System.Collections.Generic;
using Mitevex.Core.SoilSampling;

namespace Mitevex.Core.ViewModel
{
	/// <summary>
	/// The working grid of a soil sampling job: the cells, their centres, the field polygon, the
	/// first and last rows and columns with visible points, and the points sampled or walked so
	/// far.
	/// </summary>
	public class GridContainerViewModel
	{
		/// <summary>
		/// Cells indexed [row, column].
		/// </summary>
		public GridObject[,] TotalGridObjects { get; set; }
		public List<GeoPointInfo> CenterGridPoints { get; set; }
		/// <summary>
		/// Centre of rotation of the grid.
		/// </summary>
		public GeoPoint Origin { get; set; }
		public GeoRegion PolygonGeoRegion { get; set; }
		/// <summary>
		/// Distance between grid points in metres.
		/// </summary>
		public double GridSpacing { get; set; }
		public int FirstVisibleRow { get; set; }
		public int LastVisibleRow { get; set; }
		public int FirstVisibleColumn { get; set; }
		public int LastVisibleColumn { get; set; }
		public List<GridPoint> SampledPoints { get; set; }
		public List<GridPoint> TraversePathPoints { get; set; }

		public GridContainerViewModel ()
		{
			CenterGridPoints = new List<GeoPointInfo> ();
			SampledPoints = new List<GridPoint> ();
			TraversePathPoints = new List<GridPoint> ();
		}
	}
}
