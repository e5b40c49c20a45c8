/*
 * Compresses a calibration record into piecewise-linear lookup tables and checks them against the
 * full calculation. Main reads one JSON CalibrationInput from standard input. buildTable loads its
 * bytes into the calibration wrapper and sweeps sensor forces 0 to 65534 through it, grouping runs
 * of equal step into SampleFlowIndex segments, and the resulting CalibrationData is written back
 * as JSON. CalibrationShim answers the same queries from those segments alone, blending the 0% and
 * 100% moisture tables linearly. The self-test methods rebuild tables from record files and
 * compare shim and wrapper on a million random samples, failing when the RMS error exceeds 1.0.
 */
using AgLeaderCalibration;
using System;				// Common Runtime
using System.Collections.Generic;
using System.IO;
using System.Diagnostics;
using System.Linq;
using System.Runtime.Serialization.Json;
using System.Text;

namespace HarvestCalibration {
	/// <summary>
	/// Simulate calibration methods very fast.
	/// </summary>
	class CalibrationShim {
		/// <summary>
		/// Table produced by buildTable. getFlow needs each sample list sorted ascending by
		/// min_force and starting at force 0, as the extract methods produce them, so that every
		/// force finds a segment.
		/// </summary>
		CalibrationData config = null;

		/// <summary>
		/// Create the shim class from a deserialized JSON object.
		/// </summary>
		public CalibrationShim(CalibrationData conf) {
			this.config = conf;
		}

		/// <summary>
		/// Finds the segment covering sensor_force by scanning from the end for the last entry
		/// whose min_force is not above it, then extends that segment's line. With segments {0,
		/// 0.0, 2.0} and {4, 10.0, 4.0}, force 5 picks the second and returns 10 + (5 - 4) * 4 =
		/// 14.
		/// </summary>
		double getFlow(ushort sensor_force, List<SampleFlowIndex> list) {
			// Assume forces are integers and sorted.
			SampleFlowIndex sample = null;
			for (int i = list.Count - 1; i >= 0; i--) {
				if (list[i].min_force <= sensor_force) {
					sample = list[i];
					break;
				}
			}
			double flow = sample.min_flow + ((sensor_force - sample.min_force) * sample.flow_increment);
			return flow;
		}

		public double CalculateSampleCane(ushort sensor_force) {
			Debug.Assert(this.config.mode == "Cane");
			double flow = getFlow(sensor_force, this.config.sample_flow_0);
			return flow;
		}

		/// <summary>
		/// Interpolates linearly in moisture between the dry and wet tables: at 25% moisture the
		/// result is 0.75 * flow_0 + 0.25 * flow_100. The asserts only fire in debug builds.
		/// </summary>
		public double CalculateSampleFlow(ushort sensor_force, double moisture_percent) {
			Debug.Assert(this.config.mode == "Grain");
			Debug.Assert(moisture_percent >= 0);
			Debug.Assert(moisture_percent <= 100);
			double flow_0 = getFlow(sensor_force, this.config.sample_flow_0);
			double flow_100 = getFlow(sensor_force, this.config.sample_flow_100);

			double flow = (flow_0 * (100 - moisture_percent) / 100);
			flow += (flow_100 * (moisture_percent / 100));
			return flow;
		}

		/// <summary>
		/// Same blend as CalculateSampleFlow. crop_id is only checked against the one the table was
		/// built for, since the table holds the curves of a single crop.
		/// </summary>
		public double CalculateSampleForage(ushort sensor_force, double moisture_percent, int crop_id) {
			Debug.Assert(this.config.mode == "Forage");
			Debug.Assert(moisture_percent >= 0);
			Debug.Assert(moisture_percent <= 100);
			Debug.Assert(this.config.crop_id == crop_id);
			double flow_0 = getFlow(sensor_force, this.config.sample_flow_0);
			double flow_100 = getFlow(sensor_force, this.config.sample_flow_100);

			double flow = (flow_0 * (100 - moisture_percent) / 100);
			flow += (flow_100 * (moisture_percent / 100));
			return flow;
		}

