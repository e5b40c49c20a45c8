using System;

namespace Mitevex.Core
{
	/// <summary>
	/// Polar form of a CPoint vector. dAngle is in radians from the positive X axis, counter
	/// clockwise, within 0 to 2π.
	/// </summary>
	public class PolarCoord
	{
		public double dAngle;

		public PolarCoord (CPoint point)
		{
			dAngle = Math.Atan2 (point.iY, point.iX);
			if (dAngle < 0)
				dAngle += 2 * Math.PI;
		}
	}
}
