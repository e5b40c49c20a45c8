using System;
using System.Collections.Generic;
using System.Globalization;
using System.Xml.Linq;

namespace Brimeto.Ag.FarmModel.TaskData.Brimeto
{
	/// <summary>
	/// Yield calibration used in a Brimeto task
	/// </summary>
	public class BrimetoYieldCalibration
	{
		/// <summary>
		/// Creates a new instance of this class based on a known XElement
		/// </summary>
		/// <param name="element">An XElement containing yield calibration information</param>
		public BrimetoYieldCalibration(XElement element)
		{
			// Missing child elements give null strings, and an unparsable time leaves Time as
			// default(DateTime).
			if (element == null)
				throw new ArgumentNullException("element");

			Name = (string)element.Element("name");
			Crop = (string)element.Element("crop");
			Operator = (string)element.Element("operator");
			SensorSerialNumber = (string)element.Element("YM_sensor_SN");
			SensorType = (string)element.Element("YM_sensor_type");

			DateTime time;
			if (DateTime.TryParse((string)element.Element("time"), CultureInfo.InvariantCulture, DateTimeStyles.None, out time))
				Time = time;

			// Loads and Curve are never null, and are empty when their elements are absent.
			Loads = new List<BrimetoYieldCalibrationLoad>();
			var loadsElement = element.Element("loads");
			if (loadsElement != null)
			{
				foreach (var load in loadsElement.Elements("load"))
				{
					Loads.Add(new BrimetoYieldCalibrationLoad(load));
				}
			}

			Curve = new List<BrimetoYieldCalibrationPoint>();
			var pointsElement = element.Element("curve");
			if (pointsElement != null)
			{
				foreach (var point in pointsElement.Elements("point"))
				{
					Curve.Add(new BrimetoYieldCalibrationPoint(point));
				}
			}
		}

		public string Name { get; private set; }
		public DateTime Time { get; private set; }
		public string Crop { get; private set; }
		public string Operator { get; private set; }
		public string SensorSerialNumber { get; private set; }
		public string SensorType { get; private set; }
		public IList<BrimetoYieldCalibrationLoad> Loads { get; private set; }
		public IList<BrimetoYieldCalibrationPoint> Curve { get; private set; }
	}

	/// <summary>
	/// A load used by a yield calibration in a Brimeto task
	/// </summary>
	public class BrimetoYieldCalibrationLoad
	{
		/// <summary>
		/// Creates a new instance of this class based on a known XElement
		/// </summary>
		/// <param name="element">An XElement containing yield calibration load information</param>
		public BrimetoYieldCalibrationLoad(XElement element)
		{
			if (element == null)
				throw new ArgumentNullException("element");

			Name = element.StringAttribute("name");

			// The explicit double cast throws FormatException on text that is not numeric. An
			// absent element leaves the value at 0.
			var actual = element.Element("actual");
			if (actual != null)
				Actual = (double)actual;

			var measured = element.Element("measured");
			if (measured != null)
				Measured = (double)measured;
		}

		public string Name { get; private set; }
		public double Actual { get; private set; }
		public double Measured { get; private set; }
	}

	/// <summary>
	/// A point along the curve in a yield calibration used in a Brimeto task
	/// </summary>
	public class BrimetoYieldCalibrationPoint
	{
		/// <summary>
		/// Creates a new instance of this class based on a known XElement
		/// </summary>
		/// <param name="element">An XElement containing yield calibration curve point information</param>
		public BrimetoYieldCalibrationPoint(XElement element)
		{
			if (element == null)
				throw new ArgumentNullException("element");

			// Id is read from an attribute, while Actual and Measured are read from child
			// elements.
			Id = element.IntegerAttribute("id");

			var actual = element.Element("actual");
			if (actual != null)
				Actual = (double)actual;

			var measured = element.Element("measured");
			if (measured != null)
				Measured = (double)measured;
		}

		public int Id { get; private set; }
		public double Actual { get; private set; }
		public double Measured { get; private set; }
	}
}
