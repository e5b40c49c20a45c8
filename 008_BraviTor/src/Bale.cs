/*
 * Groups the records of one bale. The constructor seeds a Bale from its first record, and
 * AddRecord then sorts each later record by type: into one knotter slot, one bale-drop slot, or a
 * growing list of stuffer records. Stuffer records also widen the StartTime–StopTime span. They
 * feed GetDistance, which adds up the projected segment lengths between consecutive stuffer
 * locations in the order they were added.
 */
namespace BraviTor
{
    using MapShots.COM.FODM;
    using System;
    using System.Collections.Generic;

    class Bale
    {
        public BaleRecord KnotterRecord { get; private set; }
        public BaleRecord BaleDropRecord { get; private set; }

        public List<BaleRecord> StufferRecords { get; private set; }

        public int BaleId { get; private set; }

        public string Crop { get; private set; }
        public string Field { get; private set; }

        public DateTime StartTime { get; private set; }
        public DateTime StopTime { get; private set; }

        public Bale(BaleRecord record)
        {
            // Starting at the opposite extremes lets the first stuffer timestamp set both ends; a
            // bale with no stuffer record keeps MaxValue and MinValue.
            StartTime = DateTime.MaxValue;
            StopTime = DateTime.MinValue;
            BaleId = record.BaleId;
            StufferRecords = new List<BaleRecord>();
            // BaleId comes from the first record only; AddRecord does not check that later records
            // carry the same id.
            AddRecord(record);
        }

        public void AddRecord(BaleRecord record)
        {
            // A later record of the same type overwrites the earlier one, and Crop and Field
            // follow whichever knotter or stuffer record came last; memory-dump and unknown
            // records match no case and are dropped.
            switch (record.Type)
            {
                case RecordType.RecordType_BaleDrop:
                    BaleDropRecord = record;
                    break;

                case RecordType.RecordType_Knotter:
                    KnotterRecord = record;
                    Crop = record.Crop;
                    Field = record.JobName;
                    break;

                case RecordType.RecordType_Stuffer:
                    StufferRecords.Add(record);
                    Crop = record.Crop;
                    Field = record.JobName;

                    if (record.TimeStamp < StartTime)
                        StartTime = record.TimeStamp;
                    if (record.TimeStamp > StopTime)
                        StopTime = record.TimeStamp;
                    break;
            }
        }

        public double GetDistance()
        {
            double distance = 0.0;

            // Starting at 1 pairs each record with its predecessor, so fewer than two stuffer
            // records give 0; pairs the projection rejects add nothing, and an accepted x = 3, y =
            // 4 adds 5.
            for (int i = 1; i < StufferRecords.Count; ++i)
            {
                var lastRecord = StufferRecords[i-1];
                var record = StufferRecords[i];
                double x = 0, y = 0;
                if (Helper.Factory.ProjectLLtoXY(lastRecord.Location.Longitude, lastRecord.Location.Latitude,  record.Location.Longitude, record.Location.Latitude, ref x, ref y))
                    distance += Math.Sqrt(x * x + y * y);
            }

            return distance;
        }

        /// <summary>
        /// Counts the stuffer records plus one for each slot that is filled, so the result runs
        /// from the stuffer count to that count plus two.
        /// </summary>
        public int RecordCount()
        {
            int count = StufferRecords.Count;
            if (KnotterRecord != null)
                count++;
            if (BaleDropRecord != null)
                count++;
            return count;
        }
    }
}