		/// <summary>
		/// moisture_percent is not used: the weight returned is the one buildTable computed at the
		/// input's moisture.
		/// </summary>
		public double CropWeight(double moisture_percent) {
			Debug.Assert(this.config.mode == "Grain");
			return this.config.crop_weight;
		}

		public double CropWeightCane() {
			Debug.Assert(this.config.mode == "Cane");
			return this.config.crop_weight;
		}

		public double CropWeightForage(double moisture_percent, int crop_id) {
			Debug.Assert(this.config.mode == "Forage");
			Debug.Assert(this.config.crop_id == crop_id);
			return this.config.crop_weight;
		}
	}

	/// <summary>
	/// Parameters that affect calibration.
	/// </summary>
	[Serializable()]
	class CalibrationInput {
		/// <summary>
		/// mode selects the branch in buildTable and must be "Grain", "Cane" or "Forage".
		/// byte_buffer holds the calibration record passed to the wrapper's Read, 84 bytes in the
		/// self-tests.
		/// </summary>
		public string mode;
		public bool is_ixrarex;
		public byte[] byte_buffer;
		public int crop_id;
		public double moisture_percent;
	}

	/// <summary>
	/// Format of the cache.
	/// </summary>
	[Serializable()]
	class SampleFlowIndex {
		/// <summary>
		/// One straight-line piece: flow equals min_flow at min_force and grows by flow_increment
		/// per unit of force until the next segment's min_force.
		/// </summary>
		public UInt16 min_force;
		public double min_flow;
		public double flow_increment;
	}

	/// <summary>
	/// Relevant parameters that drive the calibration calculation.
	/// </summary>
	[Serializable()]
	class CalibrationData {
		public string mode;
		/// <summary>
		/// Tables for 0% and 100% moisture. Cane fills only sample_flow_0 and leaves
		/// sample_flow_100 empty.
		/// </summary>
		public List<SampleFlowIndex> sample_flow_0 = new List<SampleFlowIndex>();
		public List<SampleFlowIndex> sample_flow_100 = new List<SampleFlowIndex>();
		public int crop_id;
		public double moisture_percent;
		public double crop_weight;
	}

	/// <summary>
	/// Main class.
	/// </summary>
	class Program {
		/// <summary>
		/// Largest difference between consecutive steps still treated as the same slope, so
		/// floating-point rounding in the wrapper does not split one straight run into many
		/// segments.
		/// </summary>
		const double TOLERANCE = 0.0000000000014;

		/// <summary>
		/// Handles a single request: one JSON line in, one JSON document out on standard output.
		/// </summary>
		static void Main(string[] args) {
			CalibrationInput config = readInput();
			CalibrationData result = buildTable(config); 
			string output = serialize(result);
			Console.WriteLine(output);
		}

		static CalibrationInput readInput() {
			var ser = new DataContractJsonSerializer(typeof(CalibrationInput));
			// Only the first line of standard input is read, so the JSON must not contain line
			// breaks.
			string json_input = Console.ReadLine();
			byte[] byte_array = Encoding.ASCII.GetBytes(json_input);
			using (MemoryStream stream = new MemoryStream(byte_array)) {
				var config = (CalibrationInput)ser.ReadObject(stream);
				return config;
			}
		}

		static string serialize(object result) {
			// Uses the runtime type so a CalibrationData passed as object is serialized with all
			// its fields.
			var ser = new DataContractJsonSerializer(result.GetType());
			using (var stream = new MemoryStream()) {
				ser.WriteObject(stream, result);
				return Encoding.ASCII.GetString(stream.ToArray());
			}
		}

