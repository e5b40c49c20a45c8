namespace Mitevex.Core
{
	/// <summary>
	/// A point, or the vector between two points, on the integer grid of GeoUtils.
	/// </summary>
	public class CPoint
	{
		public int iX;
		public int iY;

		public CPoint (int x, int y)
		{
			this.iX = x;
			this.iY = y;
		}
	}
}
