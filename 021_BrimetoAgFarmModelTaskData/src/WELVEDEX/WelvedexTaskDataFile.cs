/*
 * Adapts task file conversion for WELVEDEX data. No log totals are exported, and DDI 57620 makes
 * the task SampleLogging. Sessions are grouped by effective times when their count matches the
 * time logs. Several proprietary DDIs map to property keys, and delta grain values are turned into
 * rates over record duration.
 */
using System.Collections.Generic;
using System.Linq;

namespace Brimeto.Ag.FarmModel.TaskData.WELVEDEX
{
    internal class WelvedexTaskDataFile : TaskDataTaskFile
    {
        public WelvedexTaskDataFile(IsoTask isoTask) : base(isoTask)
        {

        }
        protected override bool UseLogTotals
        {
            get
            {
                // WELVEDEX final TLG/task tracks totals will not be correct
                // so we don't export total variables to avoid confusion.
                return false;
            }
        }
       

        protected override TaskType GetTaskTypeByDDI(ushort ddi)
        {
            // DDI 57620 (Task Avg. Dry Grain) yields SampleLogging; every other DDI goes to the
            // base mapping.
            if (ddi == 57620)
            {
                return TaskType.SampleLogging;
            }

            return base.GetTaskTypeByDDI(ddi);
        }

        protected override List<TaskDataLogSession> GroupSessions()
        {
            // If there is one effective time per time log, we can group sessions using start and end times
            if (IsoTask.Times.Where(o => o.Type == IsoTimeType.Effective).Count() == IsoTask.TimeLogs.Count())
                return GroupSessionsByIsoTime(true);
            return GroupSessionsByLastIsoTime();
        }

        protected override void AddSessionProperties(Session session)
        {
            base.AddSessionProperties(session);
            // The serial is added only for sample logging tasks whose main device exists and has a
            // non-empty serial number.
            if (TaskType == TaskType.SampleLogging && _mainDevice != null && !string.IsNullOrEmpty(_mainDevice.SerialNumber))
            {
                session.Properties.Add(new KeyValuePair<string, object>("MACHINE_SERIAL", _mainDevice.SerialNumber));
            }
        }
        protected override string GetPropertyKey(ushort ddi)
        {
            switch (ddi)
            {
                case 75:
                    // DDI 75 maps to YIELD_TOTAL_WET_MASS only in sample logging tasks; otherwise
                    // base decides.
                    if (TaskType == TaskType.SampleLogging)
                        return "YIELD_TOTAL_WET_MASS";
                    return base.GetPropertyKey(ddi);

                case 57392:
                    return "AVG_BALE_WEIGHT";
                case 57620:
                    return "YIELD_TOTAL_DRY_MASS";
                case 57628:
                    return "AVG_GRAIN_YIELD";
                case 57629:
                    return "YIELD_WAVG_MOISTURE";
                case 57630:
                    return "AVG_GRAIN_FLOW";
                default:
                    return base.GetPropertyKey(ddi);
            }
        }
        protected override void FinalizeDataRecord(TaskDataRecord record)
        {
            base.FinalizeDataRecord(record);

            // Despite its name, speedValue holds the first DeltaGrain (57612) value. With a value
            // and a duration it becomes value / duration, e.g. 5 over 2 gives 2.5, and a zero
            // duration gives 0; otherwise the entry is removed.
            TaskDataVariableValue speedValue = record.Values.FirstOrDefault(v => v.Variable.DeviceProcessData.Entity.EntityType == EntityType.DeltaGrain);
            if (speedValue != null && speedValue.Value != null && record.Duration != null)
                speedValue.Value = 0 == record.Duration ? 0 : speedValue.Value / record.Duration;
            else if (speedValue != null)
                record.Values.Remove(speedValue);
        }

    }
}