		static CalibrationData buildTable(CalibrationInput config) {
			AgLeaderCalibrationWrapper m_AgLCalibrationWrapper = new AgLeaderCalibrationWrapper();
			// The wrapper is loaded from the record and then initialized with the is_ixrarex flag. The
			// self-tests use the same order.
			m_AgLCalibrationWrapper.Read(config.byte_buffer);
			m_AgLCalibrationWrapper.Initialize(config.is_ixrarex);

			// Copies mode, crop id and moisture into the result so the shim's asserts can compare
			// against them.
			CalibrationData result = new CalibrationData();
			result.mode = config.mode;
			result.crop_id = config.crop_id;
			result.moisture_percent = config.moisture_percent;
			switch (config.mode) {
				case "Grain":
					result.crop_weight = m_AgLCalibrationWrapper.CropWeight(config.moisture_percent);
					result.sample_flow_0 = extractGrainCurves(m_AgLCalibrationWrapper, 0);
					result.sample_flow_100 = extractGrainCurves(m_AgLCalibrationWrapper, 100);
					break;
				case "Cane":
					result.crop_weight = m_AgLCalibrationWrapper.CropWeightCane();
					result.sample_flow_0 = extractCaneCurves(m_AgLCalibrationWrapper);
					break;
				case "Forage":
					result.crop_weight = m_AgLCalibrationWrapper.CropWeightForage(config.moisture_percent, config.crop_id);
					result.sample_flow_0 = extractForageCurves(m_AgLCalibrationWrapper, 0, config.crop_id);
					result.sample_flow_100 = extractForageCurves(m_AgLCalibrationWrapper, 100, config.crop_id);
					break;
				default:
					// Any other mode, including a missing one, ends the run with an exception
					// before anything is written.
					throw new Exception("Invalid mode: " + config.mode);
			}
		return result;
		}

		/// <summary>
		/// Sweeps every force from 0 to 65534 through the wrapper and emits a new segment whenever
		/// the step from the previous force differs from the current segment's increment by more
		/// than TOLERANCE. Flows 0, 2, 4, 6, 10, 14 at forces 0 to 5 give {0, 0, 2}, and then, at
		/// force 4 where the step becomes 4, {4, 10, 4}.
		/// </summary>
		static List<SampleFlowIndex> extractForageCurves(AgLeaderCalibrationWrapper m_AgLCalibrationWrapper, double moisture, int crop_id) {
			List<SampleFlowIndex> list = new List<SampleFlowIndex>();
			SampleFlowIndex index = null;
			double current_flow = 0;

			for (ushort sensor_forage = 0; sensor_forage < UInt16.MaxValue; sensor_forage++) {
				double new_flow = m_AgLCalibrationWrapper.CalculateSampleForage(sensor_forage, moisture, crop_id);
				double delta_flow = new_flow - current_flow;
				// index is null only on the first force, which always opens a segment.
				if (index == null || (Math.Abs(delta_flow - index.flow_increment) > TOLERANCE)) {
					index = new SampleFlowIndex();
					index.min_force = sensor_forage;
					index.min_flow = new_flow;
					current_flow = new_flow;
					// A new segment's increment is measured against the next force, so the loop
					// advances an extra step here, and the for statement then moves on to the
					// force after that.
					sensor_forage += 1;
					new_flow = m_AgLCalibrationWrapper.CalculateSampleForage(sensor_forage, moisture, crop_id);
					index.flow_increment = new_flow - current_flow;
					list.Add(index);
					// Stops before the loop's increment would wrap the ushort past 65535 back to
					// 0.
					if (sensor_forage == UInt16.MaxValue) break;
				}
				// The last computed flow becomes the baseline for the next step's delta, whether
				// or not a segment was opened.
				current_flow = new_flow;
			}
			return list;
		}

		/// <summary>
		/// Same sweep as extractForageCurves using the grain calculation at a fixed moisture.
		/// buildTable calls it at 0 and 100.
		/// </summary>
		static List<SampleFlowIndex> extractGrainCurves(AgLeaderCalibrationWrapper m_AgLCalibrationWrapper, double moisture) {
			List<SampleFlowIndex> list = new List<SampleFlowIndex>();
			SampleFlowIndex index = null;
			double current_flow = 0;

			for (ushort sensor_force = 0; sensor_force < UInt16.MaxValue; sensor_force++) {
				double new_flow = m_AgLCalibrationWrapper.CalculateSampleFlow(sensor_force, moisture);
				double delta_flow = new_flow - current_flow;
				if (index == null || (Math.Abs(delta_flow - index.flow_increment) > TOLERANCE)) {
					index = new SampleFlowIndex();
					index.min_force = sensor_force;
					index.min_flow = new_flow;
					current_flow = new_flow;
					sensor_force += 1;
					new_flow = m_AgLCalibrationWrapper.CalculateSampleFlow(sensor_force, moisture);
					index.flow_increment = new_flow - current_flow;
					list.Add(index);
					if (sensor_force == UInt16.MaxValue) break;
				}
				current_flow = new_flow;
			}
			return list;
		}

