/*
 * Builds log sessions for one machine family. When the task has a usable effective or ineffective
 * time entry, it makes a single session with scaled totals and every loadable time log. Otherwise
 * it falls back to the base grouping by log. For a baler of this family, worked seconds are read
 * from the current session's DDI 119 total on the element that carries DDI 223. If that lookup
 * fails, the base totals are used.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Brimeto.Ag.FarmModel.TaskData.IXRAREX
{
    /// <summary>
    /// Task file reader for IXRAREX machines: sessions and baler working time are handled here,
    /// everything else comes from the base reader.
    /// </summary>
    internal class IxrarexTaskDataFile : TaskDataTaskFile
    {
        public IxrarexTaskDataFile(IsoTask isoTask)
            : base(isoTask) { }

        protected override List<TaskDataLogSession> GroupSessions()
        {
            List<TaskDataLogSession> sessions = new List<TaskDataLogSession>();
            // Only the first Effective or Ineffective entry counts, and a start of
            // DateTime.MinValue is treated as unset.
            IsoTime isoTime = IsoTask.Times.FirstOrDefault(o => (o.Type == IsoTimeType.Effective || o.Type == IsoTimeType.Ineffective) && o.StartUTC != DateTime.MinValue);
            if (isoTime != null)
            {
                TaskDataLogSession session = new TaskDataLogSession();
                foreach (IsoDataLogValue v in isoTime.Values)
                {
                    // Values the repository cannot turn into a variable are dropped from the
                    // totals.
                    TaskDataVariable variable = TaskDataHelper.IsoRepository.GetOrCreateVariable(v);
                    if (variable != null)
                    {
                        TaskDataLogSessionTotal total = new TaskDataLogSessionTotal();
                        total.Variable = variable;
                        // Example: a raw value of 1500 with scale 0.001 and offset 0 gives a total
                        // of 1.5.
                        total.Value = v.Value * variable.DeviceProcessData.Entity.Scale + variable.DeviceProcessData.Entity.Offset;
                        session.Totals.Add(total);
                    }
                }
                foreach (IsoTimeLog log in IsoTask.TimeLogs)
                {
                    // Logs whose Load returns false are left out of the session.
                    if (log.Load())
                    {
                        session.AddLog(log);
                    }
                }
                sessions.Add(session);
            }
            else
            {
                // If no time entry qualifies, the grouping comes from the base log-based method.
                sessions = GroupSessionsByLog();
            }
            return sessions;
        }

        protected override void AddSessionTimeTotals(Session session)
        {
            // Applies only to a IXRAREX baler; any other device, or a missing one, falls back to the
            // base totals.
            if (_mainDevice != null && _mainDevice.IsBaler() && _mainDevice is IxrarexIsoDevice)
            {
                IsoDeviceElement balingElement = null;
                // The element is found as the one whose object references include the DDI 223
                // process data object.
                var baleWeightDPD = _mainDevice.DeviceProcessDatas.FirstOrDefault(o => o.DDI == 223);
                if (baleWeightDPD != null)
                {
                    balingElement = _mainDevice.DeviceElements.FirstOrDefault(o => o.DeviceObjectReferences.Any(r => r.ObjectId == baleWeightDPD.ObjectId));
                }
                if (balingElement != null)
                {
                    var effTotal = _currentLogSession.Totals.FirstOrDefault(t => t.Variable.DeviceProcessData.DDI == 119 && t.Variable.DeviceElement == balingElement);
                    if (effTotal != null)
                    {
                        session.Properties.Add(new KeyValuePair<string, object>("WORKED_SECONDS", effTotal.Value));
                        // Returning here skips the base totals completely for this session.
                        return;
                    }
                }
            }
            base.AddSessionTimeTotals(session);
        }
    }


}
