using System;
using System.Collections.Generic;

namespace Mitevex.Core
{
	/// <summary>
	/// Keeps the  Latitude and Longitude value of point
	/// </summary>
	public class BoundaryPoint
	{
		/// <summary>
		/// Latitude
		/// </summary>
		public Double lat;

		/// <summary>
		/// Longitude
		/// </summary>
		public Double lon;

		/// <summary>
		/// Latitude
		/// </summary>
		public Double offsetLat;

		/// <summary>
		/// Longitude
		/// </summary>
		public Double offsetLon;

		/// <summary>
		/// Normalize Longitude
		/// </summary>
		public int iX;

		/// <summary>
		/// Normalize Latitude
		/// </summary>
		public int iY;

		/// <summary>
		/// Normalize offset value
		/// </summary>
		public int iOffset;

		/// <summary>
		/// Normalize X offset value
		/// </summary>
		public int iOffsetX;

		/// <summary>
		/// Normalize Y offset value
		/// </summary>
		public int iOffsetY;

		/// <summary>
		/// Initializes a new instance of the class.
		/// </summary>
		public BoundaryPoint ()
		{
		}

		/// <summary>
		/// Initializes a new instance of the class.
		/// </summary>
		/// <param name="latitude">Latitude Value</param>
		/// <param name="longitude">Longitude Value</param>
		public BoundaryPoint (Double latitude, Double longitude)
		{     
			lat = latitude;
			lon = longitude;
		}

		public CPoint getoffsetCoordinates ()
		{
			// Offsets of 0 and 0 count as no offset, so the normalized iX, iY point is returned
			// instead.
			if (iOffsetX == 0 && iOffsetY == 0) {
				return new CPoint (iX, iY);
			} else {
				return new CPoint (iOffsetX, iOffsetY);
			}
		}

		/// <summary>
		/// Points are equal when lat and lon match exactly; offsets and normalized values are
		/// ignored.
		/// </summary>
		public override bool Equals (Object obj)
		{
			if (obj is BoundaryPoint) {
				BoundaryPoint obj1 = (BoundaryPoint)obj;
				return (lat.Equals (obj1.lat))
					&& (lon.Equals (obj1.lon));
			}
			return false;
		}
	}

	/// <summary>
	/// A boundary made of one outer ring of points plus any number of inner rings.
	/// </summary>
	public class BoundaryPolygon
	{
		public static string DefaultLineColor = "#FF8DE6C8";
		public static string DefaultFillColor = string.Empty;

		public List<BoundaryPoint> OuterPolygonPoints;

		public List<List<BoundaryPoint>> InnerPolygonList;

		public string polygonId;

		public BoundaryPolygon ()
		{
			// Both lists start empty, so callers can add points without null checks.
			OuterPolygonPoints = new List<BoundaryPoint> ();
			InnerPolygonList = new List<List<BoundaryPoint>> ();
			polygonId = null;
			LineColor = DefaultLineColor;
			// The static defaults are copied at construction, so changing them later affects only
			// polygons created afterward.
			FillColor = DefaultFillColor;
		}

		public string LineColor { get; set; }

		public string FillColor { get; set; }
	}
}
