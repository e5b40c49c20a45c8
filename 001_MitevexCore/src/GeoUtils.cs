/*
 * Converts latitude and longitude in degrees to and from an integer grid built on a spherical
 * Mercator projection, and shifts grid points by distances in metres. lonToX and latToY turn
 * degrees into metres, scale by 50 and offset by 1,050,000,000. xToLon and yToLat undo those
 * steps, and MoveEast and MoveNorth go through both directions.
 */
using System;
using Newtonsoft.Json;

namespace Mitevex.Core
{
	public class GeoUtils
	{
		public const int MeanRadiusOfEarth = 6370997;
		/// <summary>
		/// Metres per degree of arc on a sphere of MeanRadiusOfEarth (2π·6370997/360); the 50
		/// variant is this value times 50.
		/// </summary>
		public const double degreesToMeterFactor = 111194.874284681;
		public const double degreesToMeterFactor50 = 5.55974371423405e6;
		public const double FeetPerMeter = 3.280839895;
		public const double FeetPerMile = 5280;
		public const double MetrePerMile = 1609.344;
		public const int MetrePerKm = 1000;      // a Kilometre is how many Metres?
		public const double AcrePerHectare = 2.4710538; 

		public static bool IsLatLongValid(double GpsLat, double GpsLong)
		{
			bool returnStatus;
			returnStatus = false;

			if ((GpsLat >= -90) && (GpsLat <= 90) && (GpsLong >= -180) && (GpsLong <= 180))
			{
				returnStatus = true;
			}
			return (returnStatus);
		}

		public static int MoveEast(CPoint mPoint, double Dist)
		{
			double gLat;
			double gLong;

			gLat = yToLat(mPoint.iY);
			gLong = xToLon(mPoint.iX);

			// Dist in metres becomes an angle, widened by dividing by cos(lat) away from the
			// equator; for example, 1000 m at latitude 0 adds about 0.0090°.
			gLong = gLong + RadianToDegrees(Dist / MeanRadiusOfEarth / System.Math.Cos(DegreesToRadian(gLat)));
			if (gLong > 180)
				gLong = gLong - 360;
			if (gLong < -180)
				gLong = gLong + 360;
			return ((int)lonToX(gLong));
		}

		public static int MoveNorth(CPoint mPoint, double Dist)
		{
			double gLat;

			gLat = yToLat(mPoint.iY);

			gLat = gLat + RadianToDegrees(Dist / MeanRadiusOfEarth);
			// Past a pole the latitude becomes ±85°, where the Mercator term in latToY is still
			// finite.
			if (gLat > 90)
				gLat = 85;
			if (gLat < -90)
				gLat = -85;
			return ((int)latToY(gLat));
		}

		/// <summary>
		/// Rounds half away from zero: Round(2.5, 0) gives 3 and Round(-2.5, 0) gives -3.
		/// </summary>
		private static double Round(double Value, int Decimals)
		{
			double Rounder = System.Math.Pow(10, Decimals);
			long Result;
			if (Value > 0)
				Result = (long)(Value * Rounder + 0.5);
			else
				Result = (long)(Value * Rounder - 0.5);

			return Result / Rounder;
		}

		public static long latToY(double dLat)
		{
			int sign = 1;
			if (dLat < 0)
				sign = -1;
			double radvalue = DegreesToRadian(System.Math.Abs(dLat));

			double dY = RadianToDegrees(System.Math.Log(System.Math.Tan(System.Math.PI / 4.0 + radvalue / 2.0))) * dDegreesToMetersFactor;

			if (dY > lMaxMeters)
			{
				return ((long)(sign * lMaxMeters));
			}
			dY = System.Math.Round(sign * dY);
			// Y = 1,050,000,000 − 50·metres, so Y decreases northward, and latitude 0 maps to
			// 1,050,000,000.
			dY = 1050000000 - (dY * 50);
			return ((long)Round(dY, 0));
		}

		public static long lonToX(double dLon)
		{
			double dX = dLon * dDegreesToMetersFactor;
			double X;
			if (dX > lMaxMeters)
				return (lMaxMeters);
			else if (dX < lMinMeters)
				return (lMinMeters);

			dX = System.Math.Round(dX);
			// For example, longitude 1° gives 111195 m after rounding, so X = 1,055,559,750.
			X = (dX * 50) + 1050000000;
			return ((long)Round(X, 0));
		}

		public static double xToLon(long dX)
		{
			double dLon;

			dLon = (dX - 1050000000) / 50.0 / dDegreesToMetersFactor;
			return dLon;
		}

		public static double yToLat(long dY)
		{
			double dLat;

			// Inverse Mercator: atan(sinh(y)) recovers the latitude in radians.
			dLat = System.Math.Atan(System.Math.Sinh(DegreesToRadian(
					(1050000000 - dY) / 50.0 / dDegreesToMetersFactor
					))); // radians
			dLat = RadianToDegrees(dLat);
			return dLat;
		}

		public static double RadianToDegrees(double radians)
		{
			return (radians * (180.0 / System.Math.PI));
		}

		public static double DegreesToRadian(double angle)
		{
			return (angle / 180.0 * System.Math.PI);
		}

		public const double dDegreesToMetersFactor = 111194.87428468118;
		public static long lMaxMeters = Int32.MaxValue;
		/// <summary>
		/// Declared after lMaxMeters, so it initialises to Int32.MinValue.
		/// </summary>
		public static long lMinMeters = -lMaxMeters - 1;
	}
}
