/*
 * Reads a recorded machine log that comes as a binary file of time-stamped records plus an XML
 * mask describing its layout, and turns it into merged records with running totals. The element
 * attributes give the file name and type, and the XML mask is loaded from them; Load then maps
 * each mask entry to a variable by its position and makes one full summary pass over the binary.
 * That pass gathers per-variable statistics, the start and stop times, an average record gap and
 * the completed bale drops. Callers then call Open, ReadRecord repeatedly until it returns null,
 * and Close. Each ReadRecord merges entries that share a timestamp and works out duration,
 * distance, fuel and totals from state kept across calls.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using Brimeto.Ag.FarmModel.Extensions;
using Brimeto.Ag.FarmModel.Spatial;

namespace Brimeto.Ag.FarmModel.TaskData
{
    [IsoXmlElementName("TLG")]
    internal class IsoTimeLog : IsoXmlElement
    {
        #region Log Data Record Class
        /// <summary>
        /// One raw entry as stored in the binary file: its time, its position and the values read
        /// for it.
        /// </summary>
        private class LogDataRecord
        {
            public LogDataRecord()
            {
                // Starts with an empty list so a record is never without a list, even before
                // ReadValues replaces it.
                Values = new List<TaskDataVariableValue>();
            }

            public DateTime Time { get; set; }
            public TaskDataLogPosition Position { get; set; }
            public List<TaskDataVariableValue> Values { get; set; }

            /// <summary>
            /// Used only when the caller asks for position checks; ReadLogRecord drops or patches
            /// records that fail it.
            /// </summary>
            public bool HasValidPosition()
            {
                return Position != null && Position.Point != null;
            }
        }
        #endregion

        #region Bale Drop Record subclass
        /// <summary>
        /// Gathers the bale-drop values spread over nearby log entries into one drop, identified by
        /// its bale number and the time of the entry that carried that number.
        /// </summary>
        private class BaleDropRecord
        {
            public BaleDropRecord()
            {
                Values = new List<TaskDataVariableValue>();
            }

            public double? BaleNumber { get; private set; }

            public DateTime Time { get; private set; }

            public List<TaskDataVariableValue> Values { get; private set; }

            public bool IsValid()
            {
                // A drop counts only with a nonzero bale number, a time that was set, and at least
                // one value; a drop whose entries never held a bale number is rejected.
                return BaleNumber.HasValue && BaleNumber.Value != 0 && Time != default(DateTime) && Values.Any();
            }

            /// <summary>
            /// Time and bale number change only when the entry holds a bale-number value, while the
            /// other bale-drop values are merged from every entry passed in.
            /// </summary>
            public void Update(LogDataRecord record)
            {
                var baleDropValues = record.Values.Where(o => o.Variable.DeviceProcessData.Entity.EntityType == EntityType.BaleDrop);
                var value = baleDropValues.FirstOrDefault(o => o.Variable.DeviceProcessData.Entity.SensorType == SensorType.BaleNumber);
                if (value != null)
                {
                    Time = record.Time;
                    BaleNumber = value.Value;
                }
                // Each incoming variable first removes its older entry, so the drop keeps one
                // value per variable: a weight logged twice keeps only the later reading.
                foreach (var baleDropValue in baleDropValues)
                    Values.RemoveAll(o => o.Variable == baleDropValue.Variable);

                Values.AddRange(baleDropValues);
            }

        }
        #endregion

        #region Protected Members
        /// <summary>
        /// Attribute A is the base file name, B the file length and C the log type. Only type 1
        /// builds the binary and XML paths next to the document; for any other type TimeMask stays
        /// null and Load returns false.
        /// </summary>
        protected override void ReadAttributes(XElement element)
        {
            Filename = element.StringAttribute("A");
            FileLength = element.ULongAttribute("B");
            Type = (IsoTimeLogType)element.ShortAttribute("C");

            if (Type == IsoTimeLogType.Type1)
            {
                // Get the XML path
                BinaryFilename = Path.Combine(element.DocumentPath(), Filename + ".bin");
                XmlFilename = Path.Combine(element.DocumentPath(), Filename + ".xml");

                if (File.Exists(XmlFilename))
                {
                    try
                    {
                        // Load the XML
                        var xmlDocument = XDocument.Load(XmlFilename, LoadOptions.SetBaseUri);

                        // Only a root element named TIM is read as the mask; any other root leaves
                        // TimeMask null.
                        if (xmlDocument.Root.Name == "TIM")
                        {
                            TimeMask = TaskDataHelper.IsoRepository.NewTimeMask();
                            TimeMask.ReadXml(xmlDocument.Root);
                        }
                    }
                    catch (Exception ex)
                    {
                        // Load errors are logged and not rethrown, so a bad mask file shows up
                        // only as a null TimeMask.
                        Debug.AddError(new DebugError() { Exception = ex });
                    }
                }
            }
        }

        /// <summary>
        /// LoadVariables must run before Summarize, because reading values needs the index map and
        /// the constants. Returns true only if the binary opened, no read marked it invalid, and at
        /// least one record was read.
        /// </summary>
        public bool Load()
        {
            if (TimeMask == null)
                return false;

            // Start and stop begin at the opposite extremes so the first record sets both; with no
            // records they stay at those extremes.
            StartUTC = DateTime.MaxValue;
            StopUTC = DateTime.MinValue;
            LoadVariables();
            Summarize();
            return _isValid && _hasRecords;
        }

        /// <summary>
        /// A mask entry's index is its position in ValueMasks, which is the index byte stored with
        /// each value in the binary. Entries that cannot be resolved still store null, so the
        /// indices after them stay aligned.
        /// </summary>
        private void LoadVariables()
        {
            int varIndex = 0;

            if (TimeMask != null)
            {
                foreach (var valueMask in TimeMask.ValueMasks)
                {
                    // Get the device element by uid
                    var deviceElement = TaskDataHelper.IsoRepository.GetDeviceElement(valueMask.ElementId);
                    TaskDataEntity entity = null;
                    TaskDataVariable variable = null;

                    // Does the element exist?
                    if (deviceElement != null)
                    {
                        // Parse the DDI to unsigned short
                        ushort usDDI;
                        // The DDI text is parsed as hexadecimal, so "0084" becomes 132. An entry
                        // whose DDI does not parse gets no entity and maps to null.
                        if (ushort.TryParse(valueMask.DDI, NumberStyles.HexNumber, CultureInfo.InvariantCulture, out usDDI))
                        {
                            // The PGN DDI is told apart by its PGN number and bit range. If any of
                            // those three fields fails to parse, the entry gets no entity and maps
                            // to null.
                            if (usDDI == IsoDevice.PGN)
                            {
                                // Parse the PGN at this point
                                ulong pgn;
                                byte startBit, stopBit;
                                if (ulong.TryParse(valueMask.PGN, NumberStyles.Integer, CultureInfo.InvariantCulture, out pgn)
                                    && byte.TryParse(valueMask.PGNStartBit, NumberStyles.Integer, CultureInfo.InvariantCulture, out startBit)
                                    && byte.TryParse(valueMask.PGNStopBit, NumberStyles.Integer, CultureInfo.InvariantCulture, out stopBit))
                                {
                                    entity = deviceElement.Device.GetOrCreateEntity(usDDI, pgn, startBit, stopBit);
                                }
                            }
                            else
                            {
                                // Every other DDI is looked up with zeros for the PGN fields.
                                entity = deviceElement.Device.GetOrCreateEntity(usDDI, 0, 0, 0);
                            }
                        }

                        // Okay, does the variable exist or can it be created?
                        if (entity != null)
                        {
                            variable = TaskDataHelper.IsoRepository.GetOrCreateVariable(deviceElement, entity);

                            // Parse the mask value to a long value
                            long longValue;
                            // A mask value that parses and is a valid raw value turns the variable
                            // into a constant, stored already scaled: raw 50 with scale 0.1 and
                            // offset 0 stores 5.0. Constants are skipped in the binary and added
                            // to every record by ReadValues.
                            if (variable != null && long.TryParse(valueMask.MaskValue, NumberStyles.Integer, CultureInfo.InvariantCulture, out longValue))
                            {

                                // Make sure this is a valid setting of the mask value
                                if (entity.IsValidRawValue(longValue))
                                    _constants[variable] = longValue * entity.Scale + entity.Offset;

                            }
                        }
                    }
                    // The indexer overwrites rather than adds, so calling this a second time
                    // replaces the entries instead of throwing.
                    _indexedVariables[varIndex] = variable;
                    ++varIndex;
                }
            }
        }
        #endregion

        #region Accessor Methods
        /// <summary>
        /// Adds up the totals of every variable with this DDI, which may span several device
        /// elements. Returns null when no such variable received a value during the summary pass.
        /// </summary>
        public double? GetTotal(ushort ddi)
        {
            double? value = null;

            var stats = _variableStats.Where(o => o.Key.DeviceProcessData.DDI == ddi).Select(o => o.Value);
            if (stats.Any())
                value = stats.Sum(o => o.Total);

            return value;
        }
        public double? GetWeightTotal(ushort ddi)
        {
            double? value = null;

            var stats = _variableStats.Where(o => o.Key.DeviceProcessData.DDI == ddi).Select(o => o.Value);
            if (stats.Any())
                value = stats.Sum(o => o.WeightTotal);

            return value;
        }
        /// <summary>
        /// Returns the largest of the per-variable last values among variables with this DDI, not
        /// the value recorded latest in time.
        /// </summary>
        public double? GetLastValue(ushort ddi)
        {
            double? value = null;
            foreach (var variable in _variableStats.Keys.Where(k => k.DeviceProcessData.DDI == ddi))
            {
                if (value == null || value < _variableStats[variable].Last)
                    value = _variableStats[variable].Last;
            }
            return value;
        }
        /// <summary>
        /// Divides the summed totals by the summed weight totals; a zero weight total gives
        /// infinity or NaN rather than null.
        /// </summary>
        public double? GetAverageValue(ushort ddi)
        {
            double? returnValue = null;

            var total = GetTotal(ddi);
            var weightTotal = GetWeightTotal(ddi);
            if (total != null && weightTotal != null)
                returnValue = total.Value / weightTotal.Value;

            return returnValue;
        }
        /// <summary>
        /// Takes the maximum over every variable of this entity type, on any device element.
        /// </summary>
        public double? GetMaximumValue(EntityType entityType)
        {
            double? value = null;
            foreach (var variable in _variableStats.Keys.Where(k => k.DeviceProcessData.Entity.EntityType == entityType))
            {
                if (value == null || value < _variableStats[variable].Max)
                    value = _variableStats[variable].Max;
            }
            return value;
        }
        /// <summary>
        /// Uses only the first variable that matches both the device element and the entity type.
        /// </summary>
        public double? GetMaximumValue(IsoDeviceElement deviceElement, EntityType entityType)
        {
            double? value = null;
            var variable = _variableStats.Keys.FirstOrDefault(k => k.DeviceElement == deviceElement && k.DeviceProcessData.Entity.EntityType == entityType);
            if (variable != null)
                value = _variableStats[variable].Max;
            return value;
        }
        #endregion

        #region Public Members
        /// <summary>
        /// Any earlier reader is closed first, and the lookahead record is cleared so ReadRecord
        /// starts afresh. FuelUsage, the session totals and the bale-drop totals are not reset
        /// here, so each full pass adds to them again.
        /// </summary>
        public bool Open()
        {
            Close();

            // Set up for records
            _prevRecord = null;
            _nextRecord = null;

            // Set a default duration
            if (_averageDuration != null && _averageDuration.Value >= TaskDataHelper.IsoRepository.GetDefaultDuration())
                _defaultDuration = _averageDuration.Value;
            else
                _defaultDuration = TaskDataHelper.IsoRepository.GetDefaultDuration();

            // No fuel usage to start
            _fuelUsageValue = null;

            // Go ahead and open the reader
            try
            {
                // The file is opened read-only, and its length is cached so the read loops can
                // check for the end without asking the stream each time.
                _reader = new BinaryReader(File.Open(BinaryFilename, FileMode.Open, FileAccess.Read));

                _readerLength = _reader.BaseStream.Length;

                _isValid = true;
            }
            catch (Exception ex)
            {
                // On failure the reader is released and the error logged; the false result also
                // stops Summarize.
                Close();
                Debug.AddError(new DebugError() { Exception = ex });
                _isValid = false;
            }
            return _isValid;
        }

        public void Close()
        {
            if (_reader != null)
            {
                _reader.Dispose();
                _reader = null;
            }
        }
        #endregion

        #region Private Members

        /// <summary>
        /// Runs the first full pass over the binary without position checks, so entries without a
        /// position still count toward statistics, times and durations.
        /// </summary>
        private void Summarize()
        {
            if (Open())
            {
                // Set up for averageing
                var durations = new List<double>();

                // Read all the records
                LogDataRecord prevRecord = null;

                _currentBaleDrop = null;
                _hasBaleDrops = false;
                bool firstRecord = true;
                // The loop also ends after a read error, because ReadLogRecord closes the reader
                // and sets it to null.
                while (_reader != null && _reader.BaseStream.Position < _readerLength && _isValid)
                {
                    var record = ReadLogRecord(false);
                    if (record != null)
                    {
                        foreach (var value in record.Values)
                        {
                            if (value.Value != null)
                            {
                                TaskDataVariableStats stats = null;
                                // Statistics are created on first use per variable; null values
                                // are skipped, so a variable that only ever held invalid raw
                                // values gets no statistics.
                                if (!_variableStats.TryGetValue(value.Variable, out stats))
                                {
                                    stats = new TaskDataVariableStats();
                                    _variableStats.Add(value.Variable, stats);
                                }
                                stats.AddValue(value.Value.Value, 1);
                            }
                        }

                        // Whether bale drops are tracked is decided from the first record alone;
                        // if it holds no bale-drop value, later ones are never gathered. The first
                        // record's own bale values are not put into a drop.
                        if (firstRecord)
                        {
                            _hasBaleDrops = record.Values.Any(o => o.Variable.DeviceProcessData.Entity.EntityType == EntityType.BaleDrop);
                        }
                        else if (_hasBaleDrops)
                        {
                            // Check for an old drop that wasn't finalized
                            if (_currentBaleDrop != null && (record.Time - _currentBaleDrop.Time).TotalSeconds > 3.0)
                            {
                                if (_currentBaleDrop.IsValid())
                                    _baleDrops.Add(_currentBaleDrop);
                                _currentBaleDrop = null;
                            }

                            if (record.Values.Any(o => o.Variable.DeviceProcessData.Entity.EntityType == EntityType.BaleDrop))
                            {
                                if (_currentBaleDrop == null)
                                    _currentBaleDrop = new BaleDropRecord();

                                _currentBaleDrop.Update(record);
                            }
                        }

                        if (prevRecord != null)
                        {
                            var duration = (record.Time - prevRecord.Time).TotalSeconds;
                            // A negative gap, where time steps backwards, is left out of the
                            // average.
                            if (duration >= 0)
                                durations.Add(duration);
                        }

                        // Store as previous record
                        prevRecord = record;

                        // Record Times
                        if (record.Time < StartUTC)
                            StartUTC = record.Time;
                        if (record.Time > StopUTC)
                            StopUTC = record.Time;

                        firstRecord = false;

                        _hasRecords = true;
                    }
                }

                // Check durations number
                if (durations.Count > 20)
                    _averageDuration = Math.Round(durations.Average());

                // Check for last partial bale drop
                if (_currentBaleDrop != null && _currentBaleDrop.IsValid())
                    _baleDrops.Add(_currentBaleDrop);
                _currentBaleDrop = null;
                Close();
            }
        }

        /// <summary>
        /// Each entry is read in order as time, then position as laid out by the mask, then values.
        /// A read error, such as running past the end of the stream, closes the reader and returns
        /// null, which ends every caller's loop.
        /// </summary>
        private LogDataRecord ReadLogRecord(bool validatePosition = true)
        {
            var record = new LogDataRecord();
            try
            {
                // Read the time
                record.Time = ReadDateTime();

                // Read the position
                record.Position = TaskDataLogPosition.Read(_reader, TimeMask.PositionMask);

                // Read values
                record.Values = ReadValues();
            }
            catch (Exception ex)
            {
                Close();
                Debug.AddError(new DebugError() { Exception = ex });
                record = null;
            }

            // Throw out invalid Positions
            if (record != null && validatePosition)
            {
                if (record.HasValidPosition())
                {
                    _lastValidPosition = record.Position;
                }
                else
                {
                    if (UseLastValidPosition && _lastValidPosition != null)
                        record.Position = _lastValidPosition;
                    else
                        record = null;
                }
            }

            return record;
        }

        /// <summary>
        /// Merges consecutive entries with equal times into one record and reads one entry ahead to
        /// find where the record ends. For entries at t=1, t=1 and t=2, the first call returns the
        /// merged t=1 record and keeps t=2 as the next record. The second call starts from that t=2
        /// record, reaches the end, then finalizes and returns it. Returns null once the stream is
        /// used up.
        /// </summary>
        public TaskDataRecord ReadRecord()
        {
            // Check the Next Record first
            TaskDataRecord record = _nextRecord;
            _nextRecord = null;   // reset the Next   
            bool startedNext = false;

            while (_reader != null && _reader.BaseStream.Position < _readerLength)
            {
                // Read the record
                var logRecord = ReadLogRecord();

                if (logRecord != null)
                {
                    if (record == null)
                    {
                        // We're starting a record
                        CreateRecord(out record, null, logRecord);
                        // Continues so that the following entry can be checked for the same time.
                        continue;
                    }

                    // Do the time stamps match?
                    if (record.Time != logRecord.Time)
                    {
                        // No, we have a new record

                        // Finalize the existing one
                        FinalizeRecord(record);

                        // Create the next record
                        CreateRecord(out _nextRecord, record, logRecord);
                        startedNext = true;
                        break;
                    }

                    // Ps the times match, so add the values to the recrod
                    UpdateRecord(record, logRecord);
                }
            }

            // A record already finalized when the next one was started is not finalized again;
            // otherwise the last record is finalized once the stream ends or the reader is closed.
            if (!startedNext && (_reader == null || _reader.BaseStream.Position >= _readerLength))
            {
                if (record != null)
                    FinalizeRecord(record); // Finalize the last record 
            }

            return record;
        }

        /// <summary>
        /// The duration is the gap to the previous record, and the first record gets the default.
        /// With a default of 1, a gap of 1.5 gives 1.5, while a gap of 3 or a negative gap gives 1
        /// and clears the previous record, so no distance is worked out from positions across the
        /// break.
        /// </summary>
        private void CreateRecord(out TaskDataRecord record, TaskDataRecord prevRecord, LogDataRecord logRecord)
        {
            _prevRecord = prevRecord;

            // Create the new record and store basic values
            record = new TaskDataRecord();
            record.Time = logRecord.Time;
            double newDuration = _defaultDuration;
            if (prevRecord != null)
            {
                var duration = (logRecord.Time - prevRecord.Time).TotalSeconds;
                bool outOfBounds = duration > _defaultDuration * 2 || duration < 0;
                if (outOfBounds)
                    _prevRecord = null;
                newDuration = outOfBounds ? _defaultDuration : duration;
            }
            record.Duration = newDuration;

            UpdateRecord(record, logRecord);
        }

        /// <summary>
        /// The repository decides for each entity whether a newer value replaces an existing one in
        /// the record. The record takes the position of the latest merged entry.
        /// </summary>
        private void UpdateRecord(TaskDataRecord record, LogDataRecord logRecord)
        {
            // Store the new values
            foreach (var v in logRecord.Values)
                record.AddValue(v, TaskDataHelper.IsoRepository.IsReplaceableEntity(v.Variable.DeviceProcessData.Entity));

            // Store the new position
            record.Position = logRecord.Position;
        }

        /// <summary>
        /// Must run while _prevRecord still refers to this record's predecessor, which is why
        /// ReadRecord finalizes before creating the next record.
        /// </summary>
        private void FinalizeRecord(TaskDataRecord record)
        {
            // Store the most recent value for the fuel usage
            var fuelUsageValue = record.Values.FirstOrDefault(v => v.Variable.DeviceProcessData.Entity.EntityType == EntityType.FuelUsage);
            // The fuel value is carried forward from the latest record that had one, so records
            // without it still add fuel: a rate of 2.0 over 1.5 seconds adds 3.0.
            if (fuelUsageValue != null)
                _fuelUsageValue = fuelUsageValue;

            // Accumulate the fuel usage over the record duration
            if (_fuelUsageValue != null && _fuelUsageValue.Value != null && record.Duration != null)
                FuelUsage += _fuelUsageValue.Value.Value * record.Duration.Value;

            // Create the distance records by PtoS or Point data
            double? distance = null;

            // Look for a speed
            var speedValue = record.Values.FirstOrDefault(v => v.Variable.DeviceProcessData.Entity.EntityType == EntityType.Speed);
            // Distance is speed times duration when a speed is present, so 3 over 2 seconds gives
            // 6. Otherwise it is the distance between the previous and current positions, which
            // stays null for the first record and after a break.
            if (speedValue != null && speedValue.Value != null)
            {
                var speed = speedValue.Value.Value;
                distance = speed * record.Duration;
            }
            else
            {
                
                // Otherwise use the positions
                if (_prevRecord != null)
                    distance = _prevRecord.Position.Point.GetDistance(record.Position.Point);
            }
            record.CalcDistance = distance;
            
            // Keep track of the totals
            foreach (var total in record.Totals)
            {
                var variable = total.Variable;
                double value = total.Value.Value;
                var logTotal = _logTotals.FirstOrDefault(t => t.Variable == variable);
                var prevTotal = _prevLogTotals.FirstOrDefault(t => t.Variable == variable);
                if (logTotal == null)
                {
                    logTotal = new TaskDataLogSessionTotal() { Variable = variable, Value = 0 };
                    prevTotal = new TaskDataLogSessionTotal() { Variable = variable, Value = value };
                    _logTotals.Add(logTotal);
                    _prevLogTotals.Add(prevTotal);
                }
                if (value > 0)
                {
                    logTotal.Value += (value - prevTotal.Value);
                    prevTotal.Value = value;
                }
            }

            if (record.IsDefaultRecord && record.Values.Count == _indexedVariables.Count - 1)
                RemoveBaleDropValues(record);

            // Hold off for the partial bale drop
            var baleNumberValue = record.Values.FirstOrDefault(o => o.Variable.DeviceProcessData.Entity.SensorType == SensorType.BaleNumber);
            if (baleNumberValue != null && baleNumberValue.Value != null)
            {
                var baleNumber = baleNumberValue.Value.Value;

                var baleRecord = _baleDrops.FirstOrDefault(o => o.BaleNumber != null && baleNumber == o.BaleNumber.Value && record.Time == o.Time);
                if (baleRecord != null)
                {
                    // Add the newer values
                    RemoveBaleDropValues(record);
                    record.Values.AddRange(baleRecord.Values);

                    // Check for totals
                    var wetWeights = record.Values.FirstOrDefault(v => v.Variable.DeviceProcessData.Entity.SensorType == SensorType.BaleWeight);
                    if (wetWeights != null && wetWeights.Value != null)
                        TotalBaleDropWeightWet += wetWeights.Value.Value;
                    var dryWeights = record.Values.FirstOrDefault(v => v.Variable.DeviceProcessData.Entity.SensorType == SensorType.BaleDryWeight);
                    if (dryWeights != null && dryWeights.Value != null)
                        TotalBaleDropWeightDry += dryWeights.Value.Value;
                    var moistures = record.Values.FirstOrDefault(v => v.Variable.DeviceProcessData.Entity.SensorType == SensorType.BaleMoisture);
                    if (moistures != null && moistures.Value != null)
                        TotalBaleDropMoisture += moistures.Value.Value;
                    var lengths = record.Values.FirstOrDefault(v => v.Variable.DeviceProcessData.Entity.SensorType == SensorType.BaleLength);
                    if (lengths != null && lengths.Value != null)
                        TotalBaleDropLength += lengths.Value.Value;
                }
                else
                {
                    // Remove the partial since there is a valid bale drop
                    RemoveBaleDropValues(record);
                }

            }
            else
            {
                // Remove possible partial bale drop records
                RemoveBaleDropValues(record);
            }
        }

        private void RemoveBaleDropValues(TaskDataRecord record)
        {
            record.Values.RemoveAll(o => o.Variable.DeviceProcessData.Entity.EntityType == EntityType.BaleDrop);
        }

        /// <summary>
        /// When the mask gives a fixed start text, every entry gets that time and no time bytes are
        /// read. Otherwise a 4-byte millisecond count and a 2-byte day count follow, little-endian,
        /// counted from the epoch built below.
        /// </summary>
        private DateTime ReadDateTime()
        {
            DateTime value = DateTime.MinValue;

            // What is the mask start length (0, 6, or 10) as a fail-safe
            if (TimeMask.Start.Length != 0)
            {
                value = DateTime.Parse(TimeMask.Start, CultureInfo.InvariantCulture);
            }
            else
            {
                var millisecondsMarker = _reader.ReadInt32();
                var daysMarker = _reader.ReadInt16();
                value = new DateTime(1980, 1, 1, 0, 0, 0, DateTimeKind.Unspecified);
                // Days are added before milliseconds: a day count of 1 and 3,600,000 milliseconds
                // give one day and one hour after the epoch.
                value = value.AddDays(daysMarker);
                value = value.AddMilliseconds(millisecondsMarker);
            }

            // Times are turned into UTC from the configured local time only when reader settings
            // exist; otherwise they stay unspecified.
            if (value != DateTime.MinValue && TaskDataHelper.ReaderSettings != null)
                value = value.ConvertTimeToUtc(TaskDataHelper.ReaderSettings.DefaultLocalTime);

            return value;
        }


        /// <summary>
        /// A count byte is followed by that many pairs of a one-byte index and a four-byte raw
        /// value. Pairs whose index has no variable, or whose variable is a constant, are still
        /// read, which keeps the stream aligned.
        /// </summary>
        public List<TaskDataVariableValue> ReadValues()
        {
            var values = new List<TaskDataVariableValue>();
            var count = _reader.ReadByte();

            for (var i = 0; i < count; i++)
            {
                var gridIndex = _reader.ReadByte();
                var rawValue = _reader.ReadInt32();

                if (_indexedVariables.ContainsKey(gridIndex))
                {
                    var variable = _indexedVariables[gridIndex] as TaskDataVariable;

                    // If it is a constant, don't add it (it will be added later)
                    if (variable != null && !_constants.ContainsKey(variable))
                    {
                        double? scaledValue = null;
                        // An invalid raw value still adds an entry, with a null value. A valid one
                        // is scaled: raw 250 with scale 0.01 and offset 0 gives 2.5.
                        if (variable.DeviceProcessData.Entity.IsValidRawValue(rawValue))
                            scaledValue = rawValue * variable.DeviceProcessData.Entity.Scale + variable.DeviceProcessData.Entity.Offset;
                        values.Add(new TaskDataVariableValue() { Variable = variable, Value = scaledValue });
                    }
                }
            }

            // Constants are appended to each record unless a value for that variable is already in
            // the list.
            foreach (var pair in _constants)
            {
                if (!values.Any(v => v.Variable == pair.Key))
                    values.Add(new TaskDataVariableValue() { Variable = pair.Key, Value = pair.Value });
            }

            return values;
        }

        /// <summary>
        /// Makes its own pass with position checks and returns the first entry that passes, or
        /// null. Because it goes through Open and Close, it must not be called while ReadRecord is
        /// in use.
        /// </summary>
        public TaskDataLogPosition GetFirstValidPosition()
        {
            TaskDataLogPosition validPosition = null;
            if (Open())
            {
                while (_reader != null && _reader.BaseStream.Position < _readerLength)
                {
                    var logRecord = ReadLogRecord();
                    if (logRecord != null)
                    {
                        validPosition = logRecord.Position;
                        break;
                    }
                }
                Close();
            }
            return validPosition;
        }
        #endregion

        #region Private Variables
        /// <summary>
        /// Maps the binary index byte to its variable, holding null where a mask entry could not be
        /// resolved.
        /// </summary>
        private Dictionary<int, TaskDataVariable> _indexedVariables = new Dictionary<int, TaskDataVariable>();
        /// <summary>
        /// Already scaled values of variables whose mask fixes them instead of logging them.
        /// </summary>
        private Dictionary<TaskDataVariable, double> _constants = new Dictionary<TaskDataVariable, double>();
        /// <summary>
        /// Filled only by the summary pass and read by the accessor methods.
        /// </summary>
        private Dictionary<TaskDataVariable, TaskDataVariableStats> _variableStats = new Dictionary<TaskDataVariable, TaskDataVariableStats>();
        /// <summary>
        /// Accumulated change of each running counter, paired by variable with the last reading
        /// kept in _prevLogTotals.
        /// </summary>
        private List<TaskDataLogSessionTotal> _logTotals = new List<TaskDataLogSessionTotal>();
        private List<TaskDataLogSessionTotal> _prevLogTotals = new List<TaskDataLogSessionTotal>();
        /// <summary>
        /// Completed drops found by the summary pass and matched again in FinalizeRecord.
        /// </summary>
        private List<BaleDropRecord> _baleDrops = new List<BaleDropRecord>();
        private bool _isValid = false;
        private bool _hasRecords = false;
        private bool _hasBaleDrops = false;
        private BaleDropRecord _currentBaleDrop = null;
        /// <summary>
        /// Replaced in every Open call, either by the repository default or by the average gap.
        /// </summary>
        private double _defaultDuration = 1; // second
        private TaskDataVariableValue _fuelUsageValue = null;
        private TaskDataLogPosition _lastValidPosition = null;
        private long _readerLength = 0;
        /// <summary>
        /// Stays null unless the summary pass saw more than 20 gaps.
        /// </summary>
        private double? _averageDuration = null;
        private BinaryReader _reader = null;
        /// <summary>
        /// The record before the one being built, used for distance, and cleared after a break in
        /// time.
        /// </summary>
        private TaskDataRecord _prevRecord = null;
        /// <summary>
        /// The record started by reading ahead, returned first by the next ReadRecord call.
        /// </summary>
        private TaskDataRecord _nextRecord = null;
        #endregion

        #region Public Properties
        public DateTime StartUTC { get; private set; }
        public DateTime StopUTC { get; private set; }
        public IsoTimeMask TimeMask { get; private set; }
        public string XmlFilename { get; private set; }
        public string BinaryFilename { get; private set; }
        public string Filename { get; set; }
        public string Name { get { return Filename; } }
        public ulong FileLength { get; set; }
        public IsoTimeLogType Type { get; set; }
        public double FuelUsage { get; private set; }
        /// <summary>
        /// Exposes the live list, so its contents keep changing while records are read.
        /// </summary>
        public IEnumerable<TaskDataLogSessionTotal> Totals { get { return _logTotals; } }
        /// <summary>
        /// Leaves out indices whose mask entries could not be resolved.
        /// </summary>
        public IEnumerable<TaskDataVariable> Variables { get { return _indexedVariables.Values.Where(v => v != null); } }
        public double TotalBaleDropMoisture { get; private set; }
        public double TotalBaleDropWeightWet { get; private set; }
        public double TotalBaleDropWeightDry { get; private set; }
        public double TotalBaleDropLength { get; private set; }
        /// <summary>
        /// Counts only the valid drops kept by the summary pass.
        /// </summary>
        public int TotalBaleDrops { get { return _baleDrops.Count; } }

        /// <summary>
        /// Lets records without a position reuse the last good one instead of being dropped.
        /// </summary>
        public bool UseLastValidPosition { get; set; }

        #endregion

    }
}
