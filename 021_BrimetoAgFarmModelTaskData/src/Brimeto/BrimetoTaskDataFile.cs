/*
 * Specialises the task-data reader for Brimeto harvest tasks. Sessions are wrapped so that their
 * load statistics and yield calibration travel with them, and these are then exposed as session
 * properties and reported totals. GroupSessions has to produce the BrimetoHarvestSession wrappers
 * for the later hooks to do anything. AddSessionProperties and AddSessionTotals only act when
 * _currentLogSession is one of them. Per record, the DeltaGrain value is turned into a rate by
 * dividing it by the record's duration.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using System.Xml.Linq;

namespace Brimeto.Ag.FarmModel.TaskData.Brimeto
{
	internal class BrimetoTaskDataFile : TaskDataTaskFile
	{
		public BrimetoTaskDataFile(IsoTask isoTask)
			: base(isoTask) { }

		/// <summary>
		/// Gets the task type
		/// </summary>
		protected override TaskType GetTaskType()
		{
			return TaskType.Harvest;
		}

		/// <summary>
		/// Each harvest session with logs is wrapped as a Brimeto session. Sessions with no logs
		/// are dropped.
		/// </summary>
		protected override List<TaskDataLogSession> GroupSessions()
		{
			var sessions = GroupSessionsByIsoTime(false);

			if (TaskType == TaskType.Harvest)
			{
				// The load-file folder is the Client, Farm and Field properties plus the task
				// name. BrimetoHarvestSession looks for it under AgGPS\data next to the task data
				// folder.
				var loadsPath = Path.Combine((string)Properties["Client"], (string)Properties["Farm"], (string)Properties["Field"], IsoTask.Name);
				var newSessions = new List<TaskDataLogSession>();

				foreach (var session in sessions.Where(o => o.Logs.Any()))
				{
					try
					{
						newSessions.Add(new BrimetoHarvestSession(session, loadsPath));
					}
					catch (Exception)
					{
						// A session the wrapper rejects, with more than one log or a non-Brimeto
						// log, is kept unwrapped. It still loads, but carries no load statistics
						// or calibration.
						newSessions.Add(session);
					}
				}

				sessions = newSessions;
			}

			return sessions;
		}

		protected override void AddSessionProperties(Session session)
		{
			base.AddSessionProperties(session);

			var session2 = _currentLogSession as BrimetoHarvestSession;
			if (session2 == null)
				return;

			if (session2.LoadStatistics != null)
				session.Properties.Add(new KeyValuePair<string, object>("LOAD_STATISTICS", session2.LoadStatistics));

			if (session2.YieldCalibration != null)
				session.Properties.Add(new KeyValuePair<string, object>("YIELD_CALIBRATION", session2.YieldCalibration));

			var testWeight = session2.Log.GetMaximumValue(EntityType.TestWeight);
			if (testWeight.HasValue)
				session.Properties.Add(new KeyValuePair<string, object>("TEST_WEIGHT", testWeight.Value));

			string serialNumber = null;

			if (_mainDevice != null)
				serialNumber = _mainDevice.SerialNumber;

			// The main device's serial takes precedence. The load's serial, or its calibration's
			// serial, is used only when the device serial is null or empty.
			if (string.IsNullOrEmpty(serialNumber) && session2.LoadStatistics != null)
				serialNumber = session2.LoadStatistics.DeviceSerial;

			if (!string.IsNullOrEmpty(serialNumber))
				session.Properties.Add(new KeyValuePair<string, object>("YIELD_MONITOR_SERIAL", serialNumber));
		}

		protected override void AddSessionTotals(Session session)
		{
			base.AddSessionTotals(session);

			var session2 = _currentLogSession as BrimetoHarvestSession;
			if (session2 == null || session2.LoadStatistics == null)
				return;

			var commodityUse = session.Products.FirstOrDefault(o => o.Product is Commodity);
			if (commodityUse != null)
			{
				// Only positive totals overwrite the reported values, so a zero or negative load
				// value leaves the base totals in place.
				if (session2.LoadStatistics.DryWeight > 0)
					commodityUse.QuantityTotals.Reported = session2.LoadStatistics.DryWeight;

				if (session2.LoadStatistics.Area > 0)
					commodityUse.AreaTotals.Reported = session2.LoadStatistics.Area / 10000; // He
			}
		}

		protected override string GetPropertyKey(ushort ddi)
		{
			switch (ddi)
			{
				// These proprietary codes get named property keys; every other code goes to the
				// base mapping.
				case 57620:
					return "AVG_DRY_GRAIN";

				case 57628:
					return "AVG_GRAIN_YIELD";

				case 57629:
					return "AVG_GRAIN_MOISTURE";
			}

			return base.GetPropertyKey(ddi);
		}

		protected override void FinalizeDataRecord(TaskDataRecord record)
		{
			base.FinalizeDataRecord(record);

			// ISO DeltaGrain is total weight of grain between samples.
			// Brimeto yield is mass over time.
			// We need to convert DeltaGrain to the equivalent Brimeto Yield variable

			var deltaGrain = record.Values.FirstOrDefault(v => v.Variable.DeviceProcessData.Entity.EntityType == EntityType.DeltaGrain);
			if (deltaGrain != null && deltaGrain.Value.HasValue && record.Duration.HasValue)
			{
				// Example: a DeltaGrain of 12 over a duration of 4 becomes 3. A zero duration
				// yields 0 rather than a division by zero.
				deltaGrain.Value = record.Duration.GetValueOrDefault() == 0 ? 0 : (deltaGrain.Value.Value / record.Duration.GetValueOrDefault());
				return;
			}

			// A DeltaGrain with no value, or on a record with no duration, cannot become a rate,
			// so it is removed from the record.
			if (deltaGrain != null)
				record.Values.Remove(deltaGrain);
		}
	}
}
