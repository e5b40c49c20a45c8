/*
 * Describes one data channel as either a DDI code or a bit range within a PGN. Each channel has a
 * scale, offset, unit, sensor type, entity type and an accepted raw value range. Every value is
 * set once by a constructor and is read-only afterwards.
 */
using System;

namespace Brimeto.Ag.FarmModel.TaskData
{
    internal class TaskDataEntity
    {
        public ushort DDI { get; private set; }
        public ulong PGN { get; private set; }
        public byte PGNStartBit { get; private set; }
        public byte PGNStopBit { get; private set; }
        public string Description { get; private set; }
        public double Scale { get; private set; }
        public double Offset { get; private set; }
        public Units Unit { get; private set; }
        public SensorType SensorType { get; private set; }
        public EntityType EntityType { get; private set; }
        public long MinRawValue { get; private set; }
        public long MaxRawValue { get; private set; }

        /// <summary>
        /// DDI form: only ddi and desc are required. The defaults give scale 1, offset 0 and bounds
        /// spanning all of long, so IsValidRawValue accepts every raw value unless limits are
        /// passed.
        /// </summary>
        public TaskDataEntity(ushort ddi, string desc, double scale = 1, double offset = 0, Units unit = Units.UNKNOWN, SensorType sensor = SensorType.UNKNOWN, EntityType entityType = EntityType.None, long minimum = long.MinValue, long maximum = long.MaxValue)
        {
            DDI = ddi;
            Description = desc;
            Scale = scale;
            Offset = offset;
            Unit = unit;
            SensorType = sensor;
            EntityType = entityType;
            MinRawValue = minimum;
            MaxRawValue = maximum;
        }

        /// <summary>
        /// PGN form: sets DDI to IsoDevice.PGN to mark the entry as PGN-based, and stores the PGN
        /// with its start and stop bits; the raw value range is always unrestricted.
        /// </summary>
        public TaskDataEntity(ulong pgn, byte startBit, byte stopBit, string desc, double scale, double offset, Units unit, SensorType sensorType, EntityType entityType)
        {
            DDI = IsoDevice.PGN;
            PGN = pgn;
            PGNStartBit = startBit;
            PGNStopBit = stopBit;
            Description = desc;
            Scale = scale;
            Offset = offset;
            Unit = unit;
            SensorType = sensorType;
            EntityType = entityType;
            MinRawValue = Int64.MinValue;
            MaxRawValue = Int64.MaxValue;
        }

        /// <summary>
        /// Both bounds are inclusive.
        /// </summary>
        public bool IsValidRawValue(long rawValue)
        {
            return rawValue >= MinRawValue && rawValue <= MaxRawValue;
        }

        /// <summary>
        /// Depends on the EntityType enum order: Sensor and every member after it count as sensors.
        /// </summary>
        public bool IsSensor()
        {
            return (int)EntityType >= (int)EntityType.Sensor;
        }

    }
}