		/// <summary>
		/// Same sweep for cane, which has no moisture input and yields a single table.
		/// </summary>
		static List<SampleFlowIndex> extractCaneCurves(AgLeaderCalibrationWrapper m_AgLCalibrationWrapper) {
			List<SampleFlowIndex> list = new List<SampleFlowIndex>();
			SampleFlowIndex index = null;
			double current_flow = 0;

			for (ushort sensor_sugar_cane = 0; sensor_sugar_cane < UInt16.MaxValue; sensor_sugar_cane++) {
				double new_flow = m_AgLCalibrationWrapper.CalculateSampleCane(sensor_sugar_cane);
				double delta_flow = new_flow - current_flow;
				if (index == null || (Math.Abs(delta_flow - index.flow_increment) > TOLERANCE)) {
					index = new SampleFlowIndex();
					index.min_force = sensor_sugar_cane;
					index.min_flow = new_flow;
					current_flow = new_flow;
					sensor_sugar_cane += 1;
					new_flow = m_AgLCalibrationWrapper.CalculateSampleCane(sensor_sugar_cane);
					index.flow_increment = new_flow - current_flow;
					list.Add(index);
					if (sensor_sugar_cane == UInt16.MaxValue) break;
				}
				current_flow = new_flow;
			}
			return list;
		}

		/// <summary>
		/// Builds and checks a cane table for every .tss file in a fixed directory, throwing on the
		/// first file whose RMS deviation exceeds 1.0.
		/// </summary>
		static void selfTestCane() {
			DirectoryInfo d = new DirectoryInfo(@"C:\Projects\CyleTo2\AllTSS");
			FileInfo[] Files = d.GetFiles("*.tss");

			foreach (FileInfo file in Files) {

				CalibrationInput config = new CalibrationInput();
				config.mode = "Cane";
				using (FileStream fs = file.OpenRead()) {
					// Byte 37 is a header flag. If bit 0 is clear, is_ixrarex is false; otherwise bit
					// 7 decides it. The 84 calibration bytes follow at offset 38.
					fs.Seek(37, SeekOrigin.Begin);
					byte byte_header = (byte)fs.ReadByte();
					if ((byte_header & 1) <= 0) {
						config.is_ixrarex = false;
					} else {
						config.is_ixrarex = (byte_header & 128) > 0;
					}
					config.byte_buffer = new byte[84];
					fs.Read(config.byte_buffer, 0, 84);
					fs.Close();
				}
				CalibrationData result = buildTable(config);
				Console.WriteLine("Bins: " + result.sample_flow_0.Count);

				// A fresh wrapper supplies the reference values, loaded in the same order as in
				// buildTable.
				AgLeaderCalibrationWrapper m_AgLCalibrationWrapper = new AgLeaderCalibrationWrapper();
				m_AgLCalibrationWrapper.Read(config.byte_buffer);
				m_AgLCalibrationWrapper.Initialize(config.is_ixrarex);

				double deviation = calculateDeviationCane(m_AgLCalibrationWrapper, result);

				if (deviation > 1.0) {
					throw new Exception("Major deviation found in file: " + file.Name);
				}

				string json = serialize(result);
			}
		}

