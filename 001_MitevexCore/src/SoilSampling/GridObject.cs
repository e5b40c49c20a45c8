using System.Collections.Generic;

namespace Mitevex.Core.SoilSampling
{
	/// <summary>
	/// One cell of the sampling grid with its points.
	/// </summary>
	public class GridObject
	{
		public List<GridPoint> GridPoints { get; set; }

		public GridObject ()
		{
			GridPoints = new List<GridPoint> ();
		}
	}
}
