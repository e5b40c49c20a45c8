/*
 * Turns one ISO task into a Task in the shared Summary, with its sessions, data sets, inputs,
 * totals and markers. Read stores the Summary and calls ReadTask, which resolves the crop,
 * collects comment markers, groups the task's times and time logs into log sessions and builds one
 * Session for each. Per-session state (_currentLogSession, _logSensorSetup, _mainDevice) is set at
 * the start of each session and cleared by Reset before the next, and the helper methods rely on
 * it being set. Harvest tasks also gather yield, start and stop delays across sessions, which
 * ApplyCombineDynamics uses once every session has been read.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using Brimeto.Ag.FarmModel.Spatial;
using Brimeto.Ag.FarmModel.Spatial.Utilities;
using Brimeto.Ag.FarmModel.TaskData.IXRAREX;
using Brimeto.Ag.FarmModel.CombineDynamics;

namespace Brimeto.Ag.FarmModel.TaskData
{
	internal class TaskDataTaskFile : TaskDataBaseFile
	{

		/// <summary>
		/// Set from the sensor setup's main device for the session being read and cleared by Reset;
		/// the baler checks read it.
		/// </summary>
		protected IsoDevice _mainDevice;
		protected TaskDataLogSession _currentLogSession;
		private TaskDataLogSensorSetup _logSensorSetup;
		private Crop _crop;
		private Summary _summary;
		private List<TaskDataMarker> _markers = new List<TaskDataMarker>();
		/// <summary>
		/// Task-level delays: each is filled by the first session that reports a value, Reset never
		/// clears them, and ApplyCombineDynamics reads them.
		/// </summary>
		protected double? _yieldDelay;
		protected double? _startDelay;
		protected double? _stopDelay;
		/// <summary>
		/// When true, AddSessionTotals asks the log session to load its log totals before reading
		/// them; subclasses can turn this off.
		/// </summary>
		protected virtual bool UseLogTotals { get { return true; } }

		public TaskDataTaskFile(IsoTask task) :
					base(task)
		{
		}

		protected override string GetFileType()
		{
			return "Completed";
		}

		/// <summary>
		/// Returns false without touching the summary when summary is null. The per-session state
		/// is cleared on both paths, so nothing from one Read carries into the next call.
		/// </summary>
		public override bool Read(Summary summary)
		{
			bool result = false;
			if (summary != null)
			{
				_summary = summary;
				result = ReadTask();
			}
			_currentLogSession = null;
			_logSensorSetup = null;
			return result;
		}

		private bool ReadTask()
		{
			// Markers must be read before sessions because ReadRecords matches them against each
			// record's time. Combine dynamics run last because they act on the finished sessions
			// and on the delays gathered while those sessions were read.
			Task task = new Task(this.IsoTask.Id);
			task.Field = (this.IsoField == null) ? null :
								_summary.Fields.FirstOrDefault(f => f.Key == this.IsoField.Id);
			task.Name = this.Name;
			task.Type = this.TaskType;
			task.Crop = GetCrop();
			ReadMarkers();
			ReadSessions(task);
			if (task.Type == TaskType.Harvest)
			{
				ApplyCombineDynamics(task);
			}
			_summary.Tasks.Add(task);
			return true;
		}
		/// <summary>
		/// The crop is looked up once and cached in _crop. Crop type is tried first, then crop
		/// product group, and harvest tasks with neither fall back to a shared placeholder crop.
		/// Each step reuses a crop already in the summary under the same key, so tasks that share a
		/// crop do not add duplicates.
		/// </summary>
		private Crop GetCrop() {
			if (_crop == null && this.IsoCropType != null) {
				// ISO1 storing CropIdNumber as crops key
				_crop = _summary.Crops.FirstOrDefault(c => c.Key == this.IsoCropType.Id);
				if (_crop == null)
				  	{
					  _crop = new Crop(this.IsoCropType.Id) { Name = this.IsoCropType.Name };
					  _summary.Crops.Add(_crop);
			  	}
			}
			if (_crop == null && this.IsoCropProductGroup != null) {
				// ISO2 storing CropProdIdGroup as crops key
				_crop = _summary.Crops.FirstOrDefault(c => c.Key == this.IsoCropProductGroup.Id);
				if (_crop == null)
				  	{
					  _crop = new Crop(this.IsoCropProductGroup.Id) { Name = this.IsoCropProductGroup.Name };
					  _summary.Crops.Add(_crop);
			  	}
			}
			if (this.TaskType == TaskType.Harvest && _crop == null) {
				// Known issue with Fendt and possibly other machines that do not have crop type or product group
				string unknownCropKey = "TASKDATA_UNKNOWNCROP";
				_crop = _summary.Crops.FirstOrDefault(c => c.Key == unknownCropKey);
				if (_crop == null)
				  	{
					  _crop = new Crop(unknownCropKey) { Name = "Unknown Crop" };
					  _summary.Crops.Add(_crop);
			  	}
			}
			return _crop;  
		}

		/// <summary>
		/// The delays read from the task replace the configured ones only when Override is off. The
		/// settings object's own values are saved first and restored at the end, so this task's
		/// delays do not leak into the next task that uses the same settings.
		/// </summary>
		private void ApplyCombineDynamics(Task task) {
			var combineDynamics = TaskDataHelper.ReaderSettings.CombineDynamicsSetup;
			if(combineDynamics == null) 
				combineDynamics = new CombineDynamics.CombineDynamicsSetup();
			if (combineDynamics != null) {
				var savedYieldDelay = combineDynamics.YieldDelay;
				var savedStartDelay = combineDynamics.StartDelay;
				var savedStopDelay = combineDynamics.StopDelay;
				if(!combineDynamics.Override) {
					if (_yieldDelay != null)
						combineDynamics.YieldDelay = (double)_yieldDelay;
					if (_startDelay != null)
						combineDynamics.StartDelay = (double)_startDelay;
					if (_stopDelay != null)
						combineDynamics.StopDelay = (double)_stopDelay;   
				}    
				// When the start delay is larger than the yield delay, it is reduced by the yield
				// delay. Example: start 12 and yield 8 give a start delay of 4; start 5 and yield
				// 8 leave it at 5.
				if(combineDynamics.StartDelay > combineDynamics.YieldDelay)
				    combineDynamics.StartDelay -= combineDynamics.YieldDelay;
				new CombineDynamicsHandler().ApplyDynamics(combineDynamics, task);
				// The delays actually applied, after override and subtraction, are recorded on
				// every session of the task.
				KeyValuePair<string, object> kvpYield = new KeyValuePair<string, object>("YIELD_DELAY", combineDynamics.YieldDelay);
				KeyValuePair<string, object> kvpStart = new KeyValuePair<string, object>("START_DELAY", combineDynamics.StartDelay);
				KeyValuePair<string, object> kvpEnd = new KeyValuePair<string, object>("STOP_DELAY", combineDynamics.StopDelay);
				foreach(var s in task.Sessions) {
					BaseObject baseObj = s;
					baseObj.Properties.Add(kvpYield);
					baseObj.Properties.Add(kvpStart);
					baseObj.Properties.Add(kvpEnd);
				}
				combineDynamics.YieldDelay = savedYieldDelay;
				combineDynamics.StartDelay = savedStartDelay;
				combineDynamics.StopDelay = savedStopDelay;
			}
		}

		/// <summary>
		/// Clears only per-session state; the delays and markers stay for the whole task.
		/// </summary>
		private void Reset()
		{
			_currentLogSession = null;
			_logSensorSetup = null;
			_mainDevice = null;
		}

		private void ReadMarkers()
		{
			// Comment allocations that TaskDataMarker.Create turns into null are dropped.
			foreach (var com in IsoTask.CommentAllocations)
			{
				var taskMarker = TaskDataMarker.Create(com);
				if (taskMarker != null)
				{
					_markers.Add(taskMarker);
				}
			}
		}

		/// <summary>
		/// A grouped session with neither logs nor totals produces no Session, but Reset still runs
		/// for it. Steps run in a fixed order: the sensor setup must exist before AddInputs assigns
		/// products to it, and products must be assigned before ReadDataSet builds samples from it.
		/// </summary>
		private void ReadSessions(Task summaryTask)
		{
			foreach (var currentSession in GroupSessions())
			{
				if ((currentSession.Logs.Any())||(currentSession.Totals.Any()))
				{
					_currentLogSession = currentSession;
					// The key joins the ISO task name and the session start time. The name is the
					// log's own name when the session holds exactly one log, otherwise the task
					// name.
					Session session = new Session(IsoTask.Name + "::" + currentSession.StartUTC.ToString());
					session.StartUTC = currentSession.StartUTC;
					session.EndUTC = currentSession.StopUTC;
					session.Name = (_currentLogSession.Logs.Count() == 1) ? _currentLogSession.Logs.First().Name : IsoTask.Name;
					_logSensorSetup = TaskDataLogSensorSetup.Create(currentSession, IsoTask.Connections);
					_mainDevice = (_logSensorSetup.MainDevice != null) ? _logSensorSetup.MainDevice.Device : null;

					AddSessionProperties(session);
					AddInputs(session);
					ReadDataSet(session);
					AddSessionTotals(session);

					// The inline offset is applied only when the reader setting asks for it and
					// the sensor setup reports a non-zero offset.
					if (TaskDataHelper.ReaderSettings.ApplyInLineOffset)
					{
						double offset = _logSensorSetup.InlineOffset;
						if (offset != 0)
						{
							OffsetUtilities.ApplyInlineOffset(session, offset);
						}
					}
					summaryTask.Sessions.Add(session);
				}
				Reset();
			}
		}

		/// <summary>
		/// Picks a grouping from the count of effective times. None groups by log, more than one
		/// groups by time, and exactly one uses that single time through
		/// GroupSessionsByLastIsoTime.
		/// </summary>
		protected virtual List<TaskDataLogSession> GroupSessions()
		{
			var effectiveTimes = IsoTask.Times.Where(o => o.Type == IsoTimeType.Effective);
			if (!effectiveTimes.Any())
			{
				return GroupSessionsByLog();
			}
			else if (effectiveTimes.Count() > 1)
			{
				return GroupSessionsByIsoTime(true);
			}
			else
			{
				return GroupSessionsByLastIsoTime();
			}
		}
		/// <summary>
		/// One session per time log whose Load succeeds; logs that fail to load are skipped.
		/// </summary>
		protected List<TaskDataLogSession> GroupSessionsByLog()
		{
			List<TaskDataLogSession> sessions = new List<TaskDataLogSession>();
			foreach (var log in IsoTask.TimeLogs)
			{
				if (log.Load())
				{
					sessions.Add(new TaskDataLogSession(log));
				}
			}
			return sessions;
		}

		/// <summary>
		/// Effective times are taken in start order and kept only when they have values and at
		/// least one bound is not the MinValue or MaxValue default. With hasRunningTotals, the same
		/// startingPoints dictionary is passed to every session built here.
		/// </summary>
		protected List<TaskDataLogSession> GroupSessionsByIsoTime(bool hasRunningTotals = true)
		{

			List<TaskDataLogSession> sessions = new List<TaskDataLogSession>();
			Dictionary<TaskDataVariable, double> startingPoints = new Dictionary<TaskDataVariable, double>();
			foreach (var time in IsoTask.Times.OrderBy(t => t.StartUTC))
			{
				if ((time.Type == IsoTimeType.Effective) && ((time.StartUTC != System.DateTime.MinValue) || (time.StopUTC != System.DateTime.MaxValue)))
				{
					if (time.Values.Any())
					{
						if(hasRunningTotals)
						{
							sessions.Add(new TaskDataLogSession(time, startingPoints));
						}
						else
						{
							sessions.Add(new TaskDataLogSession(time));
						}
					}
				}
			}
			// Each loaded log joins the first session whose span covers the log's start and stop
			// rounded to seconds. Example: a session from 10:00:00 to 11:00:00 takes a log from
			// 10:05:00 to 10:59:59, but a log ending at 11:00:30 becomes a session of its own.
			foreach (var log in IsoTask.TimeLogs)
			{
				if (log.Load())
				{
					var session = sessions.FirstOrDefault(s =>
					            (s.StartUTC <= log.StartUTC.RoundToSecond()) &&
					            (s.StopUTC >= log.StopUTC.RoundToSecond()));
					if (session != null)
					{
						session.AddLog(log);
					}
					else
					{
						sessions.Add(new TaskDataLogSession(log));
					}
				}
			}

			return sessions;
		}

		/// <summary>
		/// Uses the effective time with the latest start, ignoring times whose start is MinValue,
		/// and puts every loaded log in that one session whatever their times. If no effective time
		/// qualifies, it groups by log instead.
		/// </summary>
		protected List<TaskDataLogSession> GroupSessionsByLastIsoTime()
		{
			List<TaskDataLogSession> sessions = new List<TaskDataLogSession>();
			IsoTime effectiveTime = null;
			foreach (var time in IsoTask.Times)
			{
				if ((time.Type == IsoTimeType.Effective) && (time.StartUTC != System.DateTime.MinValue))
				{
					if ((effectiveTime == null) || (effectiveTime.StartUTC < time.StartUTC))
					{
						effectiveTime = time;
					}
				}
			}
			if (effectiveTime != null)
			{
				TaskDataLogSession session = new TaskDataLogSession(effectiveTime);
				foreach (var log in IsoTask.TimeLogs)
				{
					if (log.Load())
					{
						session.AddLog(log);
					}
				}
				sessions.Add(session);
			}
			else
			{
				sessions = GroupSessionsByLog();
			}
			return sessions;
		}

		/// <summary>
		/// Only harvest tasks read delays. Each delay is taken from the session's maximum value for
		/// its entity type, and only while it is still unset, so the first session that reports a
		/// value decides it for the whole task.
		/// </summary>
		protected virtual void AddSessionProperties(Session session)
		{
			if (TaskType == TaskType.Harvest)
			{
				if (!_yieldDelay.HasValue)
				{
					var value = _currentLogSession.GetMaximumValue(EntityType.YieldDelay);
					if (value != null)
					{
						_yieldDelay = value;
					}
				}
				if (!_startDelay.HasValue)
				{
					var value = _currentLogSession.GetMaximumValue(EntityType.LeadTime);
					if (value != null)
					{
						_startDelay = value;
					}
				}
				if (!_stopDelay.HasValue)
				{
					var value = _currentLogSession.GetMaximumValue(EntityType.LagTime);
					if (value != null)
					{
						_stopDelay = value;
					}
				}
			}
		}

		/// <summary>
		/// Each distinct DDI among the session totals that GetPropertyKey maps to a key is stored
		/// with the maximum total for that DDI. DDIs with no key are skipped. The area, time and
		/// fuel totals follow, and baling totals are added for baler data only.
		/// </summary>
		protected virtual void AddSessionTotals(Session session)
		{
			if(UseLogTotals)
			{
				_currentLogSession.LoadLogTotals();
			}
			var ddis = _currentLogSession.Totals.Select(o => o.Variable.DeviceProcessData.DDI).Distinct();
			foreach (var ddi in ddis)
			{
				var key = GetPropertyKey(ddi);
				if (!string.IsNullOrEmpty(key))
				{
					TaskDataLogSessionTotal total = _currentLogSession.Totals.GetMaximumTotal(ddi);
					if (total != null)
					{
						session.Properties.Add(new KeyValuePair<string, object>(key, total.Value));
					}
				}
			}

			AddSessionAreaTotals(session);
			AddSessionTimeTotals(session);
			AddSessionFuelTotals(session);
			if (IsBalerData())
			{
				AddSessionBalingTotals(session);
			}
		}

		/// <summary>
		/// Negative totals are ignored. Otherwise the value is scaled by 0.0001: a total of 25000
		/// gives 2.5 reported hectares.
		/// </summary>
		protected virtual void AddSessionAreaTotals(Session session)
		{
			TaskDataLogSessionTotal total = _currentLogSession.Totals.GetMaximumTotal(116);
			if ((total != null) && (total.Value >= 0))
			{
				session.AreaHectares.Reported = total.Value * 0.0001;
			}
		}

		/// <summary>
		/// With both totals, TOTAL_SECONDS is their sum (3000 + 600 = 3600) and WORKED_SECONDS is
		/// the in-work value. With only the in-work total, just WORKED_SECONDS is added. With only
		/// the out-of-work total, nothing is added.
		/// </summary>
		protected virtual void AddSessionTimeTotals(Session session)
		{
			TaskDataLogSessionTotal inWorkTimeTotal = _currentLogSession.Totals.GetMaximumTotal(119);
			TaskDataLogSessionTotal outWorkTimeTotal = _currentLogSession.Totals.GetMaximumTotal(120);
			if ((inWorkTimeTotal != null) && (outWorkTimeTotal != null))
			{
				double totalTotal = inWorkTimeTotal.Value + outWorkTimeTotal.Value;
				session.Properties.Add(new KeyValuePair<string, object>("TOTAL_SECONDS", totalTotal));
				session.Properties.Add(new KeyValuePair<string, object>("WORKED_SECONDS", inWorkTimeTotal.Value));
			}
			else if (inWorkTimeTotal != null)
			{
				session.Properties.Add(new KeyValuePair<string, object>("WORKED_SECONDS", inWorkTimeTotal.Value));
			}
		}

		/// <summary>
		/// TOTAL_FUEL takes the first source available in this order: the in-work plus out-of-work
		/// sum, then the single total, then the in-work value alone. An out-of-work value alone
		/// adds no TOTAL_FUEL. TOTAL_FUEL_CALC is added in every case from the log session's own
		/// fuel usage.
		/// </summary>
		protected virtual void AddSessionFuelTotals(Session session)
		{
			TaskDataLogSessionTotal fuelTotal = _currentLogSession.Totals.GetMaximumTotal(148);
			TaskDataLogSessionTotal fuelInWork = _currentLogSession.Totals.GetMaximumTotal(316);
			TaskDataLogSessionTotal fuelOutWork = _currentLogSession.Totals.GetMaximumTotal(317);
			if ((fuelInWork != null) && (fuelOutWork != null))
			{
				double totalFuel = fuelInWork.Value + fuelOutWork.Value;
				session.Properties.Add(new KeyValuePair<string, object>("TOTAL_FUEL", totalFuel));
				session.Properties.Add(new KeyValuePair<string, object>("INWORK_FUEL", fuelInWork.Value));
			}
			else if (fuelTotal != null)
			{
				session.Properties.Add(new KeyValuePair<string, object>("TOTAL_FUEL", fuelTotal.Value));
			}
			else if (fuelInWork != null)
			{
				session.Properties.Add(new KeyValuePair<string, object>("TOTAL_FUEL", fuelInWork.Value));
				session.Properties.Add(new KeyValuePair<string, object>("INWORK_FUEL", fuelInWork.Value));
			}
			session.Properties.Add(new KeyValuePair<string, object>("TOTAL_FUEL_CALC", _currentLogSession.GetFuelUsage()));

			// DEF follows the same pattern as fuel, except there is no single-total fallback.
			TaskDataLogSessionTotal defInWork = _currentLogSession.Totals.GetMaximumTotal(318);
			TaskDataLogSessionTotal defOutWork = _currentLogSession.Totals.GetMaximumTotal(319);
			if ((defInWork != null) && (defOutWork != null))
			{
				double totalDef = defInWork.Value + defOutWork.Value;

				session.Properties.Add(new KeyValuePair<string, object>("TOTAL_DEF", totalDef));
				session.Properties.Add(new KeyValuePair<string, object>("INWORK_DEF", defInWork.Value));
			}
			else if (defInWork != null)
			{
				session.Properties.Add(new KeyValuePair<string, object>("TOTAL_DEF", defInWork.Value));
				session.Properties.Add(new KeyValuePair<string, object>("INWORK_DEF", defInWork.Value));
			}
		}

		/// <summary>
		/// Bale counts are rounded to int with Convert.ToInt32, which rounds halves to even (12.5
		/// gives 12). TOTAL_BALES_PRODUCED is always written and is 0 when neither count is
		/// present.
		/// </summary>
		protected virtual void AddSessionBalingTotals(Session session)
		{
			int totalBales = 0;
			TaskDataLogSessionTotal totalCut = _currentLogSession.Totals.GetMaximumTotal(283);
			if (totalCut != null)
			{
				int x = Convert.ToInt32(totalCut.Value);
				session.Properties.Add(new KeyValuePair<string, object>("TOTAL_BALES_PRODUCED_CUT", x));
				totalBales += x;
			}
			TaskDataLogSessionTotal totalNonCut = _currentLogSession.Totals.GetMaximumTotal(284);
			if (totalNonCut != null)
			{
				int x = Convert.ToInt32(totalNonCut.Value);
				session.Properties.Add(new KeyValuePair<string, object>("TOTAL_BALES_PRODUCED_NONCUT", x));
				totalBales += x;
			}
			session.Properties.Add(new KeyValuePair<string, object>("TOTAL_BALES_PRODUCED", totalBales));

			TaskDataLogSessionTotal weightWet = _currentLogSession.Totals.GetMaximumTotal(90);
			if (weightWet != null)
			{
				session.Properties.Add(new KeyValuePair<string, object>("TOTAL_BALES_PRODUCED_WET_WEIGHT", weightWet.Value));
			}
			TaskDataLogSessionTotal weightDry = _currentLogSession.Totals.GetMaximumTotal(183);
			if (weightDry != null)
			{
				session.Properties.Add(new KeyValuePair<string, object>("TOTAL_BALES_PRODUCED_DRY_WEIGHT", weightDry.Value));
			}
			TaskDataLogSessionTotal length = _currentLogSession.Totals.GetMaximumTotal(362);
			if (length != null)
			{
				session.Properties.Add(new KeyValuePair<string, object>("TOTAL_BALES_PRODUCED_LENGTH", length.Value));
			}
			TaskDataLogSessionTotal baleMoisture = _currentLogSession.Totals.GetMaximumTotal(262);
			if (baleMoisture != null)
			{
				session.Properties.Add(new KeyValuePair<string, object>("AVG_BALES_PRODUCED_MOISTURE", baleMoisture.Value));
			}
			double? dropsPerMinute = _currentLogSession.GetLastValue(88);
			if (dropsPerMinute != null)
			{
				session.Properties.Add(new KeyValuePair<string, object>("AVG_BALES_WORK_RATE", dropsPerMinute.Value));
			}
			// The dropped-bale properties are added only when at least one drop was counted.
			if (_currentLogSession.GetTotalBaleDrops() > 0)
			{
				session.Properties.Add(new KeyValuePair<string, object>("TOTAL_BALES_DROPPED", _currentLogSession.GetTotalBaleDrops()));
				session.Properties.Add(new KeyValuePair<string, object>("TOTAL_BALES_DROPPED_WET_WEIGHT", _currentLogSession.GetTotalBaleDropWeightWet()));
				session.Properties.Add(new KeyValuePair<string, object>("TOTAL_BALES_DROPPED_DRY_WEIGHT", _currentLogSession.GetTotalBaleDropWeightDry()));
				session.Properties.Add(new KeyValuePair<string, object>("TOTAL_BALES_DROPPED_LENGTH", _currentLogSession.GetTotalBaleDropLength()));
				session.Properties.Add(new KeyValuePair<string, object>("TOTAL_BALES_DROPPED_MOISTURE", _currentLogSession.GetTotalBaleDropMoisture()));
			}
		}

		/// <summary>
		/// Returns null for any DDI not listed, and callers skip those DDIs.
		/// </summary>
		protected virtual string GetPropertyKey(ushort ddi)
		{
			string key = null;
			switch (ddi)
			{
				case 75:
					key = "ACTUAL_MASS_CONTENT";
					break;
				case 80:
					key = "APP_TOTAL_VOLUME";
					break;
				case 81:
					key = "APP_TOTAL_MASS";
					break;
				case 82:
					key = "APP_TOTAL_COUNT";
					break;
				case 89:
					key = "YIELD_TOTAL_VOLUME";
					break;
				case 90:
					key = "YIELD_TOTAL_WET_MASS";
					break;
				case 91:
					key = "YIELD_TOTAL_COUNT";
					break;
				case 183:
					key = "YIELD_TOTAL_DRY_MASS";
					break;
				case 184:
					key = "CROP_TARGET_MOISTURE";
					break;
				case 262:
					key = "YIELD_WAVG_MOISTURE";
					break;
				case 315:
					key = "AVG_CROP_DRY_MATTER";
					break;
				case 324:
					key = "CHOPPER_SECONDS";
					break;
				default:
					break;
			}
			return key;
		}

		/// <summary>
		/// One data set is built for each log that opens, taking the logs in the order
		/// GetOrderedLogs gives. Baler data turns on UseLastValidPosition before opening. Markers
		/// not placed on any record are added to the same builder before it is disposed.
		/// </summary>
		private void ReadDataSet(Session session)
		{
			foreach (var log in _currentLogSession.GetOrderedLogs())
			{
				log.UseLastValidPosition = IsBalerData();
				if (log.Open())
				{
					DataSet dataSet = new DataSet(
													session.Key + "::" + _currentLogSession.StartUTC.ToString("yyyy-MM-ddTHH:mm:ss.fffZ"));
					using (var builder = dataSet.Samples.Open())
					{
						ReadRecords(builder, session, dataSet, log);
						AddUnprocessedMarkers(builder);
					}
					session.DataSets.Add(dataSet);
				}
			}
		}

		/// <summary>
		/// Reads records until ReadRecord returns null, then closes the log. The sensor setup is
		/// updated from each record before its values are pulled into the sample, so the values
		/// belong to that record.
		/// </summary>
		private void ReadRecords(SampleListBuilder builder, Session session, DataSet dataset, IsoTimeLog log)
		{
			var record = log.ReadRecord();
			while (record != null)
			{
				// Hook for subclasses; it does nothing here.
				FinalizeDataRecord(record);
				var sample = new SampleBuilder();
				sample.CreatedUTC = record.Time;
				sample.Geometry = record.Position.Point;
				_logSensorSetup.UpdateFromRecord(record);
				_logSensorSetup.GetSampleValues(sample);
				AddSampleMarkers(sample, record.Time);
				// Each product first seen in a sample's values is added to the session once. Tank
				// mixes are wrapped in a TankMixProductUse.
				foreach (var product in sample.SampleValues.Where(o => o.Product != null).Select(o => o.Product).Distinct())
				{
					if (!session.Products.Any(o => o.Product == product))
					{
						if (product is TankMix)
						{
							session.Products.Add(new TankMixProductUse(product as TankMix));
						}
						else
						{
							session.Products.Add(new ProductUse()
							{
								Product = product
							});
						}
					}
				}
				builder.Add(sample);
				record = log.ReadRecord();
			}
			log.Close();
		}

		/// <summary>
		/// A marker applies when the record time, rounded to seconds, falls inside its window, both
		/// ends included. It is then flagged Processed so AddUnprocessedMarkers skips it.
		/// </summary>
		private void AddSampleMarkers(SampleBuilder sample, DateTime recordTime)
		{
			var items = _markers.Where(o => o.StartUTC <= recordTime.RoundToSecond() && recordTime.RoundToSecond() <= o.StopUTC);
			foreach (var taskMarker in items)
			{
				var marker = GetOrAddMarker(taskMarker);
				if (marker != null)
				{
					if (!sample.Markers.Contains(marker))
					{
						sample.Markers.Add(marker);
					}
					taskMarker.Processed = true;
				}
			}
		}

		/// <summary>
		/// Markers are shared through the summary by key, so a marker used by several samples or
		/// tasks is created only once.
		/// </summary>
		private Marker GetOrAddMarker(TaskDataMarker taskMarker)
		{
			Marker marker = null;
			marker = _summary.Markers.FirstOrDefault(o => o.Key == taskMarker.Key);
			if (marker == null)
			{
				marker = new Marker(taskMarker.Key)
				{
					Name = taskMarker.Name
				};
				_summary.Markers.Add(marker);
			}
			return marker;
		}

		/// <summary>
		/// Markers that no record matched, that have a position, and whose window covers the whole
		/// session get a standalone sample at the marker's start time and position. _markers lives
		/// for the whole task, and the Processed flag stops a marker being placed again in a later
		/// session.
		/// </summary>
		private void AddUnprocessedMarkers(SampleListBuilder builder)
		{
			var items = _markers.Where(o => !o.Processed && o.Position != null && o.Position.Point != null &&
							   o.StartUTC <= _currentLogSession.StartUTC.RoundToSecond() &&
							   _currentLogSession.StopUTC.RoundToSecond() <= o.StopUTC);
			foreach (var taskMarker in items)
			{
				Marker marker = GetOrAddMarker(taskMarker);
				if (marker != null)
				{
					SampleBuilder sampleBuilder = new SampleBuilder();
					sampleBuilder.CreatedUTC = taskMarker.StartUTC;
					sampleBuilder.Geometry = taskMarker.Position.Point;
					sampleBuilder.Markers.Add(marker);
					builder.Add(sampleBuilder);
					taskMarker.Processed = true;
				}
			}
		}

		protected virtual void FinalizeDataRecord(TaskDataRecord record)
		{
		}

		private void AddInputs(Session session)
		{
			AddWorkers(session);
			AddProducts(session);
			AddMachines(session);
		}

		/// <summary>
		/// An allocation counts when it overlaps the session by more than zero seconds and has no
		/// stamp or an effective stamp. Only operators already in the summary are added. The task's
		/// responsible worker is used only when no allocation added anyone.
		/// </summary>
		private void AddWorkers(Session session)
		{
			foreach (var workerAllocation in IsoTask.WorkerAllocations)
			{
				if (SessionDuration(session, workerAllocation.Allocation) > 0)
				{
					if ((workerAllocation.Allocation == null) || (workerAllocation.Allocation.Type == IsoAllocationStampType.Effective))
					{
						Operator worker = _summary.Operators.FirstOrDefault(o => o.Key == workerAllocation.WorkerId);
						if (worker != null)
						{
							OperatorUse workerOperator = new OperatorUse();
							workerOperator.Operator = worker;
							session.Operators.Add(workerOperator);
						}
					}
				}
			}
			if ((session.Operators.Count == 0) && (!string.IsNullOrEmpty(this.IsoTask.ResponsibleWorkerId)))
			{
				Operator worker = _summary.Operators.FirstOrDefault(o => o.Key == this.IsoTask.ResponsibleWorkerId);
				if (worker != null)
				{
					OperatorUse workerOperator = new OperatorUse();
					workerOperator.Operator = worker;
					session.Operators.Add(workerOperator);
				}
			}
		}

		/// <summary>
		/// A product allocation needs a known device element and ISO product. The summary product
		/// is reused or created, a seed without a crop gets the task crop, and the product is
		/// assigned to the element for the allocation's window, or for the whole session when there
		/// is no stamp.
		/// </summary>
		private void AddProducts(Session session)
		{
			foreach (var productAllocation in IsoTask.ProductAllocations)
			{
				if (SessionDuration(session, productAllocation.Allocation) > 0)
				{
					if ((productAllocation.Allocation == null) || (productAllocation.Allocation.Type == IsoAllocationStampType.Effective))
					{
						var deviceElement = TaskDataHelper.IsoRepository.GetDeviceElement(productAllocation.ElementId);
						if (deviceElement != null)
						{
							var isoProduct = TaskDataHelper.IsoRepository.Products.FirstOrDefault(p => p.Id == productAllocation.ProductId);
							if (isoProduct != null)
							{
								var product = _summary.Products.FirstOrDefault(p => p.Key == productAllocation.ProductId);
								if (product == null)
								{
									product = AddProduct(isoProduct, productAllocation.QuantityDDI, deviceElement);
								}
								if (product != null)
								{
									if (product is Seed)
									{
										Seed seed = (Seed)product;
										if (seed.Crop == null)
										{
											seed.Crop = GetCrop();
										}
									}
									var productStart = (productAllocation.Allocation != null) ? productAllocation.Allocation.StartUTC : session.StartUTC;
									var productStop = (productAllocation.Allocation != null) ? productAllocation.Allocation.StopUTC : session.EndUTC;
									_logSensorSetup.AssignProduct(deviceElement, product, productStart, productStop);
								}
							}
						}
					}
				}
			}
			// Harvest tasks with a crop also get a commodity keyed by the crop key, counted in
			// units, which is assigned to the sensor setup.
			if ((TaskType == TaskType.Harvest) && (_crop != null))
			{
				var product = _summary.Products.FirstOrDefault(p => p.Key == _crop.Key);
				if (product == null)
				{
					product = new Commodity(_crop.Key)
					{
						Name = _crop.Name,
						Units = Units.count,
						Form = ProductForm.Seed,
						CropGrown = _crop
					};
					_summary.Products.Add(product);
				}
				if (product != null)
				{
					_logSensorSetup.AssignCommodity(product);
				}
			}
		}

		/// <summary>
		/// Delegates to the repository, passing the task crop and the rate units the sensor setup
		/// reports for the element.
		/// </summary>
		private Product AddProduct(IsoProduct isoProduct, ushort? quantityDDI, IsoDeviceElement deviceElement)
		{
			Crop crop = GetCrop();
			Units rateUnits = _logSensorSetup.GetProductRateUnits(deviceElement);
			return TaskDataHelper.IsoRepository.GetOrAddProduct(_summary, isoProduct, crop, quantityDDI, rateUnits);
		}

		/// <summary>
		/// A missing stamp, or one with MinValue start and MaxValue stop, counts as the whole
		/// session. Otherwise the stamp is clipped to the session. Example: session 08:00–10:00 and
		/// stamp 09:30–11:00 give 09:30–10:00, which is 1800 seconds. A stamp with no overlap gives
		/// zero or a negative value, and callers reject it with &gt; 0.
		/// </summary>
		private double SessionDuration(Session session, IsoAllocationStamp allocation)
		{
			double duration = 0;
			if (allocation != null)
			{
				DateTime allocationStart = allocation.StartUTC;
				DateTime allocationStop = allocation.StopUTC;
				if ((allocationStart == DateTime.MinValue) && (allocationStop == DateTime.MaxValue))
				{
					duration = session.Duration.TotalSeconds;
				}
				else
				{
					DateTime start = allocationStart < session.StartUTC ? session.StartUTC : allocationStart;
					DateTime stop = allocationStop > session.EndUTC ? session.EndUTC : allocationStop;
					duration = stop.Subtract(start).TotalSeconds;
				}
			}
			else
			{
				duration = session.Duration.TotalSeconds;
			}
			return duration;
		}

		private void AddMachines(Session session)
		{
			// Only baler devices of the IXRAREX device type are added as implements, keyed by device
			// id and flagged with a BALER property.
			if ((_mainDevice != null) && _mainDevice.IsBaler() && (_mainDevice is IxrarexIsoDevice))
			{
				// The implement is reused from the summary by device id, so each session gets its
				// own ImplementUse pointing at one shared Implement.
				Implement machine = _summary.Implements.FirstOrDefault(o => o.Key == _mainDevice.Id);
				if (machine == null)
				{
					machine = new Implement(_mainDevice.Id)
					{
						Name = _mainDevice.Name,
						SerialNumber = _mainDevice.SerialNumber
					};
					machine.Properties.Add(new KeyValuePair<string, object>("BALER", string.Empty));
					_summary.Implements.Add(machine);
				}
				session.Implements.Add(new ImplementUse()
				{
					Implement = machine
				});
			}
		}

		/// <summary>
		/// Depends on _mainDevice, so it is only meaningful while a session is being read.
		/// </summary>
		private bool IsBalerData()
		{
			return (_mainDevice != null) && (_mainDevice.IsBaler());
		}
	}
}
