// Stand-in for the yield monitor maker's calibration library (AgLeaderCalibration), which cannot be had.
// It holds only the members that HarvestCalibration calls and computes every answer from the 84-byte
// calibration record it is given. The record layout of this stand-in:
//
//   offset  size  field
//   0       1     number of calibration points in use, 1 to 8
//   1       1     crop id the forage calibration was made for
//   2       2     crop weight, unsigned, in hundredths (5600 = 56.00)
//   4       80    8 calibration points of 10 bytes each, sorted by force:
//                   +0  2  sensor force, unsigned
//                   +2  4  flow at 0 % moisture, IEEE single
//                   +6  4  flow at 100 % moisture, IEEE single
//
// Numbers are little-endian, except in records of the IXRAREX family, which are big-endian
// (Initialize(true)). The flow curve of one moisture runs from force 0 with flow 0 through the points
// in use, straight between neighbours, and goes on along the last segment's slope past the last point.
// At any moisture the flow is linear between the 0 % and the 100 % curve. Cane uses the 0 % curve.
using System;
using System.Buffers.Binary;

namespace AgLeaderCalibration {
	/// <summary>
	/// Flow and crop weight calculation from one 84-byte calibration record.
	/// </summary>
	public class AgLeaderCalibrationWrapper {
		const int RecordLength = 84;
		const int PointCount = 8;
		const int PointOffset = 4;
		const int PointLength = 10;

		byte[] record = null;
		ushort[] forces = null;
		double[] flows0 = null;
		double[] flows100 = null;
		int cropId;
		double cropWeight;

		/// <summary>
		/// Keeps a copy of the calibration record; Initialize decodes it.
		/// </summary>
		public void Read(byte[] buffer) {
			if (buffer == null || buffer.Length != RecordLength)
				throw new ArgumentException("A calibration record is " + RecordLength + " bytes long.", "buffer");
			record = (byte[])buffer.Clone();
			forces = null;
		}

		/// <summary>
		/// Decodes the record read last, big-endian when it comes from an IXRAREX display.
		/// </summary>
		public void Initialize(bool is_ixrarex) {
			if (record == null)
				throw new InvalidOperationException("Read a calibration record first.");
			int count = record[0];
			if (count < 1 || count > PointCount)
				throw new InvalidOperationException("The record holds " + count + " calibration points; 1 to " + PointCount + " are allowed.");
			cropId = record[1];
			cropWeight = ReadUInt16(2, is_ixrarex) / 100.0;
			var newForces = new ushort[count];
			flows0 = new double[count];
			flows100 = new double[count];
			for (int i = 0; i < count; i++) {
				int at = PointOffset + (i * PointLength);
				newForces[i] = ReadUInt16(at, is_ixrarex);
				if (newForces[i] == 0 || (i > 0 && newForces[i] <= newForces[i - 1]))
					throw new InvalidOperationException("Calibration point forces must rise above 0.");
				flows0[i] = ReadSingle(at + 2, is_ixrarex);
				flows100[i] = ReadSingle(at + 6, is_ixrarex);
			}
			forces = newForces;
		}

		/// <summary>
		/// Grain flow at a sensor force and a moisture in percent.
		/// </summary>
		public double CalculateSampleFlow(ushort sensor_force, double moisture_percent) {
			return Blend(sensor_force, moisture_percent);
		}

		/// <summary>
		/// Sugar cane flow at a sensor force; cane has no moisture term.
		/// </summary>
		public double CalculateSampleCane(ushort sensor_force) {
			return Curve(sensor_force, Initialized().flows0);
		}

		/// <summary>
		/// Forage flow at a sensor force and a moisture in percent, for the crop the record was made for.
		/// </summary>
		public double CalculateSampleForage(ushort sensor_force, double moisture_percent, int crop_id) {
			CheckCrop(crop_id);
			return Blend(sensor_force, moisture_percent);
		}

		/// <summary>
		/// Crop weight of the record. The moisture is not part of it.
		/// </summary>
		public double CropWeight(double moisture_percent) {
			return Initialized().cropWeight;
		}

		/// <summary>
		/// Crop weight of the record for cane.
		/// </summary>
		public double CropWeightCane() {
			return Initialized().cropWeight;
		}

		/// <summary>
		/// Crop weight of the record for the forage crop it was made for.
		/// </summary>
		public double CropWeightForage(double moisture_percent, int crop_id) {
			CheckCrop(crop_id);
			return cropWeight;
		}

		AgLeaderCalibrationWrapper Initialized() {
			if (forces == null)
				throw new InvalidOperationException("Read and Initialize a calibration record first.");
			return this;
		}

		void CheckCrop(int crop_id) {
			if (Initialized().cropId != crop_id)
				throw new ArgumentException("The record is for crop " + cropId + ", not " + crop_id + ".", "crop_id");
		}

		double Blend(ushort sensor_force, double moisture_percent) {
			Initialized();
			double flow_0 = Curve(sensor_force, flows0);
			double flow_100 = Curve(sensor_force, flows100);
			return flow_0 + ((flow_100 - flow_0) * moisture_percent / 100);
		}

		/// <summary>
		/// Piecewise-linear curve through (0, 0) and the calibration points.
		/// </summary>
		double Curve(ushort sensor_force, double[] flows) {
			int i = 0;
			while (i < forces.Length - 1 && forces[i] < sensor_force)
				i++;
			double lowForce = i == 0 ? 0 : forces[i - 1];
			double lowFlow = i == 0 ? 0 : flows[i - 1];
			double slope = (flows[i] - lowFlow) / (forces[i] - lowForce);
			return lowFlow + ((sensor_force - lowForce) * slope);
		}

		ushort ReadUInt16(int offset, bool bigEndian) {
			var span = new ReadOnlySpan<byte>(record, offset, 2);
			return bigEndian ? BinaryPrimitives.ReadUInt16BigEndian(span) : BinaryPrimitives.ReadUInt16LittleEndian(span);
		}

		float ReadSingle(int offset, bool bigEndian) {
			var span = new ReadOnlySpan<byte>(record, offset, 4);
			return bigEndian ? BinaryPrimitives.ReadSingleBigEndian(span) : BinaryPrimitives.ReadSingleLittleEndian(span);
		}
	}
}
