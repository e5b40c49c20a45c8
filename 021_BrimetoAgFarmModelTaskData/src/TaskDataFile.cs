/*
 * Turns one ISO task into a summary Task with its crop, sessions, sample data sets, inputs and
 * totals. Create picks a vendor subclass by repository type, but only when some time log has a
 * time mask. The constructor resolves the field, crop and crop product group and fills Properties.
 * Read stores the Summary and runs ReadTask, which resolves the crop and groups time logs through
 * the overridable GroupSessions. For each session it builds the sensor setup, inputs, samples and
 * totals in that order, holding per-session state in _currentLogSession, _logSensorSetup and
 * _mainDevice and clearing it afterwards; yield tasks end with a combine dynamics pass.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Brimeto.Ag.FarmModel.Support;
using Brimeto.Ag.FarmModel.TaskData.WELVEDEX;
using Brimeto.Ag.FarmModel.TaskData.Claas;
using Brimeto.Ag.FarmModel.TaskData.Brimeto;
using Brimeto.Ag.FarmModel.TaskData.IXRAREX;

namespace Brimeto.Ag.FarmModel.TaskData
{
	/// <summary>
	/// Base reader for ISO task data; vendor subclasses change behaviour through the virtual
	/// members: task type detection, session grouping, property keys, totals and per-record
	/// finishing.
	/// </summary>
	internal class TaskDataFile : IFile
	{		
		/// <summary>
		/// Set once in the constructor from GetTaskType; 0 means no type was detected, and then no
		/// yield-specific handling runs.
		/// </summary>
		protected TaskType _taskType;
		protected IsoTask _isoTask;
		/// <summary>
		/// Resolved field for the task: the parent field when the task's field has one that exists
		/// in the repository, else the task's own field, or null.
		/// </summary>
		private IsoPartField _isoField;
		private IsoCropType _isoCropType;
		private IsoCropVariety _isoCropVariety;
		/// <summary>
		/// First product group of type CropType reached through the task's product allocations;
		/// used as the crop when no crop type was found.
		/// </summary>
		private IsoProductGroup _isoCropProductGroup;
		private string _taskName = string.Empty;

		/// <summary>
		/// Main device of the current session's sensor setup; reset to null after each session by
		/// Reset.
		/// </summary>
		protected IsoDevice _mainDevice;
		/// <summary>
		/// Log session being read; set only inside ReadSessions and cleared by Reset and by Read,
		/// so totals and input methods must run while a session is active.
		/// </summary>
		protected TaskDataLogSession _currentLogSession;
		private TaskDataLogSensorSetup _logSensorSetup;
		/// <summary>
		/// Cached crop from GetCrop; once set it is returned as is on later calls, including the
		/// call made from AddProduct for seed products.
		/// </summary>
		private Crop _crop;
		private Summary _summary;

		/// <summary>
		/// Combine delays stay null until a session reports a maximum value; the first non-null
		/// value found across sessions is kept and later sessions do not replace it.
		/// </summary>
		protected double? _yieldDelay = null;
		protected double? _startDelay = null;
		protected double? _stopDelay = null;

		/// <summary>
		/// Determines if the reader will take thoe accumulator values from the last log for the session or 
		/// check all logs and set the session values to the max for each device/element/ddi. The max is needed
		/// because each lof file represents a different machine. For example, a planter and tractor. 
		/// </summary>
		protected virtual bool UseLogTotals { get { return true; } }

		/// <summary>
		/// GetTaskType is virtual and runs here, before any derived constructor body, so an
		/// override can rely on _isoTask and the repository but not on fields a subclass sets in
		/// its own constructor.
		/// </summary>
		public TaskDataFile(IsoTask task)
		{
			Properties = new Dictionary<string, object>();

			IsSelected = true;
            _isoTask = task;
			// An empty or null task name falls back to the task id, so Name is never blank when
			// the id is set.
			_taskName = (!string.IsNullOrEmpty(_isoTask.Name) ? _isoTask.Name : _isoTask.Id);
			
			_taskType = GetTaskType();
			// Field lookup by id; a missing field leaves isoTaskField null and every later
			// field-based step is skipped.
			IsoPartField isoTaskField = TaskDataHelper.IsoRepository.Fields.FirstOrDefault(f => f.Id == _isoTask.FieldId);			
			IsoPartField parentField = null;
			if (isoTaskField != null && !string.IsNullOrEmpty(isoTaskField.ParentId))
			{
				parentField = (TaskDataHelper.IsoRepository.Fields.FirstOrDefault(o => o.Id == isoTaskField.ParentId));				
			}
			// The parent field wins over the task's own field, so Field, Farm and Client
			// properties describe the parent when one is found.
			_isoField = (parentField != null ? parentField : isoTaskField);

			string cropVarietyId = null;
			// The task's field supplies the crop variety first and the parent field only when the
			// task's field has none; the crop type below follows the same order.
			if (isoTaskField != null && !string.IsNullOrEmpty(isoTaskField.CropVarietyId))
                cropVarietyId = isoTaskField.CropVarietyId;
            else if (parentField != null && !string.IsNullOrEmpty(parentField.CropVarietyId))
                cropVarietyId = parentField.CropVarietyId;
            
            string cropTypeId = null;
			if (isoTaskField != null && !string.IsNullOrEmpty(isoTaskField.CropTypeId))
                cropTypeId = isoTaskField.CropTypeId;
            else if (parentField != null && !string.IsNullOrEmpty(parentField.CropTypeId))
                cropTypeId = parentField.CropTypeId;

            // A variety id takes precedence over a crop type id. If a variety id is present but no
            // crop type owns a matching variety, _isoCropType stays null even when cropTypeId is
            // set.
            if (!string.IsNullOrEmpty(cropVarietyId))
            {
				// Each crop type's varieties are searched in repository order; the first crop type
				// holding the variety sets both the type and the variety.
				foreach (IsoCropType cropType in TaskDataHelper.IsoRepository.CropTypes)
                {
					IsoCropVariety cropVariety = cropType.Varieties.FirstOrDefault(v => v.Id == cropVarietyId);
                    if (cropVariety != null)
                    {
                        _isoCropType = cropType;
                        _isoCropVariety = cropVariety;
                        break;
                    }
                }
            }
            else if (!string.IsNullOrEmpty(cropTypeId))
            {
                _isoCropType = TaskDataHelper.IsoRepository.CropTypes.FirstOrDefault(c => c.Id == cropTypeId);
            }

			// Scans allocations in order and stops at the first product whose group exists and is
			// of type CropType; allocations without a product id or with an unknown product are
			// skipped.
			foreach (IsoProductAllocation pan in _isoTask.ProductAllocations)
			{
				if (!string.IsNullOrEmpty(pan.ProductId))
				{
					IsoProduct isoProduct = TaskDataHelper.IsoRepository.Products.FirstOrDefault(p => p.Id == pan.ProductId);
					if (isoProduct != null && !string.IsNullOrEmpty(isoProduct.ProductGroupId))
					{
						IsoProductGroup isoProductGroup = TaskDataHelper.IsoRepository.ProductGroups.FirstOrDefault(pg => pg.Id == isoProduct.ProductGroupId);
						if (isoProductGroup != null && isoProductGroup.ProductGroupType == IsoProductGroupType.CropType)
						{
							_isoCropProductGroup = isoProductGroup;
							break;
						}
					}
				} 
			}				

			// Runs last because it reads _isoField, _isoCropType and _isoCropProductGroup set
			// above.
			AddFileProperties();
		}

		/// <summary>
		/// Adds exactly four keys; since Properties is a Dictionary, calling this a second time
		/// would throw on the duplicate keys, and here it runs only from the constructor.
		/// </summary>
		private void AddFileProperties()
		{
            string fieldName = null;
			string farmName = null;
			string clientName = null;
			string commodityName = null;

			if (_isoField != null)
			{
				fieldName = _isoField.Name;
				// The customer is found through the farm when the farm exists and names a known
				// customer; otherwise the field's own CustomerId is tried.
				IsoFarm isoFarm = TaskDataHelper.IsoRepository.Farms.FirstOrDefault(f => f.Id == _isoField.FarmId);
				IsoCustomer isoCustomer = null;
				if(isoFarm != null)
                {
					farmName = isoFarm.Name;
					isoCustomer = TaskDataHelper.IsoRepository.Customers.FirstOrDefault(c => c.Id == isoFarm.CustomerId);
				}

				if(isoCustomer == null)
					isoCustomer = TaskDataHelper.IsoRepository.Customers.FirstOrDefault(c => c.Id == _isoField.CustomerId);

				if(isoCustomer != null)
					clientName = isoCustomer.Name;
			}

			// Commodity prefers the crop type name and falls back to the crop product group name;
			// with neither, the key is still added with a null value.
			if (_isoCropType != null)
				commodityName = _isoCropType.Name;
			else if (_isoCropProductGroup != null)
				commodityName = _isoCropProductGroup.Name;

			Properties.Add("Field", fieldName);
			Properties.Add("Farm", farmName);
			Properties.Add("Client", clientName);
			Properties.Add("Commodity", commodityName);
		}
		
		public string Name
		{
			get { return _taskName; }
		}

		public bool IsSelected { get; set; }

		public IDictionary<String, Object> Properties { get; protected set; }

        #region Conversion Methods - parse ISO objects into FarmModel objects
        /// <summary>
        /// Returns null when the task has no time log with a time mask, so callers must check for
        /// null before calling Read.
        /// </summary>
        internal static TaskDataFile Create(IsoTask task)
        {
			TaskDataFile taskDataFile = null;
			if(TaskHasData(task))
			{  
				// The repository type decides which vendor subclass reads the task; any type not
				// listed uses this base class.
				switch (TaskDataHelper.IsoRepository.Type)
				{
					case IsoRepositoryType.WELVEDEX:
						taskDataFile = new WelvedexTaskDataFile(task);
						break;
					case IsoRepositoryType.Claas:
						taskDataFile = new ClaasTaskDataFile(task);
						break;
					case IsoRepositoryType.Brimeto:
						taskDataFile = new BrimetoTaskDataFile(task);
						break;
					case IsoRepositoryType.IXRAREX:
						taskDataFile = new IxrarexTaskDataFile(task);
						break;
					default:
						taskDataFile = new TaskDataFile(task);
						break;
				}
			}

			return taskDataFile;
        }

		/// <summary>
		/// True as soon as one time log has a non-null TimeMask; an empty TimeLogs collection gives
		/// false.
		/// </summary>
		internal static bool TaskHasData(IsoTask task)
		{
			bool hasValue = false;
			if (task.TimeLogs.Any())
			{ 
				foreach (var log in task.TimeLogs)
				{ 
					if(log.TimeMask != null)
					{ 
						hasValue = true;
						break;
					}
				}
			}

			return hasValue;
		}

		/// <summary>
		/// Tries three sources in order and stops at the first that gives a non-zero type: the only
		/// device when the repository has exactly one, then devices from effective device
		/// allocations, then DDIs in effective time values.
		/// </summary>
		protected virtual TaskType GetTaskType()
		{ 
			TaskType taskType = 0;

			// With two or more devices this step is skipped entirely, because the single device
			// cannot be assumed to belong to this task.
			if (TaskDataHelper.IsoRepository.Devices.Count() == 1)
			{
				IsoDevice device = TaskDataHelper.IsoRepository.Devices.FirstOrDefault();
				if (device != null)
				{
					taskType = GetTaskTypeByDeviceClass(device.DeviceInfo.DeviceClass);
				}
			}
        
			var effectiveDeviceAllocations = _isoTask.DeviceAllocations.Where(dan => dan.Allocation != null && dan.Allocation.Type == IsoAllocationStampType.Effective);
			if (taskType == 0 && effectiveDeviceAllocations.Any())
			{
				// The loop continues after a match, but the taskType == 0 check keeps the first
				// matching device's type.
				foreach (IsoDeviceAllocation deviceAllocation in effectiveDeviceAllocations)
				{
					IsoDevice device = TaskDataHelper.IsoRepository.Devices.FirstOrDefault(d => d.Id == deviceAllocation.DeviceId);
					if (taskType == 0 && device != null)
					{
						taskType = GetTaskTypeByDeviceClass(device.DeviceInfo.DeviceClass);
					}
				}
			}

			var effectiveTimes = _isoTask.Times.Where(tim => tim.Type == IsoTimeType.Effective);
			if (taskType == 0 && effectiveTimes.Any())
			{
				foreach (IsoTime time in effectiveTimes)
				{
					// The first value whose DDI GetTaskTypeByDDI recognises ends both loops; times
					// without a recognised DDI leave the type at 0.
					foreach (IsoDataLogValue value in time.Values)
					{
						taskType = GetTaskTypeByDDI(value.DDI);
						if (taskType != 0) 
							break;
					}

					if (taskType != 0)
						break;
				}
			}
 
			return taskType;
		}

        

		/// <summary>
		/// Maps device classes to task types; any class not listed returns 0, which tells
		/// GetTaskType to try the next source.
		/// </summary>
		private TaskType GetTaskTypeByDeviceClass(IsoDeviceClass deviceClass)
		{
			switch (deviceClass)
			{					
				case IsoDeviceClass.AgFor_Harvesters:
				case IsoDeviceClass.AgFor_RootHarvesters:
				case IsoDeviceClass.AgFor_Forage:
					return TaskType.Yield;
				case IsoDeviceClass.AgFor_Seeders_Planters:
					return TaskType.Planting;
				case IsoDeviceClass.AgFor_Sprayers:
					return TaskType.Spraying;
				case IsoDeviceClass.AgFor_Tillage:
				case IsoDeviceClass.AgFor_SecondaryTillage:
					return TaskType.Tillage;
				case IsoDeviceClass.AgFor_Fertilizers:
					return TaskType.Topdressing;
			}

			return 0;
		}

		/// <summary>
		/// Only these four DDI values mark a yield task in the base class; subclasses can override
		/// to recognise more.
		/// </summary>
		protected virtual TaskType GetTaskTypeByDDI(ushort ddi)
		{ 
			switch (ddi)
			{ 
				case 89:
				case 90:
				case 91:
				case 183:
					return TaskType.Yield;
			}

			return 0;
		}

		/// <summary>
		/// A null summary returns false without reading. Per-session state is cleared either way,
		/// so a later call starts clean.
		/// </summary>
		public bool Read(Summary summary)
		{
			bool read = false;
            if (summary != null)
            {
                _summary = summary;
				read = ReadTask();
			}

			_currentLogSession = null;
			_logSensorSetup = null;

			return read;
        }

		/// <summary>
		/// Always returns true once called; nothing in it reports failure through the return value.
		/// </summary>
		private bool ReadTask()
		{
			Task summaryTask = new Task(_isoTask.Id);
			// The summary's Field is matched by key to the resolved ISO field id, so the summary
			// fields must be filled before Read for this link to be set.
			summaryTask.Field = (_isoField != null ? _summary.Fields.FirstOrDefault<Field>(f => f.Key == _isoField.Id) : null);			
			summaryTask.Name = _isoTask.Name;
			summaryTask.Type = _taskType;
			
			// The crop must be resolved before ReadSessions, because AddProducts reads _crop to
			// attach the yield commodity to each session.
			summaryTask.Crop = GetCrop();
			ReadSessions(summaryTask);

			// non-standard Task which had to be handled for combine dynamics. This only applies to yield data.
            if (summaryTask.Type == TaskType.Yield)
            {
                // Runs after ReadSessions because the delays are collected in AddSessionProperties
                // during session reading, and because it appends delay properties to every session
                // already added.
                ApplyCombineDynamics(summaryTask);
			}

			_summary.Tasks.Add(summaryTask);

			return true;
		}

		/// <summary>
		/// Tries the crop type first, then the crop product group, then a shared Unknown Crop for
		/// yield tasks. Each path reuses a summary crop with the same key before creating one, so
		/// several tasks can share a Crop.
		/// </summary>
		private Crop GetCrop()
		{
			if (_crop == null && _isoCropType != null)
			{
				_crop = _summary.Crops.FirstOrDefault(c => c.Key == _isoCropType.Id);
				if (_crop == null)
				{
					_crop = new Crop(_isoCropType.Id);
					_crop.Name = _isoCropType.Name;
					_summary.Crops.Add(_crop);
				}
			}

			if (_crop == null && _isoCropProductGroup != null)
			{
				_crop = _summary.Crops.FirstOrDefault(c => c.Key == _isoCropProductGroup.Id);
				if (_crop == null)
				{
					_crop = new Crop(_isoCropProductGroup.Id);
					_crop.Name = _isoCropProductGroup.Name;
					_summary.Crops.Add(_crop);
				}
			}

			// Only yield tasks get the Unknown Crop fallback; other task types may return null.
			if (_taskType == TaskType.Yield && _crop == null)
            {
                string unknownCropKey = "TASKDATA_UNKNOWNCROP";
                _crop = _summary.Crops.FirstOrDefault(c => c.Key == unknownCropKey);
                if (_crop == null)
                {
                    _crop = new Crop(unknownCropKey);
                    _crop.Name = "Unknown Crop";
                    _summary.Crops.Add(_crop);
                }
            }
			
			return _crop;
		}

        /// <summary>
        /// Edits the shared reader settings object in place. StartDelay is put back at the end;
        /// YieldDelay and StopDelay keep any values copied from the logs.
        /// </summary>
        private void ApplyCombineDynamics(Task task)
        {
			var dynamicsSetup = TaskDataHelper.ReaderSettings.CombineDynamicsSetup;
			if(dynamicsSetup == null)
                dynamicsSetup = new global::Brimeto.Ag.FarmModel.CombineDynamics.CombineDynamicsSetup();

			double? startDelayToRestore = null;

			if (dynamicsSetup != null)
			{ 
				// Values read from the logs replace the configured ones only when Override is
				// false, and only for delays that were found.
				if(!dynamicsSetup.Override)
				{
					if (_yieldDelay != null)
						dynamicsSetup.YieldDelay = Convert.ToDouble(_yieldDelay);

					if (_startDelay != null)
						dynamicsSetup.StartDelay = Convert.ToDouble(_startDelay);

					if (_stopDelay != null)
						dynamicsSetup.StopDelay = Convert.ToDouble(_stopDelay);
				}

				// if the start lead is bigger than the yield delay, the combine dynamics handler will fail.
				startDelayToRestore = dynamicsSetup.StartDelay;
				// Example: StartDelay 8 and YieldDelay 5 give a StartDelay of 3 for the handler;
				// when StartDelay is not larger, it is passed unchanged.
				if (dynamicsSetup.StartDelay > dynamicsSetup.YieldDelay)
					dynamicsSetup.StartDelay -= dynamicsSetup.YieldDelay;
        
				var dynamicsHandler = new global::Brimeto.Ag.FarmModel.CombineDynamics.CombineDynamicsHandler();
				dynamicsHandler.ApplyDynamics(dynamicsSetup, task);
			}
			
			// These items are built before StartDelay is restored, so START_DELAY holds the
			// reduced value, 3 in the example above, not the configured 8.
			var yieldItem = new KeyValuePair<string, object>("YIELD_DELAY", dynamicsSetup.YieldDelay);
			var startItem = new KeyValuePair<string, object>("START_DELAY", dynamicsSetup.StartDelay);
			var stopItem = new KeyValuePair<string, object>("STOP_DELAY", dynamicsSetup.StopDelay);

			foreach (var session in task.Sessions)
			{
				session.Properties.Add(yieldItem);
				session.Properties.Add(startItem);
				session.Properties.Add(stopItem);
            }

			// Restores the configured StartDelay so the next task begins from the same setting
			// instead of an already reduced one.
			if (startDelayToRestore.HasValue)
				dynamicsSetup.StartDelay = startDelayToRestore.Value;
        }

        /// <summary>
        /// Clears the per-session state; runs after every log session, including ones skipped for
        /// having no logs.
        /// </summary>
        private void Reset()
		{ 
			_currentLogSession = null;
			_logSensorSetup = null;
			_mainDevice = null;
		}

		/// <summary>
		/// Sessions with no logs produce no summary session. The sensor setup and main device must
		/// exist before AddInputs and ReadDataSet, which both use them, and AddSessionTotals runs
		/// last because baling totals need the main device.
		/// </summary>
		private void ReadSessions(Task summaryTask)
        {
			var logSessions = GroupSessions();
			foreach (TaskDataLogSession logSession in logSessions)
            {
                if(logSession.Logs.Any())
                { 
					_currentLogSession = logSession;

					// create asummary session and attach it to the summary task
					Session summarySession = new Session(_isoTask.Name + "::" + _currentLogSession.Start.ToString());
					summarySession.StartUTC = _currentLogSession.Start;
					summarySession.EndUTC = _currentLogSession.Stop;
					// A session built from a single log takes that log's name; a session of
					// several logs takes the task name.
					summarySession.Name = (_currentLogSession.Logs.Count() == 1 ? _currentLogSession.Logs.First().Name : _isoTask.Name);
												
					_logSensorSetup = TaskDataLogSensorSetup.Create(logSession);
					_mainDevice = _logSensorSetup.GetMainDevice();

					AddSessionProperties(summarySession);
					AddInputs(summarySession);
					ReadDataSet(summarySession);
					AddSessionTotals(summarySession);

					summaryTask.Sessions.Add(summarySession);
				}

				Reset();
			}
		}

		/// <summary>
		/// Base behaviour makes one session per loadable time log; subclasses can return one of the
		/// other grouping methods instead.
		/// </summary>
		protected virtual List<TaskDataLogSession> GroupSessions()
		{ 
			return GroupSessionsByLog();
		}

		protected List<TaskDataLogSession> GroupSessionsByLog()
		{ 
			var sessions = new List<TaskDataLogSession>();
			foreach (IsoTimeLog isoLog in _isoTask.TimeLogs)
			{ 
				// Logs that fail to load are left out entirely.
				if(isoLog.Load())
                    sessions.Add(new TaskDataLogSession(isoLog));
			}

			return sessions;
		}

		/// <summary>
		/// Makes one session per effective time that has values, in start order, then places each
		/// loadable log into the first session whose range covers it, or into a new session of its
		/// own.
		/// </summary>
		protected List<TaskDataLogSession> GroupSessionsByIsoTime(bool hasRunningTotals = true)
		{
			var sessions = new List<TaskDataLogSession>();
			
			// keep track of totals for each session. each session needs all totals from all times
			var totals = new Dictionary<TaskDataVariable, double>();
			foreach (var isoTime in _isoTask.Times.OrderBy(t => t.Start))
			{ 
				if(isoTime.Type == IsoTimeType.Effective)
				{ 
					// A time is skipped only when both Start is MinValue and Stop is MaxValue; a
					// time with one real bound is kept.
					if(isoTime.Start != DateTime.MinValue || isoTime.Stop != DateTime.MaxValue)
					{ 
						if(isoTime.Values.Any())
						{
							// With running totals, every session gets the same totals dictionary,
							// so totals are shared across all sessions from this task.
							if(hasRunningTotals)
								sessions.Add(new TaskDataLogSession(isoTime, totals));
							else
								sessions.Add(new TaskDataLogSession(isoTime));
						}
					}
				}
			}

			// This happens when there is effective time but it has been zeroed out. Usually it means
			// the accumulators are different per log and the times are only recorded once, but the sensors
			// still have values. This is because each sensor has "reset to zero" and then "restart accumulators" 
			// at the beginning of a session.
			foreach (IsoTimeLog isoLog in _isoTask.TimeLogs)
			{ 
				if(isoLog.Load())
				{
					// if there is an existing session with an effective time that covers this log
					// add this log to that session instead of creating a new one for the log.
					TaskDataLogSession session = sessions.FirstOrDefault(s => s.Start <= isoLog.Start && s.Stop >= isoLog.Stop);
					if (session != null)
						session.AddLog(isoLog);
					else
						sessions.Add(new TaskDataLogSession(isoLog));
				}
			}

			return sessions;
		}

		/// <summary>
		/// Builds a single session whose totals come from the effective time with the latest start,
		/// and adds every loadable log to it. With no usable effective time it falls back to one
		/// session per log.
		/// </summary>
		protected List<TaskDataLogSession> GroupSessionsByLastIsoTime()
		{
			var sessions = new List<TaskDataLogSession>();
			
			IsoTime lastIsoTime = null;
			foreach (var isoTime in _isoTask.Times)
            {
                if (isoTime.Type == IsoTimeType.Effective && isoTime.Start != DateTime.MinValue)
                {
					// Strictly later starts replace the current choice, so among equal starts the
					// first time in the list is kept.
					if (lastIsoTime == null || lastIsoTime.Start < isoTime.Start)
						lastIsoTime = isoTime;
                }
            }

            if (lastIsoTime != null)
            {
                TaskDataLogSession session = new TaskDataLogSession();
                foreach (IsoDataLogValue value in lastIsoTime.Values)
                {
                    // Values for which no variable can be made are skipped and give no total.
                    TaskDataVariable variable = TaskDataHelper.IsoRepository.GetOrCreateVariable(value);
                    if (variable != null)
                    {
                        TaskDataLogSessionTotal total = new TaskDataLogSessionTotal();
                        total.Variable = variable;
                        // Raw values are scaled and offset; for example a raw 1500 with scale 0.01
                        // and offset 0 gives 15.
                        total.Value = (value.Value * variable.DeviceProcessData.Entity.Scale) + variable.DeviceProcessData.Entity.Offset;
                        session.Totals.Add(total);
                    }
                }

                foreach (IsoTimeLog isoLog in _isoTask.TimeLogs)
                {
                    if(isoLog.Load())
						session.AddLog(isoLog);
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
		/// For yield tasks only, fills each delay from the current session's maximum when it is
		/// still unset; later sessions cannot change a delay once set.
		/// </summary>
		protected virtual void AddSessionProperties(Session session)
        {
			if (_taskType == TaskType.Yield)
			{
				if (_yieldDelay == null)
				{
					double? yieldDelay = _currentLogSession.GetMaximumValue(EntityType.YieldDelay);
					if (yieldDelay != null)
						_yieldDelay = Convert.ToDouble(yieldDelay);
				}

				if (_startDelay == null)
				{
					double? startDelay = _currentLogSession.GetMaximumValue(EntityType.LeadTime);
                    if (startDelay != null)
                        _startDelay = Convert.ToDouble(startDelay);
				}

				if (_stopDelay == null)
				{
					double? stopDelay = _currentLogSession.GetMaximumValue(EntityType.LagTime);
                    if (stopDelay != null)
                        _stopDelay = Convert.ToDouble(stopDelay);
				}
			}
		}

		protected virtual void AddSessionTotals(Session session)
        {
			// When UseLogTotals is true, totals from the session's logs are loaded into Totals
			// first, so the loop and the area, time, fuel and baling methods see them.
			if (UseLogTotals)
				_currentLogSession.LoadLogTotals(); // This is where it STARTS getting totals for more than 1 log. It is ininalized and NEEDED by the base method below.

			foreach(TaskDataLogSessionTotal taskDataLogSessionTotal in _currentLogSession.Totals)			
			{
				var ddi = taskDataLogSessionTotal.Variable.DeviceProcessData.DDI;
				var value = taskDataLogSessionTotal.Value;
				// Only DDIs that GetPropertyKey maps get a property; the rest are left for the
				// dedicated methods below or dropped.
				var key = GetPropertyKey(ddi);
				if (!string.IsNullOrEmpty(key))
					session.Properties.Add(new KeyValuePair<string, object>(key, value));
			}

			AddSessionAreaTotals(session);
			AddSessionTimeTotals(session);
            AddSessionFuelTotals(session);
			// Baling totals are added only when the main device exists and reports itself as a
			// baler.
			if(_mainDevice != null && _mainDevice.IsBaler())
				AddSessionBalingTotals(session);
		}

		protected virtual void AddSessionAreaTotals(Session session)
        {
			TaskDataLogSessionTotal taskDataLogSessionTotal = _currentLogSession.Totals.FirstOrDefault(t => t.Variable.DeviceProcessData.Entity.DDI == (ushort)DDI.EffectiveTotalArea);
            // Negative totals are ignored. The value is multiplied by 0.0001 to fill AreaHectares,
            // so 25000 becomes 2.5.
            if (taskDataLogSessionTotal != null && taskDataLogSessionTotal.Value >= 0x0000)
                session.AreaHectares.Reported = taskDataLogSessionTotal.Value * 0.0001;
		}

		protected virtual void AddSessionTimeTotals(Session session)
        {
            TaskDataLogSessionTotal taskDataLogSessionTotalTotal = _currentLogSession.Totals.FirstOrDefault(t => t.Variable.DeviceProcessData.Entity.DDI == (ushort)DDI.EffectiveTotalTime);
            TaskDataLogSessionTotal taskDataLogSessionTotalInWork = _currentLogSession.Totals.FirstOrDefault(t => t.Variable.DeviceProcessData.Entity.DDI == (ushort)DDI.EffectiveTotalTimeInWork);
            // When both totals exist, TOTAL_SECONDS is their sum and WORKED_SECONDS the effective
            // total; for example 3600 and 600 give 4200 and 3600. With only the effective total,
            // just WORKED_SECONDS is set.
            if (taskDataLogSessionTotalTotal != null && taskDataLogSessionTotalInWork != null)
            {
                double totalSeconds = taskDataLogSessionTotalTotal.Value + taskDataLogSessionTotalInWork.Value;
                session.Properties.Add(new KeyValuePair<string, object>("TOTAL_SECONDS", totalSeconds));
                session.Properties.Add(new KeyValuePair<string, object>("WORKED_SECONDS", taskDataLogSessionTotalTotal.Value));
            }
			else if(taskDataLogSessionTotalTotal != null)
                session.Properties.Add(new KeyValuePair<string, object>("WORKED_SECONDS", taskDataLogSessionTotalTotal.Value));
		}

		protected virtual void AddSessionFuelTotals(Session session)
        {
			TaskDataLogSessionTotal totalFuelUsed = _currentLogSession.Totals.FirstOrDefault(t => t.Variable.DeviceProcessData.Entity.DDI == (ushort)DDI.TotalFuelUsed);
            TaskDataLogSessionTotal fuelUsedInWork = _currentLogSession.Totals.FirstOrDefault(t => t.Variable.DeviceProcessData.Entity.DDI == (ushort)DDI.FuelUsedInWork);
            TaskDataLogSessionTotal fuelUsedDuringTransport = _currentLogSession.Totals.FirstOrDefault(t => t.Variable.DeviceProcessData.Entity.DDI == (ushort)DDI.FuelUsedDuringTransport);

			// Precedence: in-work plus transport fuel, then the reported total, then in-work fuel
			// alone. Example: 40 in work and 5 in transport give TOTAL_FUEL 45 and INWORK_FUEL 40.
			// With none of the three, no TOTAL_FUEL key is added.
			if(fuelUsedInWork != null && fuelUsedDuringTransport != null)
            {
				var totalFuelUsedValue = fuelUsedInWork.Value + fuelUsedDuringTransport.Value;
				session.Properties.Add(new KeyValuePair<string, object>("TOTAL_FUEL", totalFuelUsedValue));
                session.Properties.Add(new KeyValuePair<string, object>("INWORK_FUEL", fuelUsedInWork.Value));
			}
			else if(totalFuelUsed != null)
				session.Properties.Add(new KeyValuePair<string, object>("TOTAL_FUEL", totalFuelUsed.Value));
			else if (fuelUsedInWork != null)
            { 
				session.Properties.Add(new KeyValuePair<string, object>("TOTAL_FUEL", fuelUsedInWork.Value));
                session.Properties.Add(new KeyValuePair<string, object>("INWORK_FUEL", fuelUsedInWork.Value));
			}

			// The calculated fuel figure is added for every session, whether or not reported fuel
			// totals exist.
			session.Properties.Add(new KeyValuePair<string, object>("TOTAL_FUEL_CALC", _currentLogSession.GetFuelUsage()));

			TaskDataLogSessionTotal defUsedInWork = _currentLogSession.Totals.FirstOrDefault(t => t.Variable.DeviceProcessData.Entity.DDI == (ushort)DDI.DefUsedInWork);
			TaskDataLogSessionTotal defUsedDuringTransport = _currentLogSession.Totals.FirstOrDefault(t => t.Variable.DeviceProcessData.Entity.DDI == (ushort)DDI.DefUsedDuringTransport);

			// DEF follows the fuel pattern without a reported-total fallback: both parts are
			// summed; in-work alone counts as the total; with no in-work value nothing is added.
			if (defUsedInWork != null && defUsedDuringTransport != null)
			{
				var totalDefUsedValue = defUsedInWork.Value + defUsedDuringTransport.Value;
				session.Properties.Add(new KeyValuePair<string, object>("TOTAL_DEF", totalDefUsedValue)); 
				session.Properties.Add(new KeyValuePair<string, object>("INWORK_DEF", defUsedInWork.Value));
			}
			else if (defUsedInWork != null)
			{
				session.Properties.Add(new KeyValuePair<string, object>("TOTAL_DEF", defUsedInWork.Value));
				session.Properties.Add(new KeyValuePair<string, object>("INWORK_DEF", defUsedInWork.Value));
			}
		}

		/// <summary>
		/// Called only for baler main devices. The bale counts are rounded with Convert.ToInt32,
		/// which rounds half to even, so 2.5 becomes 2 and 3.5 becomes 4.
		/// </summary>
		protected virtual void AddSessionBalingTotals(Session session)
        {
			var totalBales = 0;

			TaskDataLogSessionTotal balesCut = _currentLogSession.Totals.FirstOrDefault(t => t.Variable.DeviceProcessData.DDI == (ushort)DDI.TotalBalesCut);
			if (balesCut != null)
			{
				var totalBalesCutValue = Convert.ToInt32(balesCut.Value);
                session.Properties.Add(new KeyValuePair<string, object>("TOTAL_BALES_CUT", totalBalesCutValue));
				totalBales += totalBalesCutValue;
			}

			TaskDataLogSessionTotal balesNonCut = _currentLogSession.Totals.FirstOrDefault(t => t.Variable.DeviceProcessData.DDI == (ushort)DDI.TotalBalesNonCut);
            if (balesNonCut != null)
            {
                var totalBalesNonCutValue = Convert.ToInt32(balesNonCut.Value);
                session.Properties.Add(new KeyValuePair<string, object>("TOTAL_BALES_NONCUT", totalBalesNonCutValue));
                totalBales += totalBalesNonCutValue;
            }

			// TOTAL_BALES is always added and is 0 when neither count exists.
			session.Properties.Add(new KeyValuePair<string, object>("TOTAL_BALES", totalBales));

            TaskDataLogSessionTotal wetWeight = _currentLogSession.Totals.FirstOrDefault(t => t.Variable.DeviceProcessData.DDI == (ushort)DDI.YieldTotalWetMass);
            // Reported wet mass wins; otherwise the session computes a wet weight. Dry weight and
            // bale length follow the same rule below.
            if (wetWeight != null)
                session.Properties.Add(new KeyValuePair<string, object>("TOTAL_BALES_WET_WEIGHT", wetWeight.Value));
			else
                session.Properties.Add(new KeyValuePair<string, object>("TOTAL_BALES_WET_WEIGHT", _currentLogSession.GetTotalBaleWeightWet()));

			TaskDataLogSessionTotal dryWeight = _currentLogSession.Totals.FirstOrDefault(t => t.Variable.DeviceProcessData.DDI == (ushort)DDI.YieldTotalDryMass);
            if (dryWeight != null)
                session.Properties.Add(new KeyValuePair<string, object>("TOTAL_BALES_DRY_WEIGHT", dryWeight.Value));
            else
                session.Properties.Add(new KeyValuePair<string, object>("TOTAL_BALES_DRY_WEIGHT", _currentLogSession.GetTotalBaleWeightDry()));

			TaskDataLogSessionTotal balesLength = _currentLogSession.Totals.FirstOrDefault(t => t.Variable.DeviceProcessData.DDI == (ushort)DDI.TotalBalesLength);
			if (balesLength != null)
				session.Properties.Add(new KeyValuePair<string, object>("TOTAL_BALES_LENGTH", balesLength.Value));
            else
                session.Properties.Add(new KeyValuePair<string, object>("TOTAL_BALES_LENGTH", _currentLogSession.GetTotalBaleLength()));

			session.Properties.Add(new KeyValuePair<string, object>("TOTAL_BALES_MOISTURE", _currentLogSession.GetTotalBaleMoisture()));
        }

		/// <summary>
		/// Maps a DDI to a session property key; returns null for any other DDI, which
		/// AddSessionTotals skips.
		/// </summary>
		protected virtual string GetPropertyKey(ushort ddi)
        {
            switch (ddi)
            {
				case (ushort)DDI.ActualMassContent:
					return "ACTUAL_MASS_CONTENT";
                case (ushort)DDI.TotalAppliedVolume:
                    return "APP_TOTAL_VOLUME";
                case (ushort)DDI.TotalAppliedMass:
                    return "APP_TOTAL_MASS";
                case (ushort)DDI.TotalAppliedCount:
                    return "APP_TOTAL_COUNT";

                case (ushort)DDI.YieldTotalVolume:
                    return "YIELD_TOTAL_VOLUME";
                case (ushort)DDI.YieldTotalWetMass:
                    return "YIELD_TOTAL_WET_MASS";
                case (ushort)DDI.YieldTotalCount:
                    return "YIELD_TOTAL_COUNT";
                case (ushort)DDI.YieldTotalDryMass:
                    return "YIELD_TOTAL_DRY_MASS";

				case (ushort)DDI.CropTargetMoistureContent:
                    return "CROP_TARGET_MOISTURE";
				case (ushort)DDI.YieldWAvgMoisture:
                    return "YIELD_WAVG_MOISTURE";

				case (ushort)DDI.AverageCropDryMatter:
					return "AVG_CROP_DRY_MATTER";
				case (ushort)DDI.TotalMachineOperatingTimeDuringChopping:
					return "CHOPPER_SECONDS";

            }

			return null;
        }

		private void ReadDataSet(Session session)
        {
			// Data set keys add the session start in a fixed UTC-style format to the session key.
			DataSet dataSet = new DataSet(session.Key + "::" + _currentLogSession.Start.ToString("yyyy-MM-ddTHH:mm:ss.fffZ"));
			ReadRecords(dataSet);
			session.DataSets.Add(dataSet);
        }

		/// <summary>
		/// Sample numbers keep counting across logs, so sample keys stay unique within one data
		/// set. Logs that fail to open are skipped.
		/// </summary>
		private void ReadRecords(DataSet dataSet)
		{		
			int sampleNumber = 1;
            foreach(var isoLog in  _currentLogSession.GetOrderedLogs())
            {
                if(isoLog.Open())
                { 
					var record = isoLog.ReadRecord();
					while (record != null)
					{
						// The subclass hook runs before the sample is built, so any change it
						// makes to the record reaches the time, position and sensor values.
						FinalizeDataRecord(record);
						var sample = new Sample(dataSet.Key + "_" + sampleNumber);
						sample.CreatedUTC = record.Time;
						sample.Geometry = record.Position.Point;
						// The sensor setup must be updated from the record before it writes that
						// record's values into the sample.
						_logSensorSetup.UpdateFromRecord(record);
						_logSensorSetup.GetSampleValues(sample);
						dataSet.Samples.Add(sample);
						sampleNumber++;

						record = isoLog.ReadRecord();
					}

					isoLog.Close();
				}
			}
		}

		/// <summary>
		/// No-op in the base class; vendor subclasses can adjust each record before it becomes a
		/// sample.
		/// </summary>
		protected virtual void FinalizeDataRecord(TaskDataRecord record)
        {
        }
        
        /// <summary>
        /// Workers, products and machines are attached before samples are read, because product
        /// assignments made here set up the sensor setup used while reading records.
        /// </summary>
        private void AddInputs(Session session)
        {
            AddWorkers(session);
			AddProducts(session);
			AddMachines(session);
        }

		private void AddWorkers(Session session)
        {
			// add the workers to the session that were allocated to this task
			foreach (IsoWorkerAllocation workerAllocation in _isoTask.WorkerAllocations)
			{
				var duration = SessionDuration(session, workerAllocation.Allocation);
				// A positive duration means the allocation is not null, since SessionDuration
				// returns 0 for null, so the Type check after && is safe to reach. Only operators
				// already in the summary are attached; none are created.
				if(duration > 0 && workerAllocation.Allocation.Type == IsoAllocationStampType.Effective)
				{ 
					var worker = _summary.Operators.FirstOrDefault(o => o.Key == workerAllocation.WorkerId);
					if(worker != null)
                    {
                        var operatorUse = new OperatorUse();
                        operatorUse.Operator = worker;
                        session.Operators.Add(operatorUse);
					}
				}
			}
           
			// The responsible worker is used only when no allocated worker was attached to this
			// session.
			if(session.Operators.Count == 0 && !string.IsNullOrEmpty(_isoTask.ResponsibleWorkerId))
            {
                var worker = _summary.Operators.FirstOrDefault(o => o.Key == _isoTask.ResponsibleWorkerId);
                if (worker != null)
                {
                    var operatorUse = new OperatorUse();
                    operatorUse.Operator = worker;
                    session.Operators.Add(operatorUse);
                }
			}
		}

		private void AddProducts(Session session)
        {
			foreach (IsoProductAllocation isoPAN in _isoTask.ProductAllocations)
			{
				double duration = SessionDuration(session, isoPAN.Allocation);
				// Only effective product allocations that overlap the session are used; others are
				// ignored.
				if (duration > 0 && isoPAN.Allocation.Type == IsoAllocationStampType.Effective)
				{
					IsoDeviceElement deviceElement = TaskDataHelper.IsoRepository.GetDeviceElement(isoPAN.ElementId);
					IsoProduct isoProduct = TaskDataHelper.IsoRepository.Products.FirstOrDefault(p => p.Id == isoPAN.ProductId);
					if (isoProduct != null)
					{
                        // A summary product with the same key is reused; otherwise AddProduct may
                        // create one or return null when the units fit no product kind.
                        Product product = _summary.Products.FirstOrDefault<Product>(p => p.Key == isoPAN.ProductId);
						if (product == null)
						{
                            product = AddProduct(isoProduct, isoPAN.AmountDDI, deviceElement);
						}

						if(product != null)
                        {
							DateTime start = (isoPAN.Allocation != null ? isoPAN.Allocation.Start : session.StartUTC);
							DateTime stop = (isoPAN.Allocation != null ? isoPAN.Allocation.Stop : session.EndUTC);
                            _logSensorSetup.AssignProduct(deviceElement, product, start, stop);
						}
					}
				}
			}

			// if this is a crop with combine dynamics (handled later in the process), attach it to each session
			if (_taskType == TaskType.Yield && _crop != null)
			{ 
				var product = _summary.Products.FirstOrDefault<Product>(p => p.Key == _crop.Key);
				if (product == null)
				{
					product = new Commodity(_crop.Key);
					product.Name = _crop.Name;
					product.Units = Units.T;
					product.Form = ProductForm.Dry;
					((Commodity)product).CropGrown = _crop;
					_summary.Products.Add(product);
				}
			
				if(product != null)
				{
					_logSensorSetup.AssignCommodity(product);
				}
			}           
		}

		/// <summary>
		/// The amount DDI picks the units for three known values; any other DDI asks the sensor
		/// setup for the element's rate units. VG units or a CropType group make a Seed; Seeds make
		/// a Solid product; T makes a Dry product; other units return null and add nothing.
		/// </summary>
		private Product AddProduct(IsoProduct isoProduct, ushort amountDDI, IsoDeviceElement deviceElement)
        {
			Product product = null;

			IsoProductGroup isoProductGroup = null;
			if (!string.IsNullOrEmpty(isoProduct.ProductGroupId))
                isoProductGroup = TaskDataHelper.IsoRepository.ProductGroups.FirstOrDefault(pg => pg.Id == isoProduct.ProductGroupId);

			var units = Units.None;
            switch (amountDDI)
            {
				case 137:
					units = Units.Seeds;
					break;
				case 138:
					units = Units.T;
					break;
				case 139:
					units = Units.VG;
					break;

				default:
					units = _logSensorSetup.GetProductRateUnits(deviceElement);
                    break;
			}
			
			// Seed is checked first, so a product in a CropType group becomes a Seed even when its
			// units are Seeds or T.
			if(units == Units.VG || (isoProductGroup != null && isoProductGroup.ProductGroupType == IsoProductGroupType.CropType))
            {
                Seed seed = new Seed(isoProduct.Id);
                seed.Name = isoProduct.Name;
                seed.Units = units;
                seed.Form = ProductForm.Seed;
				seed.Crop = GetCrop();
				product = seed;
            }
			else if(units == Units.Seeds)
            {
                Product solid = new Product(isoProduct.Id);
                solid.Name = isoProduct.Name;
                solid.Units = units;
                solid.Form = ProductForm.Solid;
				product = solid;
			}
			else if(units == Units.T)
            {
                Product fluid = new Product(isoProduct.Id);
                fluid.Name = isoProduct.Name;
                fluid.Units = units;
                fluid.Form = ProductForm.Dry;
				product = fluid;
			}		

			if(product != null)
                _summary.Products.Add(product);

			return product;
        }

		/// <summary>
		/// Returns the overlap in seconds between an allocation and the session; null gives 0. An
		/// allocation with no bounds on both ends covers the whole session. Example: allocation
		/// 10:00 to 12:00 and session 11:00 to 13:00 clip to 11:00 to 12:00, or 3600; with no
		/// overlap the result is zero or negative, and callers need a value above 0.
		/// </summary>
		private double SessionDuration(Session session, IsoAllocationStamp allocation)
        {
			double adjustedDuration = 0;
            if (allocation != null)
            {
				DateTime start = allocation.Start;
				DateTime stop = allocation.Stop;

				if (start == DateTime.MinValue && stop == DateTime.MaxValue)
				{
					adjustedDuration = session.Duration.TotalSeconds;
				}
				else
				{
					DateTime adjustedStart = (start < session.StartUTC ? session.StartUTC : start);
					DateTime adjustedStop = (stop > session.EndUTC ? session.EndUTC : stop);

					adjustedDuration = adjustedStop.Subtract(adjustedStart).TotalSeconds;
				}
			}

			return adjustedDuration;
		}

		private void AddMachines(Session session)
        {
			// Only balers held as IxrarexIsoDevice are recorded as implements. They are reused by
			// device id across sessions.
			if(_mainDevice != null && _mainDevice.IsBaler() && _mainDevice is global::Brimeto.Ag.FarmModel.TaskData.IXRAREX.IxrarexIsoDevice)
			{
				var machine = _summary.Implements.FirstOrDefault(o => o.Key == _mainDevice.Id);
				if (machine == null)
				{
					machine = new Implement(_mainDevice.Id);
					machine.Name = _mainDevice.Name;
					machine.SerialNumber = _mainDevice.SerialNumber;
					machine.Properties.Add(new KeyValuePair<string, object>("BALER", string.Empty));
					_summary.Implements.Add(machine);
				}
				// Each session gets its own ImplementUse pointing at the shared Implement found or
				// created above.
				session.Implements.Add(new ImplementUse() { Implement = machine });
			}
		}
        #endregion
    }
}
