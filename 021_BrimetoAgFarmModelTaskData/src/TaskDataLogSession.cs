/*
 * Groups ISO task-data time logs into one session with a UTC start and stop range and a list of
 * per-variable totals, and answers queries across all of its logs. Totals come either from an
 * IsoTime's values, scaled by each variable's process-data scale and offset, or from logs pushed
 * up by LoadLogTotals. The running-totals constructor turns cumulative readings into per-session
 * differences by sharing one dictionary between calls. The query methods fold per-log results:
 * maximum-style queries keep the largest value, the average divides summed totals by summed
 * weights, and fuel and bale figures are plain sums. The IsoRepository held in TaskDataHelper must
 * be set before the IsoTime constructors run, since they resolve variables through it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.ExceptionServices;

namespace Brimeto.Ag.FarmModel.TaskData
{
    internal class TaskDataLogSession
    {
        #region Constructor
        /// <summary>
        /// Start is set to the latest and stop to the earliest possible time so that the first
        /// AddLog call replaces both, since any real log starts before DateTime.MaxValue and stops
        /// after DateTime.MinValue.
        /// </summary>
        public TaskDataLogSession()
        {
            StartUTC = DateTime.MaxValue;
            StopUTC = DateTime.MinValue;
            Totals = new List<TaskDataLogSessionTotal>();
        }

        /// <summary>
        /// Copies into new lists, so adding logs or totals to either session does not affect the
        /// other, but the TaskDataLogSessionTotal objects are shared: a Value raised by
        /// LoadLogTotals on one session shows in both.
        /// </summary>
        public TaskDataLogSession(TaskDataLogSession A)
        {
            this.StartUTC = A.StartUTC;
            this.StopUTC = A.StopUTC;
            this.Totals = new List<TaskDataLogSessionTotal>(A.Totals);
            // Replaces the empty list created by the field initializer, which runs before this
            // constructor body.
            this._logs = new List<IsoTimeLog>(A.Logs);
        }

        public TaskDataLogSession(IsoTime isoTime)
        {
            StartUTC = isoTime.StartUTC;
            StopUTC = isoTime.StopUTC;
            Totals = new List<TaskDataLogSessionTotal>();
            // Values whose variable the repository cannot resolve are skipped, so Totals can hold
            // fewer entries than isoTime.Values.
            foreach (var value in isoTime.Values)
            {
                var variable = TaskDataHelper.IsoRepository.GetOrCreateVariable(value);
                if (variable == null)
                    continue;
                var total = new TaskDataLogSessionTotal();
                total.Variable = variable;
                // Converts the raw reading to engineering units; for example raw 1200 with scale
                // 0.5 and offset 10 gives 610.
                total.Value = value.Value * variable.DeviceProcessData.Entity.Scale + variable.DeviceProcessData.Entity.Offset;
                Totals.Add(total);
            }
        }

        /// <summary>
        /// Reports each total as the change since the previous session built with the same
        /// dictionary and updates that dictionary in place, so sessions must be constructed in the
        /// order they are to be differenced while sharing one dictionary.
        /// </summary>
        public TaskDataLogSession(IsoTime isoTime, Dictionary<TaskDataVariable, double> runningTotals)
        {
            StartUTC = isoTime.StartUTC;
            StopUTC = isoTime.StopUTC;
            Totals = new List<TaskDataLogSessionTotal>();
            foreach (var value in isoTime.Values)
            {
                var variable = TaskDataHelper.IsoRepository.GetOrCreateVariable(value);
                if (variable == null)
                    continue;
                var total = new TaskDataLogSessionTotal();
                total.Variable = variable;
                var rawTotalValue = value.Value * variable.DeviceProcessData.Entity.Scale + variable.DeviceProcessData.Entity.Offset;
                if (runningTotals.ContainsKey(variable))
                {
                    // For example a stored running total of 500 and a new reading of 650 give a
                    // session total of 150, and 650 is stored for the next session.
                    total.Value = rawTotalValue - runningTotals[variable];
                    Totals.Add(total);

                    //update running total
                    runningTotals[variable] = rawTotalValue;
                }
                else
                {
                    // The first time a variable appears, its whole reading counts as the session
                    // total.
                    total.Value = rawTotalValue;
                    Totals.Add(total);

                    //add to running total
                    runningTotals.Add(variable, rawTotalValue);
                }
            }
        }

        public TaskDataLogSession(IsoTimeLog isoTimeLog)
        {
            StartUTC = isoTimeLog.StartUTC;
            StopUTC = isoTimeLog.StopUTC;
            Totals = new List<TaskDataLogSessionTotal>();
            // _logs is already an empty list here because the field initializer runs before the
            // constructor body.
            _logs.Add(isoTimeLog);
        }

        #endregion

        #region Properties

        public DateTime StartUTC { get; private set; }

        public DateTime StopUTC { get; private set; }

        /// <summary>
        /// Gets the remaining logs.
        /// </summary>
        public IEnumerable<IsoTimeLog> Logs { get { return _logs; } }
        /// <summary>
        /// Filled by the constructors and AddLog and exposed read-only through Logs.
        /// </summary>
        private List<IsoTimeLog> _logs = new List<IsoTimeLog>();

        /// <summary>
        /// Gets the log totals, the DDIs are not available.
        /// </summary>
        public List<TaskDataLogSessionTotal> Totals { get; private set; }

        #endregion

        #region Methods

        /// <summary>
        /// Gets the distinct list of devices that make up the logs.
        /// </summary>
        public IEnumerable<IsoDevice> GetDevices()
        {
            // Flattens every variable of every log to its device and removes repeats with
            // Distinct, which relies on the device type's equality.
            return this.Logs.SelectMany(log => log.Variables.Select(variable => variable.DeviceElement.Device)).Distinct();
        }

        /// <summary>
        /// Gets all the variable from the remaining logs.
        /// </summary>
        public IEnumerable<TaskDataVariable> GetVariables()
        {
            // Variables whose process data is a total are left out, and a variable used in several
            // logs is returned once.
            return
                Logs.SelectMany(log => log.Variables, (log, variable) => new { log, variable })
                    .Where(c => !c.variable.DeviceProcessData.IsTotal()).Select(c => c.variable).Distinct();
        }

        /// <summary>
        /// Gets the variable from the remaining logs of the specified device element.
        /// </summary>
        public IEnumerable<TaskDataVariable> GetVariables(IsoDeviceElement deviceElement)
        {
            return this.GetVariables().Where(o => o.DeviceElement == deviceElement);
        }

        public IEnumerable<IsoTimeLog> GetOrderedLogs()
        {
            // Sorted lazily each time it is enumerated; Logs itself stays in insertion order.
            return Logs.OrderBy(l => l.StartUTC);
        }

        public Double? GetLastValue(UInt16 ddi)
        {
            double? lastValue = null;
            foreach (var log in Logs)
            {
                var logLastValue = log.GetLastValue(ddi);
                // Keeps the largest per-log last value rather than the chronologically last one,
                // and a log returning null never replaces a value already found; for logs giving
                // 5, null and 8 the result is 8, and it is null only when no log has a value.
                if (!lastValue.HasValue ||
                    (logLastValue.HasValue && lastValue.Value < logLastValue.Value))
                    lastValue = logLastValue;
            }
            return lastValue;
        }

        public Double? GetAverageValue(UInt16 ddi)
        {
            double? value = null;

            double? total = null;
            double? weightTotal = null;
            foreach (var log in Logs)
            {
                var logTotal = log.GetTotal(ddi);
                var logWeightTotal = log.GetWeightTotal(ddi);
                // Only logs with both a total and a weight contribute; for totals 100 and 50 with
                // weights 4 and 1 the average is 150 / 5 = 30.
                if (logTotal.HasValue && logWeightTotal.HasValue)
                {
                    if (total.HasValue && weightTotal.HasValue)
                    {
                        total = total + logTotal;
                        weightTotal = weightTotal + logWeightTotal;
                    }
                    else
                    {
                        total = logTotal;
                        weightTotal = logWeightTotal;
                    }
                }
            }
            // With no contributing log the result is null; if the summed weight is zero the double
            // division gives infinity or NaN instead.
            if (total.HasValue && weightTotal.HasValue)
                value = total / weightTotal;

            return value;
        }

        public Double? GetMaximumValue(EntityType entityType)
        {
            double? maximumValue = null;
            foreach (var log in Logs)
            {
                var logMaximumValue = log.GetMaximumValue(entityType);
                // Same fold as GetLastValue: the largest non-null per-log maximum wins.
                if (!maximumValue.HasValue ||
                    (logMaximumValue.HasValue && maximumValue.Value < logMaximumValue.Value))
                    maximumValue = logMaximumValue;
            }
            return maximumValue;
        }

        public Double? GetMaximumValue(IsoDeviceElement deviceElement, EntityType entityType)
        {
            double? maximumValue = null;
            foreach (var log in Logs)
            {
                var logMaximumValue = log.GetMaximumValue(deviceElement, entityType);
                if (!maximumValue.HasValue ||
                    (logMaximumValue.HasValue && maximumValue.Value < logMaximumValue.Value))
                    maximumValue = logMaximumValue;
            }
            return maximumValue;
        }

        public void LoadLogTotals()
        {
            //push log totals up to the session
            var sessionTotals = new List<TaskDataLogSessionTotal>();
            // First sums each variable's totals over all logs, so per-log totals of 30 and 45
            // become 75.
            foreach (var log in Logs)
                foreach (var total in log.Totals)
                {
                    var sessionTotal = sessionTotals.FirstOrDefault(lt => lt.Variable == total.Variable);
                    if (sessionTotal == null)
                    {
                        sessionTotal = new TaskDataLogSessionTotal { Variable = total.Variable, Value = total.Value };
                        sessionTotals.Add(sessionTotal);
                    }
                    else
                        sessionTotal.Value += total.Value;
                }

            // Then merges into Totals keeping the larger value per variable: an existing 60
            // becomes 75, an existing 90 stays, and an absent variable is added.
            foreach (var logTotal in sessionTotals)
            {
                var localTotal = Totals.FirstOrDefault(t => t.Variable == logTotal.Variable);
                if (localTotal == null)
                    Totals.Add(logTotal);
                else
                {
                    if (localTotal.Value < logTotal.Value)
                        localTotal.Value = logTotal.Value;
                }
            }
        }

        public Double GetFuelUsage()
        {
            // Sum over all logs; an empty session gives 0, as do the bale-drop sums below.
            return Logs.Sum(o => o.FuelUsage);
        }

        #region baleDropReport
        public double GetTotalBaleDropMoisture()
        {
            return Logs.Sum(o => o.TotalBaleDropMoisture);
        }

        public double GetTotalBaleDropWeightWet()
        {
            return Logs.Sum(o => o.TotalBaleDropWeightWet);
        }

        public double GetTotalBaleDropWeightDry()
        {
            return Logs.Sum(o => o.TotalBaleDropWeightDry);
        }

        public double GetTotalBaleDropLength()
        {
            return Logs.Sum(o => o.TotalBaleDropLength);
        }

        public int GetTotalBaleDrops()
        {
            return Logs.Sum(o => o.TotalBaleDrops);
        }
        #endregion

        public void AddLog(IsoTimeLog isoTimeLog)
        {
            // Widens the time range to cover the new log; after the default constructor the first
            // call sets both bounds.
            if (StartUTC == DateTime.MinValue || StartUTC > isoTimeLog.StartUTC)
                StartUTC = isoTimeLog.StartUTC;

            if (StopUTC == DateTime.MaxValue || StopUTC < isoTimeLog.StopUTC)
                StopUTC = isoTimeLog.StopUTC;

            _logs.Add(isoTimeLog);
        }

        public Boolean HasWidth()
        {
            var variables = GetVariables();

            // A width variable among the non-total variables is enough; otherwise any distinct
            // device element reporting a width through HasWidth counts.
            if (variables.Any(o => o.DeviceProcessData.Entity.EntityType == EntityType.Width))
                return true;

            //check for default widths
            return variables.Select(o => o.DeviceElement)
                .Distinct()
                .Any(o => o.HasWidth());
        }
        #endregion
    }

    /// <summary>
    /// Pairs a variable with its value in engineering units for a session.
    /// </summary>
    internal class TaskDataLogSessionTotal
    {
        public TaskDataVariable Variable { get; set; }

        public Double Value { get; set; }
    }
}
