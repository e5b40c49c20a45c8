/*
 * Reads one load-statistics XML element into a set of recorded values and actual (user-entered)
 * values, then settles which of the two each public quantity exposes. Each child element is read
 * from its "value" attribute. A missing element gives -1 for numbers, null for strings and false
 * for flags, and a negative number is then taken to mean "not entered". The constructor fills the
 * raw fields first and copies the actual values into the public properties. Where an actual value
 * is negative, it falls back to the recorded values pair by pair. WetVolume and Area are
 * recomputed on every read from those settled properties.
 */
using System.IO;
using System.Linq;
using System.Xml.Linq;

namespace Brimeto.Ag.FarmModel.TaskData.Brimeto
{
	public class BrimetoLoadStatistics
	{
		private string _deviceSerial;

		private int _grainType;
		private double _recordedWetWeight;
		private double _recordedDryWeight;
		private double _recordedAvgMoisture;
		private double _recordedAvgYield;
		private double _recordedGrainDensity;
		private double _recordedRawMoisture; // Raw (wet) unadjusted grain moisture
		private double _recordedHarvestTime;
		private double _recordedFlow;
		private double _recordedFlowDeviation;
		private double _recordedVolume;
		private double _recordedRawWeight; // Raw (wet) unadjusted grain weight
		private double _elevatorSpeed;
		private double _actualWetWeight;
		private double _actualDryWeight;
		private double _actualAvgMoisture;
		private double _actualAvgYield;
		private double _actualGrainDensity;
		private double _actualVolume;
		private bool _savedForCalibration;
		private bool _usedInYieldCalibration;
		private bool _usedInMoistureCalibration;

		public string Filename { get; private set; }
		public string Name { get; private set; }
		public BrimetoYieldCalibration YieldCalibration { get; private set; }

		/// <summary>
		/// Raw volume in L
		/// </summary>
		public double RawVolume => _recordedVolume;

		public double WetVolume
		{
			get
			{
				// A zero density returns 0 instead of dividing by zero.
				if (Density == 0)
					return 0;

				// Example: WetWeight 2000 with Density 800 gives 2000 / 800 * 1000000 = 2,500,000.
				return WetWeight / Density * 1000000;
			}
		}

		public double FlowDeviation => _recordedFlowDeviation;

		public double ElevatorSpeed => _elevatorSpeed;

		public double HarvestTime => _recordedHarvestTime;

		/// <summary>
		/// Wet weight to used, can be user entered or recorded value
		/// </summary>
		public double WetWeight { get; private set; }

		/// <summary>
		/// Dry weight to used, can be user entered or recorded value
		/// </summary>
		public double DryWeight { get; private set; }

		/// <summary>
		/// Density to used in g/L, can be user entered or recorded value
		/// </summary>
		public double Density { get; private set; }

		/// <summary>
		/// Dry yield in bu/ac, can be user entered or recorded value
		/// </summary>
		public double DryYield { get; private set; }

		/// <summary>
		/// Average grain moisture in percent, can be user entered or recorded value
		/// </summary>
		public double AverageMoisture { get; private set; }

		/// <summary>
		/// Calculated area in m2
		/// </summary>
		public double Area
		{
			get
			{
				// A zero DryYield returns 0 instead of an infinite area.
				if (DryYield == 0)
					return 0;

				// Example: DryWeight 5000 with DryYield 0.5 gives 10000. BrimetoTaskDataFile
				// divides this by 10000 when it reports the area, which gives 1.
				return DryWeight / DryYield; /* kg/m2 */
			}
		}

		/// <summary>
		/// Indicates if any of the fields are user entered
		/// </summary>
		public bool IsUserData { get; private set; }

		/// <summary>
		/// Serial number from load or from yield calibration
		/// </summary>
		public string DeviceSerial
		{
			get
			{
				// A non-empty serial from the load itself wins. Otherwise the nested calibration's
				// serial is used, or null when the load had no yield_calibration element.
				if (!string.IsNullOrEmpty(_deviceSerial))
					return _deviceSerial;

				return YieldCalibration?.SensorSerialNumber;
			}
		}