		/// <summary>
		/// Grain counterpart for .tsh files, building tables at a fixed input moisture of 15.5%.
		/// The deviation check still samples random moistures across 0 to 100%.
		/// </summary>
		static void selfTestGrain() {
			DirectoryInfo d = new DirectoryInfo(@"C:\Projects\CyleTo2\AllTLH");
			FileInfo[] Files = d.GetFiles("*.tsh");

			foreach (FileInfo file in Files) {

				CalibrationInput config = new CalibrationInput();
				config.mode = "Grain";
				config.moisture_percent = 15.5;
				using (FileStream fs = file.OpenRead()) {
					fs.Seek(37, SeekOrigin.Begin);
					byte byte_header = (byte)fs.ReadByte();
					if ((byte_header & 1) <= 0) {
						config.is_ixrarex = false;
					} else {
						config.is_ixrarex = (byte_header & 128) > 0;
					}
					config.byte_buffer = new byte[84];
					fs.Read(config.byte_buffer, 0, 84);
					fs.Close();
				}
				CalibrationData result = buildTable(config);
				Console.WriteLine("Bins: " + result.sample_flow_0.Count);

				AgLeaderCalibrationWrapper m_AgLCalibrationWrapper = new AgLeaderCalibrationWrapper();
				m_AgLCalibrationWrapper.Read(config.byte_buffer);
				m_AgLCalibrationWrapper.Initialize(config.is_ixrarex);

				double deviation = calculateDeviationGrain(m_AgLCalibrationWrapper, result);

				if (deviation > 1.0) {
					throw new Exception("Major deviation found in file: " + file.Name);
				}

				string json = serialize(result);
			}
		}

		static void debugDump(CalibrationInput config) {
			// Dump the input for debugging.
			var ser = new DataContractJsonSerializer(typeof(CalibrationInput));
			using (MemoryStream stream = new MemoryStream()) {
				ser.WriteObject(stream, config);
				stream.Seek(0, SeekOrigin.Begin);
				using (StreamReader sr = new StreamReader(stream)) {
					Console.WriteLine(sr.ReadToEnd());
				}
			}
		}

		/// <summary>
		/// Estimates how far the shim strays from the wrapper by drawing a million random force and
		/// moisture pairs and returning the RMS of their differences. Random is unseeded, so each
		/// run draws different samples.
		/// </summary>
		static double calculateDeviationGrain(AgLeaderCalibrationWrapper m_AgLCalibrationWrapper, CalibrationData result) {
			CalibrationShim m_shim = new CalibrationShim(result);
			int iterations = 1000000;
			double sum_squares = 0;
			double max_potential_error = 0;
			Random rand = new Random();
			for (int sampleIndex = 0; sampleIndex < iterations; sampleIndex++) {
				double moisture_percent = rand.NextDouble() * 100;
				// The upper bound of Random.Next is exclusive, so forces fall in 0 to 65534, the
				// same range the tables were swept over.
				UInt16 sensor_force = (UInt16)rand.Next(0, 65535);

				double base_output_calculation = m_AgLCalibrationWrapper.CalculateSampleFlow(sensor_force, moisture_percent);
				double shim_output_calculation = m_shim.CalculateSampleFlow(sensor_force, moisture_percent);
				double error = base_output_calculation - shim_output_calculation;
				sum_squares += (error * error);
				max_potential_error = Math.Max(max_potential_error, Math.Abs(error));
			}
			double rms_error = Math.Sqrt(sum_squares / iterations);
			Console.WriteLine("Error: " + rms_error);
			return rms_error;
		}

		/// <summary>
		/// Cane version of the deviation check, sampling force only.
		/// </summary>
		static double calculateDeviationCane(AgLeaderCalibrationWrapper m_AgLCalibrationWrapper, CalibrationData result) {
			CalibrationShim m_shim = new CalibrationShim(result);
			int iterations = 1000000;
			double sum_squares = 0;
			double max_potential_error = 0;
			Random rand = new Random();
			for (int sampleIndex = 0; sampleIndex < iterations; sampleIndex++) {
				UInt16 sensor_force = (UInt16)rand.Next(0, 65535);

				double base_output_calculation = m_AgLCalibrationWrapper.CalculateSampleCane(sensor_force);
				double shim_output_calculation = m_shim.CalculateSampleCane(sensor_force);
				double error = base_output_calculation - shim_output_calculation;
				sum_squares += (error * error);
				max_potential_error = Math.Max(max_potential_error, Math.Abs(error));
			}
			double rms_error = Math.Sqrt(sum_squares / iterations);
			Console.WriteLine("Error: " + rms_error);
			return rms_error;
		}

	}
}
