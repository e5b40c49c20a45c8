/*
 * Converts one logged field-operation stream into farm-model objects held by a Summary: a field,
 * crops, machines, implements, operators, products, a task, and one session per log block filled
 * with geolocated samples. The constructor imports the stream only long enough to record
 * descriptive properties. Read imports it again, processes spatial layers, and releases both in a
 * finally block. Read runs three stages in a fixed order: GetHarvestInfo sets _isHarvest and
 * _headerStatus; CreateSensorsAndSections builds the sensor list, section map and maximum width;
 * LoopThroughLogStream walks every shape of every block. Sample readers match values back to those
 * sensors by meter and element, and create SensorUse objects lazily when a sensor first yields a
 * value.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using RallaRia.EIC.Models;
using RallaRia.Representation.RepresentationSystem;
using Brimeto.Ag.FarmModel.Spatial;
using RallaRia.EIC.Models.RCD;
using RallaRia.EIC.Models.RCD.Log;
using RallaRia.EIC.Models.RCD.Setup;
using RallaRia.Representation.UnitSystem;
using RallaRia.EIC.SpatialTools.Interfaces;
using RallaRia.EIC.Models.RCD.Enums;
using JDSection = RallaRia.EIC.Models.RCD.Log.ISection;

namespace Brimeto.Ag.FarmModel.RallaRia
{
    public class JDLogFile : JDFile
    {
        /// <summary>
        /// Stores the stream and boundary lookup for Read and fills Properties at once, so
        /// constructing an instance already imports and releases the stream one time.
        /// </summary>
        public JDLogFile(ILogStream stream, Dictionary<Guid, MultiPolygon> boundaries)
        {
            Stream = stream;
            Boundaries = boundaries;
            Name = stream.Name;
            
            AddFileProperties();
        }

        /// <summary>
        /// Field boundaries keyed by Guid, passed unchanged to the summary when the log's field is
        /// matched or created.
        /// </summary>
        public Dictionary<Guid, MultiPolygon> Boundaries { get; private set; }
        public ILogStream Stream { get; private set; }

        /// <summary>
        /// One static tank mix stands in for every ad hoc product mix. Because it is static, every
        /// instance and every session refers to the same object, and GetOrCreateTempTankMix finds
        /// it by reference.
        /// </summary>
        public static readonly TankMix TemporaryMix = new TankMix("JD_GS3_TempMix") { Name = "Temporary Mix", IsTemporary = true };

        /// <summary>
        /// Set once per Read by GetHarvestInfo, this switches the whole pipeline: commodities
        /// instead of applied products, no section map, header-status engagement and lint-yield
        /// handling.
        /// </summary>
        private bool   _isHarvest;
        private Summary _summary;


        /// <summary>
        /// First defined-type column with domain tag 1036 found in any block of a harvest log. It
        /// stays null for non-harvest logs or when no such column exists, and then engagement comes
        /// from section states alone.
        /// </summary>
        private IEquipmentElement _headerStatus;
        /// <summary>
        /// Holds one SensorUse per Sensor object, shared by every JDSensor that wraps that same
        /// Sensor.
        /// </summary>
        private readonly IList<SensorUse> _fmSensorUses = new List<SensorUse>();
        /// <summary>
        /// Ordered sensor list. The basic sensors are added first, so lookups by JDSensorType with
        /// FirstOrDefault find them. Meter sensors are later matched by their Meter and Element
        /// references.
        /// </summary>
        private readonly IList<JDSensor> _jdSensors     = new List<JDSensor>();
        /// <summary>
        /// Maps each log section to a farm-model section, and several log sections with identical
        /// width and offsets share one value. It stays empty for harvest logs.
        /// </summary>
        private Dictionary<JDSection, ISection> _sectionMap = new Dictionary<JDSection, ISection>();
        /// <summary>
        /// Largest equipment width in metres over all blocks; it stays null when no block reports
        /// one.
        /// </summary>
        private double? _maxEquipWidth;
        private readonly UnitOfMeasure _meterUofM = UnitSystemManager.Instance.UnitOfMeasures["m"];


        /// <summary>
        /// Collects display properties between Import and Release. Field, farm and client stay null
        /// when the stream has no field. When only the farm or client link is missing, farm and
        /// client become empty strings. Task stays null without a task.
        /// </summary>
        private void AddFileProperties()
        {
            string fieldName = null, farmName = null, clientName = null, taskName = null, profileName = null, dateCreated = null, logSize = null;

            Stream.Import();

            if (Stream.Field != null)
            {
                fieldName = Stream.Field.Name;
                farmName = (Stream.Field.Farm != null) ? Stream.Field.Farm.Name : string.Empty;
                clientName = (Stream.Field.Farm != null && Stream.Field.Farm.Client != null) ? Stream.Field.Farm.Client.Name : string.Empty;
            }

            if (Stream.Task != null)
            {
                taskName = Stream.Task.Name;
            }

            dateCreated = Stream.CreatedDateTime.ToString();
            logSize = Convert.ToString(Stream.ApproximateSize);
            // The profile is the fourth path segment from the end, e.g. splitting a\b\c\d\e gives
            // five parts and picks b. The card path needs at least four segments for the index to
            // be valid.
            string[] subStrings = Stream.CardPath.Split(Path.DirectorySeparatorChar);
            profileName = subStrings[subStrings.Length - 4];


            // Add to properties collection, as needed
            Properties.Add("Field", fieldName);
            Properties.Add("Farm", farmName);
            Properties.Add("Client", clientName);
            Properties.Add("Task", taskName);
            Properties.Add("Profile", profileName);
            Properties.Add("Date", dateCreated);
            Properties.Add("Size", logSize);
            // Balances the Import above; Read imports the stream again later.
            Stream.Release();
        }

        #region JDFile
        /// <summary>
        /// Stores the summary first because every helper writes into _summary, including the catch
        /// block. An exception anywhere from import through the sample loop is logged as critical
        /// under this file's Name rather than rethrown. Sessions already added for earlier blocks
        /// stay on the task.
        /// </summary>
        public override void Read(Summary summary)
        {
            _summary = summary;
            try
            {
                Stream.Import();

                // CalculateLogHarvestedArea sets UseHarvestFilter=true, which filters out the "Idle" and "Transport" statuses from the HeaderStatus meter,
                // which interferes with with the machine states/sessions shown in "New Model"
                // So in our case we have to turn off the area calculations, since we don't need them and alt header status values are needed
                // for production.
                var equipmentDynamicsInfo = new EquipmentDynamicsInfo(false, true);
                
                // If the chosen settings turn on either the status-transition or the harvest
                // filter, the library defaults replace them. The spatial layers must be processed
                // before the sample loop moves their shape cursors.
                if (equipmentDynamicsInfo.UseStatusTransitionFilter || equipmentDynamicsInfo.UseHarvestFilter)
                {
                    equipmentDynamicsInfo = EquipmentDynamicsInfo.GetDefaultEquipmentDynamicsInfo();
                }
                Stream.ProcessSpatialLayers(equipmentDynamicsInfo);

                // The order matters: the sensor and section step reads _isHarvest, and the sample
                // loop needs the sensors, section map and maximum width built before it.
                GetHarvestInfo();
                CreateSensorsAndSections();

                LoopThroughLogStream(Stream, Boundaries);
            }
            catch (Exception ex)
            {
                _summary.AddLogMessage(ex, StatusCode.Critical, Name, "");
            }
            finally
            {
                // Runs on success and failure alike, releasing the spatial layers before the
                // stream itself.
                Stream.ReleaseSpatialLayers();
                Stream.Release();
            }
        }

        /// <summary>
        /// The log counts as harvest when any operation in any block has a type other than Invalid
        /// that carries either crop flag. One match is enough, so a mixed log is treated as harvest
        /// throughout.
        /// </summary>
        private void GetHarvestInfo()
        {
            _isHarvest = (from logBlock in Stream.LogBlocks
                          from logOp in logBlock.ConfigBlock.TaskRegion.LogOperations
                          select new {logBlock, logOp}
                              into c
                              select new {c, type = c.logOp.Type}
                                  into c
                                  where !c.type.Equals(OperationType.Invalid) &&
                                        (c.type.HasFlag(OperationType.AnyCrop) || c.type.HasFlag(OperationType.AnyCrop_DifferenceOperation))
                                  select c.c.logOp).Any();

            // Find HeaderStatus column
            if (_isHarvest)
            {
                // Only the first matching column across all blocks and equipment configurations is
                // kept. ReadWidthAndEngaged reads its current value for every shape.
                _headerStatus = (from logBlock in Stream.LogBlocks
                                 from equipConfig in logBlock.ConfigBlock.EquipmentConfigurations
                                 from meter in equipConfig.Meters
                                 where meter.MeasuredElement != null &&
                                       meter.MeasuredElement.IsDTColumn &&
                                       meter.MeasuredElement.Representation.DomainTag == 1036
                                 select meter.MeasuredElement).FirstOrDefault();
            }
        }

        /// <summary>
        /// Builds sensors and sections once per Read from the configuration rather than per shape.
        /// The sample readers only find values for sensors created here.
        /// </summary>
        private void CreateSensorsAndSections()
        {
            //Add so the Work Enabled is always captured in the log
            CreateBasicSensor(JDSensorType.Heading);
            CreateBasicSensor(JDSensorType.Elevation);
            CreateBasicSensor(JDSensorType.Distance);
            CreateBasicSensor(JDSensorType.Duration);
            CreateBasicSensor(JDSensorType.Engaged);
            CreateBasicSensor(JDSensorType.Width);

            // Blocks are processed in order: per configuration come sections, meter sensors and
            // the lint sensor, and per block the equipment width.
            foreach (var logBlock in Stream.LogBlocks)
            {
                // Equip Config
                foreach (var equipConfig in logBlock.ConfigBlock.EquipmentConfigurations)
                {
                    if (!_isHarvest)
                    {
                        // Sections only needed for non-Harvest data
                        foreach (var section in equipConfig.Sections)
                        {
                            // The same log section can appear in several configurations or blocks;
                            // it is mapped only once.
                            if (!_sectionMap.ContainsKey(section))
                            {
                                // Section geometry is converted to metres so that equal sections
                                // from different blocks compare equal.
                                var sectionWidth = section.Width.ConvertTo(_meterUofM, 1d);
                                var sectionInlineOffset = section.InlineOffset.ConvertTo(_meterUofM, 1d);
                                // A missing vertical offset counts as 0, so it can still match a
                                // section that reports 0.
                                var sectionVerticalOffset = section.VerticalOffset != null? section.VerticalOffset.ConvertTo(_meterUofM, 1d):0;
                                var sectionCenterOffset = section.LateralOffset.ConvertTo(_meterUofM, 1d);

                                // Reuses an existing farm-model section with exactly equal width
                                // and inline, lateral and vertical offsets. For example, two 3 m
                                // sections at the same offsets in different blocks both map to the
                                // first one created and keep its ID. Comparison is exact double
                                // equality after conversion.
                                var fmSection = _sectionMap.Values.FirstOrDefault(o => o.Width == sectionWidth &&
                                                                                      o.InLineOffset == sectionInlineOffset &&
                                                                                      o.CenterOffset == sectionCenterOffset && 
                                                                                      o.VerticalOffset == sectionVerticalOffset);

                                if (fmSection == null)
                                {
                                    // A new farm-model section takes the log section's ID as its
                                    // key.
                                    fmSection = new Section(section.ID.ToString()) { Width = sectionWidth, InLineOffset = sectionInlineOffset, VerticalOffset = sectionVerticalOffset, CenterOffset = sectionCenterOffset };
                                }

                                _sectionMap.Add(section, fmSection);
                            }
                        }
                    }

                    // Meters
                    foreach (var meter in equipConfig.Meters)
                    {
                        // Special case for cotton lint yield
                        const string kLintYield = "Seed Weight Yield";
                        // note: in JD schema, a non-existent domain tag is null, while 0 is valid
                        if (_isHarvest && (meter.MeasuredElement != null && meter.MeasuredElement.Representation.DomainTag == 40) &&
                            logBlock.ConfigBlock.Setup.Crops.Any(c => c.LegacyTag == 48))
                        {
                            // In harvest logs whose crops include legacy tag 48, a meter whose
                            // measured element has domain tag 40 gets its sensors under the
                            // lint-yield name instead of the default name.
                            AddMeterSensors(meter, kLintYield);
                        }
                        else
                        {
                            AddMeterSensors(meter);
                        }
                    }

                    if (_isHarvest) // Create a Lint Yield Sensor based on the crop
                    {
                        // Adds the derived LintYield mass sensor at most once per Read, checked by
                        // key, when a block's crops include legacy tag 48. Its values come from
                        // ReadCottonLintYield, not from matching a meter.
                        if (logBlock.ConfigBlock.Setup.Crops.Any(c => c.LegacyTag == 48) && _jdSensors.All(s => s.Sensor.Key != "LintYield"))
                        {
                            const double conversionFactor = 1d;
                            var sensor = Sensor.CreateSensor("LintYield", SensorType.Mass,
                                Units.Kg, "Lint Yield");
                            _jdSensors.Add(new JDSensor(sensor, UnitSystemManager.Instance.UnitOfMeasures["kg"],
                                conversionFactor, JDSensorType.Sensor));
                        }
                    }

                }

                // Get equipment width
                var equipWidthVarNum = logBlock.ConfigBlock.EquipmentWidth;
                // The maximum across blocks is kept; e.g. blocks reporting 9 m and 12 m leave 12
                // m, which later caps the implement width.
                if (equipWidthVarNum != null)
                {
                    var width = equipWidthVarNum.ConvertTo(_meterUofM, 1d);
                    if (!_maxEquipWidth.HasValue || width > _maxEquipWidth.Value)
                    {
                        _maxEquipWidth = width;
                    }
                }
            }
        }

        /// <summary>
        /// The helper may return null for a type; such a type is then absent, and lookups for it
        /// add no values.
        /// </summary>
        private void CreateBasicSensor(JDSensorType type)
        {
            var jdSensor = JDSensorHelper.CreateSensor(type);
            if (jdSensor != null)
            {
                _jdSensors.Add(jdSensor);
            }
        }

        /// <summary>
        /// Each of the four elements can yield its own sensor; name, when given, replaces the
        /// default sensor name.
        /// </summary>
        private void AddMeterSensors(IMeter jdMeter, string name = null)
        {
            if (jdMeter != null)
            {
                AddElementSensor(jdMeter, jdMeter.MeasuredElement, name);
                AddElementSensor(jdMeter, jdMeter.MeteredElement, name);
                AddElementSensor(jdMeter, jdMeter.ControlElement, name);
                AddElementSensor(jdMeter, jdMeter.TargetElement, name);
            }
        }

        /// <summary>
        /// Only value-representation columns become sensors; defined-type columns are skipped here.
        /// Meter and Element are stored so ReadMeterSensorValue can later find this sensor by
        /// reference.
        /// </summary>
        private void AddElementSensor(IMeter jdMeter, IEquipmentElement jdElement, string name = null)
        {
            if (jdElement != null && jdElement.IsVRColumn)
            {
                var jdSensor = JDSensorHelper.CreateSensor(jdElement.Representation, name);
                if (jdSensor != null)
                {
                    jdSensor.Meter = jdMeter;
                    jdSensor.Element = jdElement;
                    _jdSensors.Add(jdSensor);
                }
            }
        }

        private void LoopThroughLogStream(ILogStream stream, Dictionary<Guid, MultiPolygon> boundaries)
        {
            // Registers setup objects in the summary and returns the task that receives one
            // session per log block.
            var defaultTask = ReadSetupInfo(stream, _summary, boundaries);

            // skip logs that are already in DB
            if (defaultTask.Sessions.Any(s => s.Key != null && s.Key.StartsWith(stream.ID + "_", StringComparison.Ordinal)))
            {
                // The whole stream is skipped when the task already has a session whose key starts
                // with the stream ID and an underscore, e.g. S1_1 for stream S1. Importing the
                // same log again therefore adds nothing.
                return;
            }

            // Block counter starting at 1, so sessions are keyed ID_1, ID_2 and so on in block
            // order, matching the prefix check above.
            var logbCount = 1L;
            foreach (var logBlock in stream.LogBlocks)
            {
                // Start time defaults to the stream's creation time and is replaced below by the
                // first sample's time when any samples exist.
                var session = new Session(stream.ID + "_" + logbCount)
                {
                    StartUTC = stream.CreatedDateTime,
                    Name = GetSessionName(logBlock.ConfigBlock.TaskRegion),
                };
                // The data set key is built from the session key, e.g. S1_2/DataSet1.
                var dataSet = new DataSet(session.Key + "/DataSet1") { UpdatedUTC = stream.CreatedDateTime };

                using (var sampleList = dataSet.Samples.Open())
                {
					// Add assets to session
					var tr = logBlock.ConfigBlock.TaskRegion;
					// Machines, implements and operators are attached before the samples, so a
					// block with no shapes still records them.
					GetVehicleUse(session, tr);
					GetImplementUses(session, tr);
					GetOperatorUse(session, tr);
                    
                    var slayer = tr.SpatialLayer;
                    // Resets the cursor so every shape of the block is visited from the start.
                    slayer.ResetShapeCursor();
                    while (slayer.MoveToNextShape())
                    {
                        // Each shape becomes one sample, stamped with the shape's UTC time and its
                        // source latitude and longitude.
                        var sample = new SampleBuilder()
                        {
                            CreatedUTC = slayer.UtcTime, 
                            Geometry = new Point { Latitude = slayer.Latitude.Value.SourceValue, Longitude = slayer.Longitude.Value.SourceValue }
						};
		                
		                // All four readers add values to the same sample. Width and engagement run
		                // last and use the section states at the current shape.
		                ReadShapeLayerSensors(sample, slayer);
	                    ReadFromTaskMeasurements(sample, session, logBlock.ConfigBlock.TaskRegion.TaskMeasurements);
	                    ReadFromLogOperations(tr, sample, session);
						ReadWidthAndEngaged(logBlock.ConfigBlock, sample);

                        sampleList.Add(sample);
                    }
                }

                session.DataSets.Add(dataSet);
                // With samples, the session spans from the first to the last sample time. Without
                // samples, it keeps the stream creation time and EndUTC is left unset.
                if (dataSet.Samples.Count > 0)
                {
                    session.StartUTC = dataSet.Samples.First().CreatedUTC;
                    var endtime = dataSet.Samples.Last().CreatedUTC;
                    session.EndUTC = endtime;
                }

                defaultTask.Sessions.Add(session);
                logbCount++;
            }
        }

        /// <summary>
        /// For harvest logs, the name is the crop variety of the last operation whose product is
        /// neither fertilizer nor chemical. Otherwise it is the last non-empty load name.
        /// Non-harvest logs, or logs with neither, get null.
        /// </summary>
        private string GetSessionName(ILogTaskRegion taskRegion)
        {
            string name = null;
            if (_isHarvest)
            {
                string cropVarietyName = null;
                string loadName = null;
                foreach (var logOperation in taskRegion.LogOperations)
                {   // commodity/crop usage
                    if (!(logOperation.Product is IFertilizer) && !(logOperation.Product is IChemical) && logOperation.CropVariety != null)
                    {
                        cropVarietyName = logOperation.CropVariety.Name;
                    }
                    
                    if (logOperation.Load != null && !string.IsNullOrEmpty(logOperation.Load.Name))
                    {
                        loadName = logOperation.Load.Name;
                    }
                }

                if (!string.IsNullOrEmpty(cropVarietyName))
                {
                    name = cropVarietyName;
                } else if (!string.IsNullOrEmpty(loadName))
                {
                    name = loadName;
                }
            }
            return name;
        }

        #region Read Samples

        private void ReadWidthAndEngaged(ILogConfigurationBlock logConfigurationBlock, SampleBuilder sample)
        {
            bool? isEngaged = null;
            double? implementWidth = null;

            // Only configurations with sections take part. For each, the widths of sections
            // recording On are summed and the widest configuration wins, e.g. On sections of 3 m +
            // 3 m in one configuration and 4 m in another give 6 m.
            foreach (var config in logConfigurationBlock.EquipmentConfigurations.Where(o => o.Sections.Any()))
            {
                double individualWidth = 0;
                foreach (var section in config.Sections)
                {
                    if (section.RecordingState == RecordingState.SectionOn)
                    {
                        individualWidth += section.Width.ConvertTo(_meterUofM, 1d);
                        // Any On section marks the sample engaged; sections never set it to false.
                        isEngaged = true;
                    }
                }

                if (!implementWidth.HasValue || individualWidth > implementWidth.Value)
                {
                    implementWidth = individualWidth;
                }
            }

            // Without implement sections, or when wider than the equipment, the width equals the equipment width
            implementWidth = !implementWidth.HasValue || implementWidth > _maxEquipWidth ? _maxEquipWidth : implementWidth;

            // For harvest, the header status overrides section-based engagement whenever it has a
            // value; any other status member counts as not engaged.
            if (_isHarvest && _headerStatus != null)
            {
                var value = (ISpatialValueDefinedType)_headerStatus.DTSpatialColumn.Value;
                if (value?.Value != null)
                {
                    isEngaged = value.Value.EnumerationMember.DomainTag == 5162; //5162 is working
                }    
            }

            if (!isEngaged.HasValue)
            {
                isEngaged = true; //if nothing was found, work is assumed to be engaged
            }
            
            // Width is written only when known and a Width sensor exists. If every section in the
            // sectioned configurations is off, the width is 0.
            if (implementWidth.HasValue)
            {
                var jdSensor = _jdSensors.FirstOrDefault(o => o.Type == JDSensorType.Width);
                if (jdSensor != null)
                {
                    AddSampleValue(sample, jdSensor.SensorUse, implementWidth.Value);
                }
            }

            // After the default above, engagement always has a value, so an existing Engaged
            // sensor receives 1 or 0 for every shape.
            if (isEngaged.HasValue)
            {
                var jdSensor = _jdSensors.FirstOrDefault(o => o.Type == JDSensorType.Engaged);
                if (jdSensor != null)
                {
                    AddSampleValue(sample, jdSensor.SensorUse, isEngaged.Value ? 1d : 0d);
                }
            }
        }
        #endregion

        #region Read Setup

        /// <summary>
        /// Registers field, crops, vehicles, implements, operators and products in the summary
        /// before the task, so lookups made while reading samples find objects that already exist.
        /// </summary>
        private Task ReadSetupInfo(ILogStream stream, Summary summary, Dictionary<Guid, MultiPolygon> boundaries)
        {
            var currentField = GetOrCreateField(stream, summary, boundaries);
            ReadCrops(stream.Setup);
            ReadVehicles(stream.Setup);
            ReadImplements(stream.Setup);
            ReadOperators(stream.Setup);
            ReadProducts(stream.Setup);

            return GetOrCreateTask(stream.Setup, currentField);
        }

        /// <summary>
        /// Adds the block's machine to the session at most once, matched by the farm-model vehicle
        /// key.
        /// </summary>
        private void GetVehicleUse(Session session, ILogTaskRegion logTaskRegion)
        {
            if (logTaskRegion.Machine != null)
            {
                var machine = _summary.GetOrCreateVehicle(logTaskRegion.Machine);
                if (machine != null && !session.Vehicles.Any(v => v.Vehicle.Key == machine.Key))
                {
                    session.Vehicles.Add(new VehicleUse { Vehicle = machine });
                }
            }
        }

        /// <summary>
        /// Each implement of the task region is resolved through the summary. The duplicate check
        /// compares existing uses' implement key with the log implement's ID as a string.
        /// </summary>
        private void GetImplementUses(Session session, ILogTaskRegion logTaskRegion)
        {
            foreach (var imp in logTaskRegion.Implements)
            {
                var implement = _summary.GetOrCreateImplement(imp);
                if (implement != null && !session.Implements.Any(i => i.Implement.Key == imp.ID.ToString()))
                {
                    session.Implements.Add(new ImplementUse { Implement = implement });
                }
            }
        }
		
        /// <summary>
        /// The duplicate check uses == on the farm-model operator returned by the summary.
        /// </summary>
        private void GetOperatorUse(Session session, ILogTaskRegion logTaskRegion)
        {
            if (logTaskRegion.Operator != null)
            {
                var fmOperator = _summary.GetOrCreateOperator(logTaskRegion.Operator);
                if (fmOperator != null && !session.Operators.Any(o => o.Operator == fmOperator))
                {
                    session.Operators.Add(new OperatorUse { Operator = fmOperator });
                }
            }
        }
        #endregion

        #region Read Global Measurements

        /// <summary>
        /// Each shape carries heading, elevation, and distance and time deltas; each goes to its
        /// basic sensor after unit conversion.
        /// </summary>
        private void ReadShapeLayerSensors(SampleBuilder sample, ILogTaskRegionSpatialShapeLayer shapeLayer)
        {
            ReadSensorTypeValue(JDSensorType.Heading, sample, shapeLayer.Heading.Value);
            ReadSensorTypeValue(JDSensorType.Elevation, sample, shapeLayer.Elevation.Value);
            ReadSensorTypeValue(JDSensorType.Distance, sample, shapeLayer.DeltaDistance.Value);
            ReadSensorTypeValue(JDSensorType.Duration, sample, shapeLayer.DeltaTime.Value);
        }

        /// <summary>
        /// Null or IsNull values add nothing. Otherwise the value is converted to the sensor's
        /// conversion unit and added with no product or section.
        /// </summary>
        private void ReadSensorTypeValue(JDSensorType type, SampleBuilder sample, VariableNumber var)
        {
            if (var != null && !var.IsNull)
            {
                var jdSensor = _jdSensors.FirstOrDefault(o => o.Type == type);
                if (jdSensor != null)
                {
                    var value = var.ConvertTo(jdSensor.ConversionUnit, 1d);
                    AddSampleValue(sample, jdSensor.SensorUse, value);
                }
            }
        }

        /// <summary>
        /// Same as the VariableNumber overload, but for BaseNumber values; the static type of the
        /// layer value picks the overload.
        /// </summary>
        private void ReadSensorTypeValue(JDSensorType type, SampleBuilder sample, BaseNumber baseNumber)
        {
            if (baseNumber != null && !baseNumber.IsNull)
            {
                var jdSensor = _jdSensors.FirstOrDefault(o => o.Type == type);
                if (jdSensor != null)
                {
                    var value = baseNumber.ConvertTo(jdSensor.ConversionUnit, 1d);
                    AddSampleValue(sample, jdSensor.SensorUse, value);
                }
            }
        }

        /// <summary>
        /// Writes onto the session's Conditions object, so each later measurement or shape
        /// overwrites earlier values and the session keeps the last one read. Numeric tags 64, 63
        /// and 65 are converted from their source unit to Celsius, percent and km/h. Defined-type
        /// tags 1006, 1004 and 1010 go through the lookup methods below. Other tags are ignored.
        /// </summary>
        private void AddConditionsToSession(Conditions conditions, VariableNumber num, DefinedTypeValue val)
        {
            if (num != null)
            {
                switch (num.Representation.DomainTag)
                {
                    case 64:
                        conditions.Temperature = num.SourceUnitOfMeasure.ConvertTo(UnitSystemManager.Instance.UnitOfMeasures["C"],
                            num.SourceValue);
                        break;
                    case 63:
                        conditions.Humidity = num.SourceUnitOfMeasure.ConvertTo(UnitSystemManager.Instance.UnitOfMeasures["prcnt"],
                            num.SourceValue);
                        break;
                    case 65:
                        conditions.WindSpeedKPH = num.SourceUnitOfMeasure.ConvertTo(
                            UnitSystemManager.Instance.UnitOfMeasures["km1hr-1"], num.SourceValue);
                        break;
                }
            }
            if (val != null)
            {
                switch (val.Representation.DomainTag)
                {
                    case 1006:
                        conditions.SkyCondition = GetSkyCondition(val);
                        break;
                    case 1004:
                        conditions.WindDirectionDEG = GetWindDirection(val);
                        break;
                    case 1010:
                        conditions.SoilCondition = GetSoilCondition(val);
                        break;
                }
            }
        }

        #endregion
        #region Read Task Measurements

        /// <summary>
        /// Fertility measurements become sample values with no product and no section limit.
        /// Weather and environmental-condition measurements update session conditions instead of
        /// the sample. Other types are ignored.
        /// </summary>
        private void ReadFromTaskMeasurements(SampleBuilder sample, Session session, IList<ITaskMeasurement> taskMeasurements)
        {
            foreach (var measurement in taskMeasurements)
            {
                if (measurement.Type == TaskMeasurementType.Fertility)
                {
                    ReadMeterSensors(sample, measurement.Meter, null, null);
                }
                else if (measurement.Type == TaskMeasurementType.Weather || measurement.Type == TaskMeasurementType.EnvironmentalConditions)
                {
                    DefinedTypeValue dtv = null;
                    VariableNumber vn = null;
                    // Elements are fetched in the order target, control, measured, metered. Each
                    // present element overwrites the number or defined value of its kind, so the
                    // later element wins, e.g. a measured number replaces a target number.
                    FetchMeterValues(measurement.Meter.TargetElement, ref dtv, ref vn);
                    FetchMeterValues(measurement.Meter.ControlElement, ref dtv, ref vn);
                    FetchMeterValues(measurement.Meter.MeasuredElement, ref dtv, ref vn);
                    FetchMeterValues(measurement.Meter.MeteredElement, ref dtv, ref vn);

                    AddConditionsToSession(session.Conditions, vn, dtv);
                }
            }
        }
        #endregion
        
        /// <summary>
        /// Picks one product per operation: the harvested commodity for harvest logs, otherwise the
        /// operation's product, or failing that a seed built from crop and variety. If the product
        /// is still missing and the operation has a product mix, the shared temporary mix is used.
        /// </summary>
        private void ReadFromLogOperations(ILogTaskRegion logTaskRegion, SampleBuilder sample, Session session)
        {
            foreach (var logOperation in logTaskRegion.LogOperations)
            {
                Product product;
                if (_isHarvest)
                {
                    product = _summary.GetOrCreateCommodity(logOperation.Crop);
                }
                else
                {
                    product = GetOrCreateProduct(logOperation);
                }

                if (product == null  && logOperation.ProductMixUse != null)
                {
                    product = GetOrCreateTempTankMix(session, logOperation);
                }

				IList<JDSection> productSections = null;
				// When the product info lists sections, only those sections receive rate values
				// for this operation; null means every On section of the meter.
				if (logOperation.ProductInfoUse != null && logOperation.ProductInfoUse.Sections.Any())
				{
					productSections = logOperation.ProductInfoUse.Sections;
				}

				foreach (var meter in logOperation.Meters)
                {
                    ReadMeterSensors(sample, meter, product, productSections);
                    // extra Cotton lint yield reading
                    if (meter.MeasuredElement != null && meter.MeasuredElement.Representation.DomainTag == 40)
                    {
                        // The lint-yield reading is added on top of the normal meter reading, only
                        // when the resolved product's name is exactly Cotton.
                        if (product?.Name == "Cotton")
                        {
                            ReadCottonLintYield(sample, meter, productSections, product);
                        }
                    }
                }

            }
        }

        private void ReadCottonLintYield(SampleBuilder sample, IMeter meter, IList<JDSection> productSections, Product product)
        {
            var turnout = meter.MeasuredElement.Turnout;
            // Turnout is a percentage of the measured value, e.g. turnout 38 gives 0.38; without a
            // turnout, 0.33 is used.
            var lintPercent = turnout == null ? 0.33 : (double)turnout.SourceValue / 100;

            if (meter.MeasuredElement != null)
            {
                var jdSensor = _jdSensors.FirstOrDefault(o => o.Sensor.Key == "LintYield");
                if (jdSensor != null)
                {
                    double? value = null;
                    if (meter.MeasuredElement.IsVRColumn)
                    {
                        var numValue = (ISpatialValueRepresentationNumber)meter.MeasuredElement.VRSpatialColumn.Value;

                        if (numValue?.Value != null)
                        {
                            // E.g. a converted reading of 3000 with turnout 38 gives a lint yield
                            // of 1140.
                            value = numValue.Value.ConvertTo(jdSensor.ConversionUnit, jdSensor.ConversionFactor) * lintPercent;
                        }
                    }
                    if (value.HasValue)
                    {
                        if (jdSensor.SensorUse == null)
                        {
                            // The sensor use is created on the first value, without a meter.
                            jdSensor.SensorUse = GetOrCreateSensorUse(jdSensor.Sensor, null);
                        }

                        // Rate sensors add the full value once per On section that is in the
                        // product's section list and present in _sectionMap. Other sensors get a
                        // single value for the whole sample.
                        if (meter.Sections.Any() && jdSensor.IsRateSensor())
                        {
                            // Determine the section on/off values
                            foreach (var section in meter.Sections.Where(o => o.RecordingState == RecordingState.SectionOn && (productSections == null || productSections.Contains(o))))
                            {
                                ISection logSection;
                                if (_sectionMap.TryGetValue(section, out logSection))
                                {
                                    AddSampleValue(sample, jdSensor.SensorUse, value, product, logSection);
                                }
                            }
                        }
                        else
                        {
                            AddSampleValue(sample, jdSensor.SensorUse, value, product, null);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Returns the shared TemporaryMix. Within a session the mix use is built only once, so
        /// later operations in that session reuse the first use built.
        /// </summary>
        private Product GetOrCreateTempTankMix(Session session, ILogOperation logOperation)
        {
            var tempTankMix = logOperation.ProductMixUse;
            if (tempTankMix == null)
            {
                return null;
            }

            //existing task using TemporaryMix
            var tempTankUse = session.Products.FirstOrDefault(o => o.Product == TemporaryMix);
            if (tempTankUse != null)
            {
                return tempTankUse.Product;
            }
            
            // Carrier and the solution rate's form and quantity come from the log mix. Each
            // component product is added as an ingredient once, by key.
            var carrier               = _summary.GetOrCreateProduct(tempTankMix.MixCarrier.Product);
            var jdTempMix             = new TankMixProductUse();
            jdTempMix.Product         = TemporaryMix;
            jdTempMix.Carrier         = carrier;
            jdTempMix.MixFormat       = TankMixFormat.Rate;
            jdTempMix.Form            = SummaryExtensions.GetSolutionRateForm(tempTankMix.SolutionRate);
            jdTempMix.RecipeQuantity  = SummaryExtensions.GetSolutionRateValue(tempTankMix.SolutionRate);

            foreach (var component in tempTankMix.Components)
            {
                var combProd = GetOrCreateProduct(component);
                if (combProd != null && !jdTempMix.Ingredients.Any(i => i.MixComponent.Key == combProd.Key))
                    jdTempMix.Ingredients.Add(new TankMixIngredient() { MixComponent = combProd, Quantity = SummaryExtensions.GetSolutionRateValue(component.SolutionRate) });
            }

            // The TemporaryMix product joins the summary's products only if no product with its
            // key is there yet.
            if (!_summary.Products.Any(p => p.Key == jdTempMix.Product.Key))
            {
                _summary.Products.Add(jdTempMix.Product);
            }
            session.Products.Add(jdTempMix);
            return jdTempMix.Product;
        }

        /// <summary>
        /// Only meters reporting rates are read. All four elements are tried, and each finds its
        /// sensor by meter and element.
        /// </summary>
        private void ReadMeterSensors(SampleBuilder sample, IMeter meter, Product product, IList<JDSection> productSections)
        {
            if (meter != null && meter.HasRates)
            {
                ReadMeterSensorValue(sample, meter, meter.MeasuredElement, product, productSections);
                ReadMeterSensorValue(sample, meter, meter.MeteredElement, product, productSections);
                ReadMeterSensorValue(sample, meter, meter.ControlElement, product, productSections);
                ReadMeterSensorValue(sample, meter, meter.TargetElement, product, productSections);
            }
        }

        private void ReadMeterSensorValue(SampleBuilder sample, IMeter jdMeter, IEquipmentElement jdElement, Product product, IList<JDSection> productSections)
        {
            if (jdElement != null)
            {
                // Matches by reference the Meter and Element stored in AddElementSensor, so only
                // elements that were value-representation columns at setup can yield values.
                var jdSensor = _jdSensors.FirstOrDefault(o => o.Meter == jdMeter && o.Element == jdElement);
                if (jdSensor != null)
                {
                    double? value = null;
                    if (jdElement.IsVRColumn)
                    {
                        var numValue = (ISpatialValueRepresentationNumber)jdElement.VRSpatialColumn.Value;
                        if (numValue?.Value != null)
                        {
                            value = numValue.Value.ConvertTo(jdSensor.ConversionUnit, jdSensor.ConversionFactor);
                        }
                    }
                    if (value.HasValue)
                    {
                        if (jdSensor.SensorUse == null)
                        {
                            // The sensor use is created lazily on the first value, which also
                            // attaches section channels for this meter.
                            jdSensor.SensorUse = GetOrCreateSensorUse(jdSensor.Sensor, jdMeter);
                        }

                        if (jdMeter.Sections.Any() && jdSensor.IsRateSensor())
                        {
                            // Determine the section on/off values
                            foreach (var section in jdMeter.Sections.Where(o => o.RecordingState == RecordingState.SectionOn && (productSections == null || productSections.Contains(o))))
                            {
                                ISection logSection;
                                if (_sectionMap.TryGetValue(section, out logSection))
                                {
                                    AddSampleValue(sample, jdSensor.SensorUse, value, product, logSection);
                                }
                            }
                        }
                        else
                        {
                            // A non-rate sensor, or a meter without sections, gives one value; the
                            // product is attached only for product sensors.
                            AddSampleValue(sample, jdSensor.SensorUse, value, jdSensor.IsProductSensor() ? product : null, null);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Returns the single SensorUse for the sensor, creating it on first need. For non-harvest
        /// meters with sections, it appends a channel use listing the mapped farm-model sections
        /// that refer back to this meter, each only once. A channel use with no mapped sections is
        /// not added. Several sensors can share one SensorUse, so each may append its own channel.
        /// </summary>
        private SensorUse GetOrCreateSensorUse(Sensor sensor, IMeter jdMeter)
        {
            var sensorUse = _fmSensorUses.FirstOrDefault(o => o.Sensor == sensor);
            if (sensorUse == null)
            {
                sensorUse = new SensorUse { Sensor = sensor };
                _fmSensorUses.Add(sensorUse);
            }

            if (!_isHarvest && jdMeter.Sections.Any())
            {
                var channelUse = new SensorChannelUse();
                foreach (var section in jdMeter.Sections.Where(o => o.ReferringMeters.Contains(jdMeter)))
                {
                    ISection fmSection;
                    if (_sectionMap.TryGetValue(section, out fmSection))
                    {
                        if (!channelUse.Sections.Contains(fmSection))
                            channelUse.Sections.Add(fmSection);
                    }
                }

                if (channelUse.Sections.Any())
                {
                    sensorUse.ChannelUses.Add(channelUse);
                }
            }

            return sensorUse;
        }

        /// <summary>
        /// value must have a value; every caller checks HasValue or passes a plain number.
        /// </summary>
        private void AddSampleValue(SampleBuilder sample, SensorUse sensorUse, double? value, Product product = null, ISection section = null)
        {
            sample.SampleValues.Add(new SampleValueBuilder
            {
                Product = product,
                Section = section,
                SensorUseValue = new SensorUseValueBuilder { SensorUse = sensorUse, Value = value.Value }
            });
        }
        
        private static void UpdateSensorAndSensorUseLookups(string key, SensorType type, Dictionary<string, Sensor> taskSensorLookup, Dictionary<string, SensorUse> dataSetSensorUses, Units? units = null, string name = null)
        {
            if (!taskSensorLookup.ContainsKey(key))
            {
                var sensor = Sensor.CreateSensor(key, type, units, name);
                taskSensorLookup.Add(key, sensor);
            }

            if (!dataSetSensorUses.ContainsKey(key))
            {
                dataSetSensorUses.Add(key, new SensorUse { Sensor = taskSensorLookup[key] });
            }
        }

        // A meter will have only one valid value, DefinedTypeValue or VariableNumber.
        private static ISpatialValue FetchMeterValues(IEquipmentElement elem, ref DefinedTypeValue val, ref VariableNumber num)
        {
            // A value-representation column fills num and a defined-type column fills val; the
            // other reference keeps its earlier content.
            ISpatialValue spatialValue = null;
            if (elem != null)
            {
                if (elem.IsVRColumn)
                {
                    spatialValue = elem.VRSpatialColumn.Value;
                    num = ((ISpatialValueRepresentationNumber)spatialValue).Value;
                }
                else
                {
                    spatialValue = elem.DTSpatialColumn.Value;
                    val = ((ISpatialValueDefinedType)spatialValue).Value;
                }
            }
            return spatialValue;
        }

        /// <summary>
        /// Eight enumeration tags map to compass degrees in 45-degree steps from 0 to 315; any
        /// other tag gives -1.
        /// </summary>
        private double GetWindDirection(DefinedTypeValue val)
        {
            switch (val.EnumerationMember.DomainTag)
            {
                case 5005: return 0d;
                case 5009: return 45d;
                case 5007: return 90d;
                case 5010: return 135d;
                case 5006: return 180d;
                case 5011: return 225d;
                case 5008: return 270d;
                case 5012: return 315d;
                default: return -1d;
            }
        }

        /// <summary>
        /// Unlisted tags give UNKNOWN.
        /// </summary>
        private SkyCondition GetSkyCondition(DefinedTypeValue val)
        {
            switch (val.EnumerationMember.DomainTag)
            {
                case 5020: return SkyCondition.SUNNY;
                case 5019: return SkyCondition.MOSTLY_CLOUDY;
                case 5023: return SkyCondition.Drizzle;
                case 5021: return SkyCondition.RAINY;
                case 5022: return SkyCondition.SNOWY;
                default: return SkyCondition.UNKNOWN;
            }
        }

        /// <summary>
        /// Unlisted tags give UNKNOWN.
        /// </summary>
        private SoilCondition GetSoilCondition(DefinedTypeValue val)
        {
            switch (val.EnumerationMember.DomainTag)
            {
                case 5037: return SoilCondition.DRY;
                case 5036: return SoilCondition.Damp;
                case 5038: return SoilCondition.WET;
                case 5034: return SoilCondition.Stubble;
                default: return SoilCondition.UNKNOWN;
            }
        }

        #region GetOrCreateSummaryObjects

        /// <summary>
        /// Each setup collection goes through the summary's GetOrCreate methods only for the
        /// registration; the returned objects are not kept here.
        /// </summary>
        private void ReadCrops(ISetup setup)
        {
            foreach (var crop in setup.Crops)
            {
                _summary.GetOrCreateCrop(crop);
            }
        }

        /// <summary>
        /// Chemicals, fertilizers and product mixes are registered in that order.
        /// </summary>
        private void ReadProducts(ISetup setup)
        {
            foreach (var chem in setup.Chemicals)
            {
                _summary.GetOrCreateChemicalAsProduct(chem);
            }

            foreach (var fert in setup.Fertilizers)
            {
                _summary.GetOrCreateFertilizer(fert);
            }

            foreach (var mix in setup.ProductMixes)
            {
                _summary.GetOrCreateTankMix(mix);
            }
        }

        private void ReadOperators(ISetup setup)
        {
            foreach (var op in setup.Operators)
            {
                _summary.GetOrCreateOperator(op);
            }
        }

        private void ReadVehicles(ISetup setup)
        {
            foreach (var machine in setup.Machines)
            {
                _summary.GetOrCreateVehicle(machine);
            }
        }

        private void ReadImplements(ISetup setup)
        {
            foreach (var equipment in setup.Implements)
            {
                _summary.GetOrCreateImplement(equipment);
            }
        }

        /// <summary>
        /// Falls back to a seed product from crop and variety, with a form taken from the operation
        /// type, when the operation has no product.
        /// </summary>
        private Product GetOrCreateProduct(ILogOperation logOperation)
        {
            var prod = GetOrCreateProduct(logOperation.Product, logOperation.Meters);
            if (prod == null)
            {
                prod = _summary.GetOrCreateSeed(logOperation.Crop, logOperation.CropVariety, GetSeedProductForm(logOperation.Type));
            }
            return prod;
        }

        /// <summary>
        /// Derives form and units from the solution-rate tag: tag 31 sets Liquid in mL, and tag 32
        /// sets Solid in Kg. The second check also overrides a product whose known units disagree,
        /// e.g. a Kg product used with tag 31 becomes Liquid in mL.
        /// </summary>
        private Product GetOrCreateProduct(IProductMixComponent mixComponent)
        {
            if (mixComponent == null)
            {
                return null;
            }
            var product = _summary.GetOrCreateProduct(mixComponent.Product);
            if (product != null)
            {
                if (product.Form == ProductForm.Unknown || product.Units == Units.UNKNOWN)
                {
                    if (mixComponent.SolutionRate.Representation.DomainTag == 31)
                    {
                        //mL/kg
                        product.Form = ProductForm.Liquid;
                        product.Units = Units.mL;
                    }
                    else if (mixComponent.SolutionRate.Representation.DomainTag == 32)
                    {
                        //kg/L
                        product.Form = ProductForm.Solid;
                        product.Units = Units.Kg;
                    }
                }
                if (mixComponent.SolutionRate.Representation.DomainTag == 31 && product.Units != Units.mL)
                {
                    product.Form = ProductForm.Liquid;
                    product.Units = Units.mL;
                }
                else if (mixComponent.SolutionRate.Representation.DomainTag == 32 && product.Units != Units.Kg)
                {
                    product.Form = ProductForm.Solid;
                    product.Units = Units.Kg;
                }
            }
            return product;
        }

        /// <summary>
        /// Drill is checked first, so a type with both Drill and Plant flags gives Seed; a type
        /// with neither gives Unknown.
        /// </summary>
        private ProductForm GetSeedProductForm(OperationType operationType)
        {
            if (operationType.HasFlag(OperationType.Drill))
            {
                return ProductForm.Seed;
            }

            return operationType.HasFlag(OperationType.Plant) ? ProductForm.Plants : ProductForm.Unknown;
        }

        /// <summary>
        /// Form and units are inferred from the meters only when either is still unknown.
        /// </summary>
        private Product GetOrCreateProduct(IProduct jdProduct, IList<IMeter> jdMeters)
        {
            if (jdProduct == null)
            {
                return null;
            }
            var product = _summary.GetOrCreateProduct(jdProduct);
            if (product != null && jdMeters != null)
            {
                if (product.Form == ProductForm.Unknown || product.Units == Units.UNKNOWN)
                {
                    SetProductFormAndUnits(product, jdMeters);
                }
            }
            return product;
        }

        /// <summary>
        /// This function doesn't guarantee a valid result.
        /// </summary>
        private void SetProductFormAndUnits(Product prod, IList<IMeter> meters)
        {
            // Tries meters in order. Each takes the measured element's tag if it is a value
            // column, else the metered element's, else -1. The first meter whose tag yields both a
            // known form and known units decides, and later meters are not read.
            if (meters != null)
            {
                foreach (var meter in meters)
                {
                    int rep = -1;
                    if (meter.MeasuredElement != null && meter.MeasuredElement.IsVRColumn)
                    {
                        rep = meter.MeasuredElement.Representation.DomainTag;
                    }
                    else if (meter.MeteredElement != null && meter.MeteredElement.IsVRColumn)
                    {
                        rep = meter.MeteredElement.Representation.DomainTag;
                    }

                    var form = SummaryExtensions.GetProductForm(rep);
                    var unit = SummaryExtensions.GetProductUnits(rep);
                    if (form != ProductForm.Unknown && unit != Units.UNKNOWN)
                    {
                        prod.Form = form;
                        prod.Units = unit;
                        break;
                    }
                }
            }

        }

        /// <summary>
        /// Uses the first setup task and, when present, the first crop. A setup without tasks makes
        /// the index throw, which Read logs as critical.
        /// </summary>
        private Task GetOrCreateTask(ISetup setup, Field currentField)
        {
            var firstTask = setup.Tasks[0];
            var firstCrop = setup.Crops.Count != 0 ? setup.Crops[0] : null;

            return _summary.GetOrCreateTask(firstTask, firstCrop, currentField);
        }

        /// <summary>
        /// Prefers the stream's own field, otherwise the first setup field; the summary matches or
        /// creates it with the boundaries.
        /// </summary>
        private Field GetOrCreateField(ILogStream stream, Summary summary, Dictionary<Guid, MultiPolygon> boundaries)
        {
            var jdField = stream.Field;
            if (jdField == null)
            {
                jdField = stream.Setup.Fields[0];
            }
            return _summary.GetOrCreateField(jdField, boundaries);
        }
        #endregion
    }
    #endregion
}
