/*
 * Changes how five standard codes are read when the device is a baler, and adds three proprietary
 * bale codes. Standard codes fall back to the base mapping when the device is not a baler, or when
 * the code is not 87, 88, 99, 31 or 32.
 */
namespace Brimeto.Ag.FarmModel.TaskData.IXRAREX
{
	internal class IxrarexIsoDevice : IsoDevice
	{
		protected override TaskDataEntity CreateStandardEntity(ushort ddi)
		{
			// The baler test comes first, so a device that is not a baler gets the base
			// definitions even for these five codes.
			if (IsBaler())
			{
				switch (ddi)
				{
					case 87: // Bale Capacity
						return new TaskDataEntity(ddi, "Bale Capacity", 0.000001, 0, Units.bbl_ac, SensorType.BaleCapacity, EntityType.BaleDrop);

					case 88: // Task Average Work Rate
						return new TaskDataEntity(ddi, "Task Average Work Rate", 0.001, 0, Units.ac_hr, SensorType.Speed, EntityType.Sensor, 0, int.MaxValue);

					case 99: // Slice Moisture
						return new TaskDataEntity(ddi, "Slice Moisture", 0.0001, 0, Units.Per, SensorType.BaleSliceMoisture, EntityType.Sensor, 0, int.MaxValue);

					case 31: // Target Application Rate
						return new TaskDataEntity(ddi, "Target Application Rate", 0.000001, 0, Units.Kg_m2, SensorType.BaleTargetApplicationRate, EntityType.Sensor, 0, int.MaxValue);

					case 32: // Actual Application Rate
						return new TaskDataEntity(ddi, "Actual Application Rate", 0.000001, 0, Units.Kg_m2, SensorType.BaleActualApplicationRate, EntityType.ActualRate, 0, int.MaxValue);
				}
			}

			return base.CreateStandardEntity(ddi);
		}

		protected override TaskDataEntity CreateProprietaryEntity(ushort ddi)
		{
			switch (ddi)
			{
				// These proprietary codes apply whether or not IsBaler is true. Any other
				// proprietary code returns null.
				case 57861: // Tag Cycle Completed
					return new TaskDataEntity(ddi, "Tag Cycle Completed", 1, 0, Units.UNKNOWN, SensorType.BaleTagCycle, EntityType.Sensor, 0, 2);

				case 57862:
					return new TaskDataEntity(ddi, "Number Knives Used", 1, 0, Units.UNKNOWN, SensorType.BaleNumberKnivesUsed, EntityType.Sensor, 0, long.MaxValue);

				case 57863:
					return new TaskDataEntity(ddi, "Crop Cut Length", 0.001, 0, Units.m, SensorType.BaleCutLength, EntityType.Sensor, 0, long.MaxValue);
			}

			return null;
		}
	}
}
