/*
 * Builds a per-session sensor model from an ISO task-data log session and then turns each log
 * record into sample values. Create assembles it in a fixed order: it gathers the session devices
 * plus those on either end of each connection, builds their device functions, maps every session
 * variable to its sensor use, and picks the main device and inline offset. It then adds custom
 * sensors (width, distance, engaged, duration, optional DOP and grain moisture). Callers then
 * alternate UpdateFromRecord and GetSampleValues per record. The sensor-use and custom-sensor
 * values stay held between those calls.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Brimeto.Ag.FarmModel.TaskData
{
    /// <summary>
    /// Holds the device functions, sensor lookups and custom sensors for one log session; instances
    /// come only from Create, since the loading methods are private.
    /// </summary>
    class TaskDataLogSensorSetup
    {
        /// <summary>
        /// Devices must load before custom sensors are added, because the grain-moisture check
        /// reads the used sensors that LoadDevices collects.
        /// </summary>
        public static TaskDataLogSensorSetup Create(TaskDataLogSession session, 
            IEnumerable<IsoConnection> deviceConnections)
        {
            var setup = new TaskDataLogSensorSetup();
            setup.LoadDevices(session, deviceConnections);
            setup.AddCustomSensors(session);
            return setup;
        }

        /// <summary>
        /// One entry per device that TaskDataDevice.CreateDevice turned into a function set; width,
        /// area and engaged values are pooled across these.
        /// </summary>
        private List<TaskDataDevice> _deviceFunctions = new List<TaskDataDevice>();
        /// <summary>
        /// Distinct sensor uses that at least one session variable maps to, in order of first use.
        /// </summary>
        private List<TaskDataSensorUse> _taskDataSensorUses = new List<TaskDataSensorUse>();
        /// <summary>
        /// Derived sensors whose values are computed per record rather than read from a variable;
        /// at most one entry per type.
        /// </summary>
        private List<TaskDataCustomSensor> _customSensors = new List<TaskDataCustomSensor>();
        /// <summary>
        /// Product uses whose device element was null or had no function when AssignProduct was
        /// called.
        /// </summary>
        private List<TaskDataProductUse> _unassignedProducts = new List<TaskDataProductUse>();

        /// <summary>
        /// Every session variable is a key here; the value is null when no sensor use of its
        /// element contains the variable.
        /// </summary>
        private Dictionary<TaskDataVariable, TaskDataSensorUse> _sensorMap = new Dictionary<TaskDataVariable, TaskDataSensorUse>();
        /// <summary>
        /// Filled by each device's AddToFunctionLookup, so every element of a created device
        /// resolves to its function.
        /// </summary>
        private Dictionary<IsoDeviceElement, TaskDataFunction> _functionMap = new Dictionary<IsoDeviceElement, TaskDataFunction>();

        /// <summary>
        /// Stays 0.0 when no main device was found.
        /// </summary>
        public double InlineOffset { get; private set; }

        /// <summary>
        /// Null when no sensor use value could be counted against a device.
        /// </summary>
        public TaskDataDevice MainDevice { get; private set; }

        private void LoadDevices(TaskDataLogSession session,
            IEnumerable<IsoConnection> deviceConnections)
        {
            // Copies the session's devices so the connected devices can be appended without
            // touching the session.
            var sessionDevices = new List<IsoDevice>(session.GetDevices());

            // get the list of devices from the isobus that are connected to this session
            foreach(var connection in deviceConnections)
            {
                // A connection whose device id is not in the repository adds nothing for that end;
                // the Contains checks keep a device shared by several connections from being
                // loaded twice.
                var device0 = TaskDataHelper.IsoRepository.Devices
                    .FirstOrDefault(o => o.Id == connection.DeviceId0);
                if(device0 != null && !sessionDevices.Contains(device0))
                {
                    sessionDevices.Add(device0);
                }
                var device1 = TaskDataHelper.IsoRepository.Devices
                    .FirstOrDefault(o => o.Id == connection.DeviceId1);
                if(device1 != null && !sessionDevices.Contains(device1))
                {
                    sessionDevices.Add(device1);
                }
            }

            // create the device functions for the devices we found
            foreach(var device in sessionDevices)
            {
                // A null result means the device yields no functions, and it is left out of both
                // the list and the function map.
                var deviceFunctions = TaskDataDevice.CreateDevice(device, session);
                if (deviceFunctions != null)
                {
                    deviceFunctions.AddToFunctionLookup(_functionMap);
                    _deviceFunctions.Add(deviceFunctions);
                }

            }

            // Must follow the loop above, since the sensor lookup indexes _functionMap by each
            // variable's device element.
            BuildSensorLookup(session);

            // Needs the sensor uses collected by BuildSensorLookup to count values per device.
            LoadMainDevice();

            // Runs last because the offset is read from MainDevice.
            CalculateInlineOffset(deviceConnections);
        }

        private void CalculateInlineOffset(IEnumerable<IsoConnection> deviceConnections)
        {
            // For example, with no main device the null-conditional yields null and the offset
            // falls back to 0.0.
            InlineOffset = MainDevice?.GetDeviceInlineOffset() ?? 0.0;
        }

        private void BuildSensorLookup(TaskDataLogSession session)
        {
            // Each variable's device element is expected to be in _functionMap and each variable
            // to appear once, since the indexer and Dictionary.Add require both.
            foreach (var tdVariable in session.GetVariables())
            {
                // Only the first sensor use of the function that contains the variable is kept.
                var sensorUse = _functionMap[tdVariable.DeviceElement].SensorUses
                    .Where(o => o.ContainsVariable(tdVariable)).FirstOrDefault();

                // A null entry is stored too, which later lets UpdateFromRecord route the variable
                // to the function instead.
                _sensorMap.Add(tdVariable, sensorUse);

                // create a list of all used sensors
                if (sensorUse != null && !_taskDataSensorUses.Contains(sensorUse))
                {
                    _taskDataSensorUses.Add(sensorUse);
                }
            }
        }

        /// <summary>
        /// Width is added only when the session reports one; distance, engaged and duration are
        /// always requested, and each is added only if the repository returns a sensor.
        /// </summary>
        private void AddCustomSensors(TaskDataLogSession session)
        {
            if (session.HasWidth())
            {
                var sensor = TaskDataHelper.IsoRepository.GetOrCreateCustomSensor(CustomSensorType.Width);
                if (sensor != null)
                {
                    _customSensors.Add(new TaskDataCustomSensor(CustomSensorType.Width, sensor));
                }
            }

            {
                var sensor = TaskDataHelper.IsoRepository.GetOrCreateCustomSensor(CustomSensorType.Distance);
                if (sensor != null)
                {
                    _customSensors.Add(new TaskDataCustomSensor(CustomSensorType.Distance, sensor));
                }
            }

            {
                var sensor = TaskDataHelper.IsoRepository.GetOrCreateCustomSensor(CustomSensorType.Engaged);
                if (sensor != null)
                {
                    _customSensors.Add(new TaskDataCustomSensor(CustomSensorType.Engaged, sensor));
                }
            }

            {
                var sensor = TaskDataHelper.IsoRepository.GetOrCreateCustomSensor(CustomSensorType.Duration);
                if (sensor != null)
                {
                    _customSensors.Add(new TaskDataCustomSensor(CustomSensorType.Duration, sensor));
                }
            }

            // GPS precision sensors are only added when the first valid position of the first log
            // carries the value; records without it keep the previous value.
            if (TaskDataHelper.IsoRepository.ReportGpsDOPs())
            {
                // Only the first log is inspected, so DOP sensors depend on what its first valid
                // position carries.
                var log = session.Logs.FirstOrDefault();
                if (log != null)
                {
                    var firstValidPosition = log.GetFirstValidPosition();
                    if (firstValidPosition != null)
                    {
                        if (firstValidPosition.HDOP.HasValue)
                        {
                            var sensor = TaskDataHelper.IsoRepository.GetOrCreateCustomSensor(CustomSensorType.HDOP);
                            if (sensor != null)
                            {
                                _customSensors.Add(new TaskDataCustomSensor(CustomSensorType.HDOP, sensor));
                            }
                        }

                        if (firstValidPosition.PDOP.HasValue)
                        {
                            var sensor = TaskDataHelper.IsoRepository.GetOrCreateCustomSensor(CustomSensorType.PDOP);
                            if (sensor != null)
                            {
                                _customSensors.Add(new TaskDataCustomSensor(CustomSensorType.PDOP, sensor));
                            }
                        }
                    }
                }
            }

            // when dry matter is logged without a moisture sensor,
            // add a custom sensor to save the grain moisture
            {
                // The moisture sensor is derived from dry matter, so it is added only when dry
                // matter is among the used sensors and no grain moisture sensor is.
                var sensorUse = _taskDataSensorUses.FirstOrDefault(
                    s => s.Sensor.Sensor.SensorType == SensorType.DryMatter);
                var density = _taskDataSensorUses.FirstOrDefault(
                    s => s.Sensor.Sensor.SensorType == SensorType.GrainMoisture);
                if (sensorUse != null && density == null)
                {
                    var sensor = TaskDataHelper.IsoRepository.GetOrCreateCustomSensor(CustomSensorType.GrainMoisture);
                    if (sensor != null)
                    {
                        _customSensors.Add(new TaskDataCustomSensor(CustomSensorType.GrainMoisture, sensor));
                    }
                }
            }
        }

        /// <summary>
        /// Wraps the product and its time window in a product use and hands it to the function
        /// owning the element.
        /// </summary>
        public void AssignProduct(IsoDeviceElement isoDeviceElement,
                Product product, DateTime startUtc, DateTime stopUtc)
        {
            var taskDataProductUse = new TaskDataProductUse
            {
                DeviceElement = isoDeviceElement,
                Product = product,
                StartUTC = startUtc,
                StopUTC = stopUtc
            };

            // guard to ensure that deviceElement exists in _functionMap so that
            // an exception is not thrown here
            if (isoDeviceElement != null && _functionMap.ContainsKey(isoDeviceElement))
            {
                // Each element maps to one function, so the product lands on the function of the
                // device that contains the element.
                var f = _functionMap[isoDeviceElement];
                f.AssignProduct(taskDataProductUse);
            }
            else
            {
                // save product where it can be associated with a deviceelement later
                _unassignedProducts.Add(taskDataProductUse);
            }
        }

        /// <summary>
        /// Attaches the commodity to the function that owns the first used sensor whose type
        /// matches the repository's harvest sensor type; nothing happens when no such sensor is
        /// used.
        /// </summary>
        public void AssignCommodity(Product commodity)
        {
            // The harvest sensor type is fetched from the repository again for each sensor use
            // that is tested.
            var harvestSensor = _taskDataSensorUses.FirstOrDefault(
                s => s.Sensor.Sensor.SensorType == TaskDataHelper.IsoRepository.GetHarvestSensorType());

            if (harvestSensor != null)
            {
                var deviceElement = harvestSensor.Sensor.DeviceElement;
                if (deviceElement != null)
                {
                    // The commodity use carries no start or stop time, unlike those built in
                    // AssignProduct.
                    var f = _functionMap[deviceElement];

                    if (f != null)
                    {
                        f.AssignCommodity(new TaskDataProductUse()
                        {
                            DeviceElement = deviceElement,
                            Product = commodity
                        });
                    }
                }
            }
        }

        /// <summary>
        /// Falls back to Units.UNKNOWN for an element that no loaded device function owns.
        /// </summary>
        public Units GetProductRateUnits(IsoDeviceElement isoDeviceElement)
        {
            if (_functionMap.ContainsKey(isoDeviceElement))
            {
                return _functionMap[isoDeviceElement].GetProductRateUnits();
            }
            return Units.UNKNOWN;
        }

        /// <summary>
        /// Pushes one record's variable values into sensor uses or device functions, then
        /// recomputes every custom sensor from the record and the updated functions; a null record
        /// changes nothing.
        /// </summary>
        public void UpdateFromRecord(TaskDataRecord record)
        {
            if (record != null)
            {
                var hasBale = false;
                var hasBaleControl = false;

                foreach (TaskDataVariableValue v in record.Values)
                {
                    var variable = v.Variable;
                    var deviceElement = variable.DeviceElement;
                    // Every variable in a record must belong to an element in _functionMap and be
                    // a key in _sensorMap, or the indexers throw.
                    var function = _functionMap[deviceElement];

                    var sensor = _sensorMap[variable];
                    // Values with a sensor use go to that sensor; the rest set a property on the
                    // function, but only when the function's own element is the variable's
                    // element.
                    if (sensor != null)
                    {
                        sensor.SetValue(v);
                        if (sensor.Sensor.Entity.EntityType == EntityType.BaleDrop)
                            hasBale = true;
                        if (sensor.Sensor.Entity.DDI == 223)  //Bale Wrap Event Counter, if Bale Wrap Event Counter is also present
                            hasBaleControl = true;
                    }
                    else if (function != null && function.DeviceElement == deviceElement)
                    {
                        function.SetPropertyFromVariable(v);
                    }
                }

                // When a bale-drop value arrived in this record without the entity with DDI 223,
                // the bale-drop values are cleared at once instead of waiting for the next sample.
                if (hasBale && !hasBaleControl)
                    ResetBaleSensors();

                {
                    // DOP values are updated only when this record's position has them, so
                    // otherwise the last value is kept for the next sample.
                    var hdop = GetCustomSensor(CustomSensorType.HDOP);
                    if (hdop != null && record.Position != null && record.Position.HDOP.HasValue)
                    {
                        // The SensorUse is created once and reused, so all values of one custom
                        // sensor share the same sensor use.
                        if (hdop.SensorUse == null)
                        {
                            hdop.SensorUse = new SensorUse { Sensor = hdop.Sensor };
                        }

                        hdop.SensorUseValue = new SensorUseValueBuilder
                        {
                            SensorUse = hdop.SensorUse,
                            Value = (double)record.Position.HDOP
                        };
                    }
                }

                {
                    var pdop = GetCustomSensor(CustomSensorType.PDOP);
                    if (pdop != null && record.Position != null && record.Position.PDOP.HasValue)
                    {
                        if (pdop.SensorUse == null)
                        {
                            pdop.SensorUse = new SensorUse { Sensor = pdop.Sensor };
                        }

                        pdop.SensorUseValue = new SensorUseValueBuilder
                        {
                            SensorUse = pdop.SensorUse,
                            Value = (double)record.Position.PDOP
                        };
                    }
                }

                {
                    // Pass width is the largest current width over all device functions; for
                    // example, widths 6 and 12 with one null give 12.
                    var width = GetCustomSensor(CustomSensorType.Width);
                    if (width != null)
                    {
                        // Stays null when no function reports a width, and then the width value
                        // from an earlier record is kept.
                        double? passWidth = null;
                        foreach (var function in _deviceFunctions)
                        {
                            var currentWidth = function.GetCurrentWidth();
                            if (currentWidth != null)
                            {
                                if (passWidth == null || passWidth.Value < currentWidth.Value)
                                    passWidth = currentWidth;
                            }
                        }

                        if (passWidth.HasValue)
                        {
                            if (width.SensorUse == null)
                            {
                                width.SensorUse = new SensorUse { Sensor = width.Sensor };
                            }

                            width.SensorUseValue = new SensorUseValueBuilder
                            {
                                SensorUse = width.SensorUse,
                                Value = passWidth.Value
                            };
                        }
                    }

                    // Distance comes from the largest current area divided by the pass width; for
                    // example, area 120 and width 12 give 10.
                    var distance = GetCustomSensor(CustomSensorType.Distance);
                    if (distance != null)
                    {
                        double? passDistance = null;
                        double? passArea = null;
                        foreach (var function in _deviceFunctions)
                        {
                            var currentArea = function.GetCurrentArea();
                            if (currentArea != null)
                            {
                                if (passArea == null || passArea.Value < currentArea.Value)
                                    passArea = currentArea;
                            }
                        }

                        // A missing width or a width of 0 leaves passDistance null, which avoids a
                        // division by zero.
                        if (passArea.HasValue)
                        {
                            if (width != null && width.SensorUseValue != null && width.SensorUseValue.Value != 0)
                            {
                                passDistance = passArea / width.SensorUseValue.Value;
                            }
                        }

                        // A null, zero or negative distance is replaced by the record's own
                        // CalcDistance, which may also be null.
                        if (passDistance == null || passDistance.Value <= 0.0)
                        {
                            passDistance = record.CalcDistance;
                        }

                        if (passDistance != null)
                        {
                            if (distance.SensorUse == null)
                            {
                                distance.SensorUse = new SensorUse { Sensor = distance.Sensor };
                            }

                            distance.SensorUseValue = new SensorUseValueBuilder
                            {
                                SensorUse = distance.SensorUse,
                                Value = passDistance.Value
                            };
                        }
                    }
                }

                {
                    // Duration is updated only when the record carries one.
                    var duration = GetCustomSensor(CustomSensorType.Duration);
                    if (duration != null && record.Duration != null)
                    {
                        if (duration.SensorUse == null)
                        {
                            duration.SensorUse = new SensorUse { Sensor = duration.Sensor };
                        }

                        duration.SensorUseValue = new SensorUseValueBuilder
                        {
                            SensorUse = duration.SensorUse,
                            Value = (double)record.Duration
                        };
                    }
                }

                {
                    // If any function reports an engaged state, the pass is engaged when at least
                    // one reports true; if none reports, it counts as engaged.
                    var engaged = GetCustomSensor(CustomSensorType.Engaged);
                    if (engaged != null)
                    {
                        var vals = _deviceFunctions.Select(o => o.IsEngagedNullable());
                        // For example, [null, false] gives false, [false, true] gives true and
                        // [null, null] gives true, which is stored as 1.0 or 0.
                        bool passVal = vals.Any(o => o.HasValue) ? vals.Any(o => o.HasValue && o.Value) : true;

                        if (engaged.SensorUse == null)
                        {
                            engaged.SensorUse = new SensorUse { Sensor = engaged.Sensor };
                        }

                        engaged.SensorUseValue = new SensorUseValueBuilder
                        {
                            SensorUse = engaged.SensorUse,
                            Value = passVal ? 1.0 : 0
                        };
                    }
                }

                {
                    // Moisture is 100 minus the first dry matter value of the dry-matter sensor
                    // use; for example, dry matter 85 gives moisture 15.
                    var moisture = GetCustomSensor(CustomSensorType.GrainMoisture);
                    if (moisture != null)
                    {
                        var dryMatterSensorUse = _taskDataSensorUses.FirstOrDefault(
                            s => s.Sensor.Sensor.SensorType == SensorType.DryMatter);
                        if (dryMatterSensorUse != null && dryMatterSensorUse.SensorUseValues.Count > 0)
                        {
                            var value = dryMatterSensorUse.SensorUseValues.First().SensorUseValue.Value;
                            // A dry matter value of 0 is skipped, leaving the earlier moisture
                            // value in place.
                            if (value != 0.0)
                            {
                                var moist = 100.0 - value;
                                if (moisture.SensorUse == null)
                                {
                                    moisture.SensorUse = new SensorUse { Sensor = moisture.Sensor };
                                }

                                moisture.SensorUseValue = new SensorUseValueBuilder
                                {
                                    SensorUse = moisture.SensorUse,
                                    Value = moist
                                };
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Returns null when the sensor type was not added in AddCustomSensors, so each caller
        /// checks for null.
        /// </summary>
        private TaskDataCustomSensor GetCustomSensor(CustomSensorType type)
        {
            return _customSensors.FirstOrDefault(s => s.Type == type);
        }

        /// <summary>
        /// Call after UpdateFromRecord; collects each function's values and every custom sensor
        /// with a value into the sample, then clears only the bale-drop values.
        /// </summary>
        public void GetSampleValues(SampleBuilder sample)
        {
            foreach (var function in _deviceFunctions)
            {
                function.GetSampleValues(sample);
            }

            // look for custom values, like width
            foreach (var sensor in _customSensors)
            {
                // Custom sensor values are not cleared here, so a custom sensor not updated by the
                // next record repeats its last value.
                if (sensor.SensorUseValue != null)
                {
                    sample.SampleValues.Add(new SampleValueBuilder
                    {
                        SensorUseValue = sensor.SensorUseValue
                    });
                }
            }

            // reset the sensors to null
            ResetSensors();
        }

        /// <summary>
        /// Only bale-drop values are reset; other sensor use values carry over to the next record.
        /// </summary>
        private void ResetSensors()
        {
            ResetBaleSensors();
        }

        /// <summary>
        /// Clears every value of each used bale-drop sensor so a new drop is seen as a fresh value.
        /// </summary>
        private void ResetBaleSensors()
        {
            // null the bale values, in the chance we have multiple bale drops without
            // transitioning through a null state.
            foreach (var sensorUse in _taskDataSensorUses)
            {
                if (sensorUse.Sensor.Entity.EntityType == EntityType.BaleDrop)
                {
                    foreach (var value in sensorUse.SensorUseValues)
                    {
                        value.SensorUseValue = null;
                    }
                }
            }
        }

        /// <summary>
        /// Picks the device with the most sensor use values across all used sensors as the main
        /// device.
        /// </summary>
        private void LoadMainDevice()
        {
            Dictionary<IsoDevice, int> counts = new Dictionary<IsoDevice, int>();

            // Counting uses the device of each value's variable element, so a sensor use holding
            // variables of two devices counts for both.
            foreach (var sensorUse in _taskDataSensorUses)
            {
                foreach (var value in sensorUse.SensorUseValues)
                {
                    var device = value.Variable.DeviceElement.Device;
                    if (counts.ContainsKey(device))
                    {
                        counts[device]++;
                    }
                    else
                    {
                        counts[device] = 1;
                    }
                }
            }

            // The count must exceed the running maximum, so on a tie the device seen first in the
            // dictionary enumeration keeps the role.
            var max = 0;
            foreach (var key in counts.Keys)
            {
                if (counts[key] > max)
                {
                    max = counts[key];
                    // MainDevice stays null if no device function wraps the chosen device.
                    MainDevice = _deviceFunctions.FirstOrDefault(o => o.Device == key);
                }
            }
        }
    }
}