		public BrimetoLoadStatistics(XElement element)
		{
			// BaseUri is only filled when the document was loaded with LoadOptions.SetBaseUri, as
			// BrimetoHarvestSession does. Otherwise Filename comes out empty.
			Filename = Path.GetFileName(element.BaseUri);
			Name = GetStringValue(element.Element("name"));
			_deviceSerial = GetStringValue(element.Element("deviceSerialNumber"));
			_grainType = GetIntegerValue(element.Element("grain_type"));
			_recordedWetWeight = GetDoubleValue(element.Element("recorded_wet_weight"));
			_recordedDryWeight = GetDoubleValue(element.Element("recorded_dry_weight"));
			_recordedAvgMoisture = GetDoubleValue(element.Element("recorded_average_moisture"));
			_recordedAvgYield = GetDoubleValue(element.Element("recorded_average_yield"));
			_recordedGrainDensity = GetDoubleValue(element.Element("recorded_grain_density"));
			_recordedRawMoisture = GetDoubleValue(element.Element("recorded_raw_moisture"));
			_recordedHarvestTime = GetDoubleValue(element.Element("recorded_harvesting_time"));
			_recordedFlow = GetDoubleValue(element.Element("recorded_flow"));
			_recordedFlowDeviation = GetDoubleValue(element.Element("recorded_flow_deviation"));
			_recordedVolume = GetDoubleValue(element.Element("recorded_volume"));
			_recordedRawWeight = GetDoubleValue(element.Element("recorded_raw_weight"));
			_elevatorSpeed = GetDoubleValue(element.Element("elevator_speed"));
			_actualWetWeight = GetDoubleValue(element.Element("actual_wet_weight"));
			_actualDryWeight = GetDoubleValue(element.Element("actual_dry_weight"));
			_actualAvgMoisture = GetDoubleValue(element.Element("actual_average_moisture"));
			_actualAvgYield = GetDoubleValue(element.Element("actual_average_yield"));
			_actualGrainDensity = GetDoubleValue(element.Element("actual_grain_density"));
			_actualVolume = GetDoubleValue(element.Element("actual_volume"));
			_savedForCalibration = GetBooleanValue(element.Element("saved_for_calibration"));
			_usedInYieldCalibration = GetBooleanValue(element.Element("used_in_yield_calibration"));
			_usedInMoistureCalibration = GetBooleanValue(element.Element("used_in_moisture_calibration"));

			// The calibration element is optional. Without it, YieldCalibration stays null and
			// DeviceSerial can only come from deviceSerialNumber.
			var yieldCalibrationElement = element.Element("yield_calibration");
			if (yieldCalibrationElement != null)
				YieldCalibration = new BrimetoYieldCalibration(yieldCalibrationElement);

			// Compute final values
			WetWeight = _actualWetWeight;
			Density = _actualGrainDensity;
			DryWeight = _actualDryWeight;
			DryYield = _actualAvgYield;
			AverageMoisture = _actualAvgMoisture;

			// True when at least one of the fallbacks below keeps its actual values: a wet weight
			// with a density, a dry weight with a yield, or a moisture. Zero counts as entered,
			// because only negatives mean missing.
			IsUserData =
				(_actualWetWeight >= 0 && _actualGrainDensity >= 0) ||
				(_actualDryWeight >= 0 && _actualAvgYield >= 0) ||
				_actualAvgMoisture >= 0;

			// Weight and density are swapped together, so a recorded density is never paired with
			// a user-entered weight. Example: an actual wet weight of 12000 with an actual density
			// of -1 takes both values from the recorded fields, and the 12000 is dropped.
			if (WetWeight < 0 || Density < 0)
			{
				WetWeight = _recordedWetWeight;
				Density = _recordedGrainDensity;
			}

			// The same pairing applies here: a negative actual dry weight or yield replaces both
			// with the recorded dry weight and recorded average yield.
			if (DryWeight < 0 || DryYield < 0)
			{
				DryWeight = _recordedDryWeight;
				DryYield = _recordedAvgYield;
			}

			// Moisture has no partner, so it falls back on its own.
			if (AverageMoisture < 0)
				AverageMoisture = _recordedAvgMoisture;
		}

		private string GetStringValue(XElement element)
		{
			if (element == null)
				return null;

			return element.StringAttribute("value");
		}

		/// <summary>
		/// Only a missing element yields -1. A present element is parsed by DoubleAttribute, so its
		/// value can be anything that extension returns, including a real -1 that also triggers the
		/// fallback.
		/// </summary>
		private double GetDoubleValue(XElement element)
		{
			if (element == null)
				return -1;

			return element.DoubleAttribute("value");
		}

		private int GetIntegerValue(XElement element)
		{
			if (element == null)
				return -1;

			return element.IntegerAttribute("value");
		}

		/// <summary>
		/// A flag is true only when the value attribute reads as 1. Any other number, or a missing
		/// element, gives false.
		/// </summary>
		private bool GetBooleanValue(XElement element)
		{
			if (element == null)
				return false;

			return element.ShortAttribute("value") == 1;
		}
	}
}
