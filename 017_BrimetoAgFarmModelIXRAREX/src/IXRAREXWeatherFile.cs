/*
 * Imports weather-station CSV logs kept in a WeatherStation folder beside the card path, each
 * matched to a task or session by its filename prefix. ImportSession finds the file for a session
 * key and checks its header for the required columns. It then reads every row through GetSample
 * into a new data set, converting readings by the SensorLookup table. GetSample adds wind,
 * temperature, humidity and direction readings to instance totals, which ImportSession resets
 * before reading and turns into session conditions afterwards.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

using Brimeto.Ag.FarmModel.Shared;


using Microsoft.VisualBasic.FileIO;

using Brimeto.Ag.FarmModel.Spatial;

namespace Brimeto.Ag.FarmModel.IXRAREX
{
	public class IXRAREXWeatherFile : IXRAREXTaskFile
	{
		/// <summary>
		/// Holds one column's sensor and its factors for each unit system; AddSampleValue turns a
		/// raw reading into (raw + offset) * conv.
		/// </summary>
		private class WeatherSensor
		{
			public Sensor _sensor;
			public double _englishConv;
			public double _englishOffset;

			public double _metricConv;
			public double _metricOffset;

			public WeatherSensor(String key, SensorType sensorType,
				double englishConv = 1d, double metricConv = 1d,
				double englishOffset = 0d, double metricOffset = 0d)
			{
				this._sensor = Sensor.CreateSensor(key, sensorType);
				this._englishConv = englishConv;
				this._englishOffset = englishOffset;
				this._metricConv = metricConv;
				this._metricOffset = metricOffset;
			}
		}


		/// <summary>
		/// Keys are lowercase to match the lowercased headers from ReadHeader. English factors take
		/// mph to m/s, inches to metres and inHg to pascals, and metric wind speed goes from km/h
		/// to m/s. Temperature 50°F becomes (50 - 32) * 5/9 = 10, while delta T gets no offset
		/// because it is a difference. Entries without factors pass through unchanged.
		/// </summary>
		private static readonly IDictionary<String, WeatherSensor> SensorLookup = new Dictionary<String, WeatherSensor>()
		{
			{ "gps heading", new WeatherSensor("Heading", SensorType.Heading)},
			{ "weather station antenna height", new WeatherSensor("WeatherAntennaHeight", SensorType.WeatherAntennaHeight, 0.0254, 1) },
			{ "wind speed", new WeatherSensor("WindSpeed", SensorType.WindSpeed, 0.44704, 0.27778) },
			{ "wind direction", new WeatherSensor("WindDirection", SensorType.WindDirection)},
			{ "wind dir apparent", new WeatherSensor("WindDirectionApparent", SensorType.WindDirectionApparent)},
			{ "air press qnh", new WeatherSensor("AirPressureQnh", SensorType.AirPressureQnh, 3386.389, 1) },
			{ "air press qfe", new WeatherSensor("AirPressureQfe", SensorType.AirPressureQfe, 3386.389, 1) },
			{ "ambient temperature", new WeatherSensor("AmbientTemperature", SensorType.AmbientTemperature, 5.0f / 9.0f, 1, -32) },
			{ "delta t", new WeatherSensor("DeltaT", SensorType.DeltaT, 5.0f / 9.0f, 1.0) },
			{ "air humidity", new WeatherSensor("AirHumidity", SensorType.AirHumidity)},
			{ "wind speed apparent", new WeatherSensor("WindSpeed_Apparent", SensorType.ApparentWindSpeed, 0.44704, 0.27778)},
			{ "yaw angle", new WeatherSensor("YawAngle", SensorType.YawAngle)},
			{ "fire index", new WeatherSensor("FireIndex", SensorType.FireIndex)},
			{ "grass curing", new WeatherSensor("GrassCuring", SensorType.GrassCuring)},
		};

		/// <summary>
		/// Parsed exactly; a stamp in any other form leaves CreatedUTC unset and the field falls
		/// through to the sensor lookup.
		/// </summary>
		private const string TIMESTAMP_FORMAT = "yyyy/MM/dd-HH:mm:ss";
		IXRAREXCard _card;

		private Dictionary<Sensor, SensorUse> _sensorUseLookup = new Dictionary<Sensor, SensorUse>();
		/// <summary>
		/// These totals are reset at the start of each session import. Wind direction is summed
		/// as its sine and cosine components.
		/// </summary>
		private double _sumWindSpeed;
		private double _maxWindSpeed;
		private double _sumAmbientTemp;
		private double _sumHumidity;
		private double _sumWindDirectionSin;
		private double _sumWindDirectionCos;

		public IXRAREXWeatherFile(IXRAREXCard card, CyleTo2.ICNHV2Farm farm, CyleTo2.ICNHV2Field field, CyleTo2.ICNHV2Task task)
			: base(card, farm, field, task)
		{
			// Uses the task SUID, which is the prefix IsInteresting looks for in weather
			// filenames.
			this.Key = "weather:" + task.SUID;
			this._card = card;
			this._sumWindSpeed = 0;
			this._maxWindSpeed = 0;
			this._sumAmbientTemp = 0;
			this._sumHumidity = 0;
			this._sumWindDirectionSin = 0;
		}

		protected override String GetType(CyleTo2.ICNHV2Task task)
		{
			return "Weather";
		}

		protected override String GetTaskKey()
		{
			return "weather:" +
				this._task.OperationName +
				this._task.OperationInstance +
				this._fieldSUID +
				this._crop.Name;
		}

		protected override String GetTaskName()
		{
			return this._task.Name;
		}

		protected override void ImportSession(Session session)
		{
			var isMetric = true;
			this._sumWindSpeed = 0;
			this._maxWindSpeed = 0;
			this._sumAmbientTemp = 0;
			this._sumHumidity = 0;
			this._sumWindDirectionSin = 0;
			this._sumWindDirectionCos = 0;
			// isMetric comes from the filename suffix, so one file uses a single unit system
			// throughout.
			var file = GetWeatherFile(this._card.FullPath, session.Key, out isMetric);
			// GetWeatherFile returns null when no file matches; File.Exists(null) is false, so the
			// session is left unchanged.
			if (!File.Exists(file))
			{
				return;
			}
			using (var parser = new TextFieldParser(file))
			{
				parser.TextFieldType = FieldType.Delimited;
				parser.SetDelimiters(new string[] { "," });
				// If any required column is missing, no data set is added and the conditions are
				// not touched.
				if (ReadHeader(parser, session))
				{
					// The key gets a new GUID on each call, so every import adds its own data set.
					var dsKey = "Weather_" + Guid.NewGuid();
					var ds = session.DataSets.FirstOrDefault(d => d.Key == dsKey);
					if (ds == null)
					{
						ds = new DataSet(dsKey);
						session.DataSets.Add(ds);
					}
					using (var dsBuilder = ds.Samples.Open())
					{
						while (!parser.EndOfData)
						{
							var sample = GetSample(parser, isMetric);
							dsBuilder.Add(sample);
						}
					}
					// Speeds were converted to m/s, and multiplying by 3.6 gives km/h: 10 mph
					// becomes 4.4704 m/s, then about 16.09 km/h. Each average divides by the total
					// sample count, including rows that lacked that column.
					session.Conditions.WindSpeedKPH = (this._sumWindSpeed / ds.Samples.Count) * 3.6;
					session.Conditions.WindGustSpeedKPH = this._maxWindSpeed * 3.6;
					session.Conditions.Temperature = this._sumAmbientTemp / ds.Samples.Count;
					session.Conditions.Humidity = this._sumHumidity / ds.Samples.Count;
					// Adding 360 and taking the remainder maps the −180..180 result of Atan2 into
					// 0..360, so −10° becomes 350.
					session.Conditions.WindDirectionDEG = (Math.Atan2(this._sumWindDirectionSin / ds.Samples.Count, this._sumWindDirectionCos / ds.Samples.Count) * 180.0 / Math.PI + 360) % 360;
				}
			}
		}

		private bool ReadHeader(TextFieldParser parser, Session session)
		{
			// Saved for GetSample, which maps each row's fields to these headers by position.
			this._columnHeaders = parser.ReadFields().Select(f => f.ToLower()).ToArray();
			return this._columnHeaders.Any(c => c == "grower")
				&& this._columnHeaders.Any(c => c == "farm")
				&& this._columnHeaders.Any(c => c == "field")
				&& this._columnHeaders.Any(c => c == "task")
				&& this._columnHeaders.Any(c => c == "time stamp")
				&& this._columnHeaders.Any(c => c == "gps latitude")
				&& this._columnHeaders.Any(c => c == "gps longitude");
		}

		private SampleBuilder GetSample(TextFieldParser parser, bool isMetric)
		{
			var sample = new SampleBuilder();
			var values = parser.ReadFields();
			var point = new Point();
			// When a row and the header differ in length, only the positions both have are read.
			for (var i = 0; i < values.Length && i < this._columnHeaders.Length; i++)
			{
				var column = this._columnHeaders[i];
				var value = values[i];
				var dbl = double.NaN;
				DateTime date = DateTime.Now;
				if (column == "time stamp" && DateTime.TryParseExact(value, TIMESTAMP_FORMAT, CultureInfo.InvariantCulture, DateTimeStyles.None, out date))
				{
					sample.CreatedUTC = date;
				}
				else if (column == "gps latitude" && double.TryParse(value, NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out dbl))
				{
					point.Latitude = dbl;
				}
				else if (column == "gps longitude" && double.TryParse(value, NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out dbl))
				{
					point.Longitude = dbl;
				}
				else
				{
					// Every column not handled above goes to the sensor lookup, including a time
					// stamp, latitude or longitude that failed to parse.
					var weatherSensor = SensorLookup.Lookup(column);
					if (weatherSensor != null && double.TryParse(value, NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out dbl))
					{
						var conv = isMetric ? weatherSensor._metricConv : weatherSensor._englishConv;
						var offset = isMetric ? weatherSensor._metricOffset : weatherSensor._englishOffset;
						var converted = AddSampleValue(sample, dbl, column, conv, offset);
						if (column == "wind speed")
						{
							// The gust value is the largest converted speed seen since
							// ImportSession last reset the totals.
							this._sumWindSpeed += converted;
							this._maxWindSpeed = Math.Max(this._maxWindSpeed, converted);
						}
						else if (column == "ambient temperature")
						{
							this._sumAmbientTemp += converted;
						}
						else if (column == "air humidity")
						{
							this._sumHumidity += converted;
						}
						else if (column == "wind direction")
						{
							// Sums the unit vector of each direction so the average is circular:
							// 350 and 10 average to 0.
							var radians = converted * Math.PI / 180.0;
							this._sumWindDirectionSin += Math.Sin(radians);
							this._sumWindDirectionCos += Math.Cos(radians);
						}
					}
				}
			}
			// A sample always gets a point; a coordinate that was missing or unparsable keeps the
			// Point default.
			sample.Geometry = point;

			return sample;
		}

		private double AddSampleValue(SampleBuilder sample, double value, string column, double conversion = 1, double offset = 0)
		{
			// The offset is added before scaling, so Fahrenheit is shifted to the freezing point
			// first and then scaled.
			var converted = (Convert.ToDouble(value) + offset) * conversion;
			var sampleValue = this.CreateSampleValue(converted, column);
			sample.SampleValues.Add(sampleValue);
			return converted;
		}

		private SampleValueBuilder CreateSampleValue(double value, string column)
		{
			return new SampleValueBuilder
			{
				Product = null,
				Section = null,
				SensorUseValue = new SensorUseValueBuilder
				{
					Value = value,
					SensorUse = this.GetOrAddSensorUse(column),
				},
			};
		}

		private SensorUse GetOrAddSensorUse(string column)
		{
			// Indexes the table directly; GetSample only reaches this for columns it already found
			// in SensorLookup.
			var lookup = SensorLookup[column];
			var sensor = lookup._sensor;
			// Keyed by sensor in _sensorUseLookup, which is never cleared, so samples from every
			// session this instance imports share the same SensorUse per sensor.
			return this._sensorUseLookup.GetOrAdd(sensor, _ =>
			{
				return new SensorUse
				{
					Sensor = sensor,
				};
			});
		}

		/// <summary>
		///     Indicates if the file(s) for the task are in the WeatherStation directory
		/// </summary>
		public static bool IsInteresting(CyleTo2.ICNHV2Task task, String folder)
		{
			bool isMetric = true;
			// The folder is used as a card path, so the CSVs are searched in a WeatherStation
			// folder next to it; the unit flag is ignored here.
			return GetWeatherFiles(folder).Any(f => ParseWeatherFilename(f, out isMetric) == task.SUID);
		}

		private static String GetWeatherDirectory(String cardPath)
		{
			// Only the folder holding cardPath is searched, for a subfolder named exactly
			// WeatherStation; the empty return tells GetWeatherFiles to yield nothing.
			var dir = Directory.GetParent(cardPath).EnumerateDirectories().FirstOrDefault(d => d.Name == "WeatherStation");
			if (dir == null || !dir.Exists)
			{
				return "";
			}
			return dir.FullName;
		}

		private static IEnumerable<string> GetWeatherFiles(String cardPath)
		{
			var dir = GetWeatherDirectory(cardPath);
			if (!String.IsNullOrEmpty(dir))
			{
				return Directory.EnumerateFiles(dir, "*.csv", System.IO.SearchOption.TopDirectoryOnly);
			}
			return Enumerable.Empty<string>();
		}

		private static string GetWeatherFile(string cardPath, string suid, out bool isMetric)
		{
			// An out parameter cannot be used inside a lambda, so a local receives the flag.
			// FirstOrDefault stops at the match, leaving the flag from that file; with no match it
			// keeps the value from the last file checked.
			var uMetric = true;
			var file = GetWeatherFiles(cardPath).FirstOrDefault(f => ParseWeatherFilename(f, out uMetric) == suid);
			isMetric = uMetric;
			return file;
		}

		private static string ParseWeatherFilename(string path, out bool isMetric)
		{
			var filename = Path.GetFileNameWithoutExtension(path);
			// For "ABC_MET.csv" this gives metric and returns "ABC"; "ABC_US.csv" gives "ABC" in
			// English units; "ABC.csv" has neither suffix and returns null.
			isMetric = filename.EndsWith("_MET");
			var metric = isMetric ? "_MET" : "_US";
			var index = filename.LastIndexOf(metric);
			if (index < 0)
			{
				return null;
			}
			return filename.Substring(0, index);
		}

		private string[] _columnHeaders;
	}
}
