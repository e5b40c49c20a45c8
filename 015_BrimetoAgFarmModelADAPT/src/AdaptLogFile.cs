/*
 * Converts ADAPT logged data into farm-model tasks, sessions, data sets and samples held in a
 * Summary. The constructor picks the logged data with the earliest start time to name the file and
 * fill its display properties. Read then builds one task for the whole list, one session per
 * logged data and one data set per operation data, while MapTasksFromWorkRecords groups the same
 * way by work record. Both paths flatten each operation's device element uses into section working
 * data, create sensor uses from the depth-zero entries, and turn each spatial record into a sample
 * while adding up the product use's quantity and area totals. Widths come from section
 * configurations converted to metres, and weather and soil conditions come from the first value of
 * matching depth-zero working data.
 */
using AgGateway.ADAPT.ApplicationDataModel.Common;
using AgGateway.ADAPT.ApplicationDataModel.Documents;
using AgGateway.ADAPT.ApplicationDataModel.Equipment;
using AgGateway.ADAPT.ApplicationDataModel.LoggedData;
using AgGateway.ADAPT.ApplicationDataModel.Logistics;
using AgGateway.ADAPT.ApplicationDataModel.Representations;
using AgGateway.ADAPT.Representation.RepresentationSystem;
using AgGateway.ADAPT.Representation.RepresentationSystem.ExtensionMethods;
using AgGateway.ADAPT.Representation.UnitSystem;
using AgGateway.ADAPT.Representation.UnitSystem.ExtensionMethods;
using RallaRia.CommonDataFramework.AdaptMapper.Export.Mappers;
using System;
using System.Collections.Generic;
using System.Linq;
using SensorType = Brimeto.Ag.FarmModel.SensorType;

namespace Brimeto.Ag.FarmModel.ADAPT
{
    /// <summary>
    /// Wraps a list of logged data from one ADAPT model as a selectable file entry. Construction
    /// fills its name and properties, and Read or MapTasksFromWorkRecords writes the converted data
    /// into a Summary.
    /// </summary>
    public class AdaptLogFile : AdaptFile
    {
        /// <summary>
        /// Source model whose catalog resolves the field, farm, grower, product and device element
        /// configuration ids for every catalog lookup in this class.
        /// </summary>
        private AgGateway.ADAPT.ApplicationDataModel.MITEVEX.ApplicationDataModel _model;
        /// <summary>
        /// Logged data grouped into this file; Read turns each entry into one session of a single
        /// task.
        /// </summary>
        private IEnumerable<LoggedData> _logDataList;
        /// <summary>
        /// Earliest start time across the logged data, set by AddFileProperties. It is null when no
        /// entry has an ActualStart, Modification or ActualEnd scope with a stamp. Read uses it as
        /// the initial start of every session.
        /// </summary>
        private DateTime? _startDateTime;
		/// <summary>
		/// Crop table shared by all instances. Read uses it to look up crops by id, and
		/// SetSampleValues uses it to get a commodity's reference moisture.
		/// </summary>
		private static Brimeto.Ag.FarmModel.Shared.RallaRia.GreenStarCrops _gsCrops = new Brimeto.Ag.FarmModel.Shared.RallaRia.GreenStarCrops();

        /// <summary>
        /// Fills the name and properties right away, so the model catalog and the logged data must
        /// already be populated when this runs.
        /// </summary>
        public AdaptLogFile(AgGateway.ADAPT.ApplicationDataModel.MITEVEX.ApplicationDataModel model, IEnumerable<LoggedData> loggedData)
        {
            this._model = model;
            _logDataList = loggedData;
            AddFileProperties();
        }

        /// <summary>
        /// Builds a slash-separated key from grower, farm, field, crop zone, crop season year and
        /// the first operation's type. For example, ids 1, 2, 3 and 4 with a season stamped in 2021
        /// and a harvest operation give "1/2/3/4/2021/Harvesting". A null id or a missing season
        /// leaves that segment empty, and no operation data gives Unknown.
        /// </summary>
        public static string GetLogFileKey(LoggedData data)
        {
            // Takes the year of the first CropSeason scope, from TimeStamp1 when present and
            // otherwise from TimeStamp2.
            var year = data.TimeScopes.Where(ts => ts.DateContext == DateContextEnum.CropSeason)
                .Select(ts => (int?)ts.TimeStamp1?.Year ?? ts.TimeStamp2?.Year).FirstOrDefault();
	        var opType = data.OperationData.FirstOrDefault()?.OperationType ?? OperationTypeEnum.Unknown;
            return string.Format("{0}/{1}/{2}/{3}/{4}/{5}", data.GrowerId, data.FarmId, data.FieldId, data.CropZoneId,
                year, opType);
        }

        /// <summary>
        /// Chooses the logged data with the earliest start time and derives the display name and
        /// the Field, Farm, Client, Task and Date properties from it; an empty list leaves
        /// everything unset. Nullable DateTime ordering puts null first, so an entry with no usable
        /// time scope wins over dated ones.
        /// </summary>
        private void AddFileProperties()
        {
            var earliest = _logDataList.Select(ld => new {timestamp = GetStartDateTime(ld.TimeScopes), logData = ld})
                .OrderBy(y => y.timestamp).FirstOrDefault();
            _startDateTime = earliest?.timestamp;
            var firstLogData = earliest?.logData;
            if (firstLogData == null) return; 
            var fieldName = _model.Catalog.Fields.FirstOrDefault(f => f.Id.ReferenceId == firstLogData.FieldId)
                ?.Description ?? "";
            var farmName = _model.Catalog.Farms.FirstOrDefault(f => f.Id.ReferenceId == firstLogData.FarmId)
                ?.Description ?? "";
            var growerName = _model.Catalog.Growers.FirstOrDefault(g => g.Id.ReferenceId == firstLogData.GrowerId)
                ?.Name ?? "";
            // Short date in the current culture, prefixed with a separator, for example " -
            // 5/1/2021"; it is empty when no start time is known.
            string dateString = _startDateTime.HasValue ? " - " + _startDateTime.Value.ToString("d") : "";
            this.IsSelected = true;
            // The name falls back from the logged data description, to the field name plus date,
            // and then to a fixed label.
            this.Name = firstLogData.Description;

            if (string.IsNullOrWhiteSpace(Name))
            {
                Name = fieldName + dateString;
            }

            if (string.IsNullOrWhiteSpace(Name))
            {
                Name = "Log File";
            }

            this.Properties.Add("Field", fieldName);
            this.Properties.Add("Farm", farmName);
            this.Properties.Add("Client", growerName);
            this.Properties.Add("Task", firstLogData.Description ?? "");
	        this.Properties.Add("Date", _startDateTime.ToString() ?? "");
        }

        /// <summary>
        /// Start time of one logged data: the first stamp of the chosen scope, or its second stamp
        /// when the first is null.
        /// </summary>
        private DateTime? GetStartDateTime(IEnumerable<TimeScope> timeScopes)
        {
            var sts = GetStartTimeScope(timeScopes);
            return sts?.TimeStamp1 ?? sts?.TimeStamp2;
        }

        /// <summary>
        /// Prefers ActualStart, then Modification, then ActualEnd, and returns null when none is
        /// present.
        /// </summary>
        private TimeScope GetStartTimeScope(IEnumerable<TimeScope> timeScopes)
        {
            return timeScopes.FirstOrDefault(xts => xts.DateContext == DateContextEnum.ActualStart)
                ?? timeScopes.FirstOrDefault(xts => xts.DateContext == DateContextEnum.Modification)
                ?? timeScopes.FirstOrDefault(xts => xts.DateContext == DateContextEnum.ActualEnd);
        }

        /// <summary>
        /// Converts the whole list into one task on the first entry's field. The first entry must
        /// have a field id that resolves in the summary; otherwise a log message is added and
        /// nothing is created. Crop, task key, name and equipment come from the first seed product
        /// and, for DisposableLoggedData, from its documentation.
        /// </summary>
        public override void Read(Summary summary)
        {
            LoggedData logData = _logDataList.FirstOrDefault();

            if (logData == null)
            {
                summary.LogMessages.Add(new LogMessage()
                {
                    FileName = _logDataList.FirstOrDefault()?.Description,
                    Message = "Empty logged data list"
                });

                return;
            }

            if (!logData.FieldId.HasValue)
            {
                summary.LogMessages.Add(new LogMessage()
                {
                    FileName = _logDataList.FirstOrDefault()?.Description,
                    Message = string.Format("Null field ID on logged data with ID = {0}", logData.Id.ReferenceId)
                });

                return;
            }

            // The field is resolved through the summary with the model catalog. Only the first
            // entry's field is checked, and every later entry's session lands on this same field's
            // task.
            Field field = summary.GetField(logData.FieldId, _model.Catalog);

            if (field == null)
            {
                summary.LogMessages.Add(new LogMessage()
                {
                    FileName = logData.Description,
                    Message = string.Format("Field not found for logged data with ID = {0}", logData.Id.ReferenceId)
                });

                return;
            }

            // The crop comes from the first operation data, across all entries, that has a product
            // id. It is used only when that product resolves to a Seed.
            var productId = _logDataList.SelectMany(ld => ld.OperationData.Select(od => od.ProductId)).FirstOrDefault(id => id.HasValue);
            var cropProduct = summary.GetProduct(productId, _model.Catalog) as Seed;
            var fmCrop = cropProduct?.Crop;

            string name = "";
            // The default key is the client, farm and field names, for example "Acme/North/Field
            // 7". The documented branch replaces it with the task guid plus the field key.
            string taskIdKey = field.Farm.Client.Name + "/" + field.Farm.Name + "/" + field.Name;
            string machineGuid = null;
            string operatorGuid = null;
            List<string> implementGuids = new List<string>();

            // Only the first DisposableLoggedData supplies documentation. Its task's machine,
            // operator and implements are attached to every session below.
            var cdfLogData = _logDataList.FirstOrDefault(ld => ld is DisposableLoggedData) as DisposableLoggedData;

            if (cdfLogData != null)
            {
                var documentation = cdfLogData.Documentation;
                var sessionContexts = documentation.GetSessions();
                taskIdKey = $"{documentation.Task.StringGuid}/{field.Key}";
                name = $"{documentation.Task.Name}";
                machineGuid = documentation.Task.Machine?.StringGuid;
                operatorGuid = documentation.Task.Operator?.StringGuid;

                if (documentation.Task.Implements != null)
                {
                    foreach (var implement in documentation.Task.Implements)
                    {
                        implementGuids.Add(implement.StringGuid);
                    }
                }

				// Without a seed crop, the first crop named in a session's crop season is used,
				// and then the first crop of any product allocation.
				if(fmCrop == null)
				{
		            var cdfCrop = sessionContexts.Select(s => s?.OperationsContext?.CropSeason?.Crop).FirstOrDefault(c => c != null);
		            var cdfPACrop = sessionContexts.Where(s => s?.OperationsContext?.ProductAllocations != null).SelectMany(s => s.OperationsContext.ProductAllocations).FirstOrDefault(pa => pa?.Crop != null)?.Crop;
		            var cdfAllocCrop = cdfCrop ?? cdfPACrop;

		            if(cdfAllocCrop != null)
		            {
		                // When the crop table has no entry for the id, the key becomes an
		                // underscore plus the id, for example "_42", and the name comes from the
		                // allocation alone.
		                var gsCrop = _gsCrops.GetByGs2Id((int)cdfAllocCrop?.Id);
		                fmCrop = AdaptResources.GetOrCreateCrop(summary, $"{gsCrop?.Key}_{cdfAllocCrop?.Id}", cdfAllocCrop?.Name ?? gsCrop?.Name, gsCrop?.BrimetoCrop);
		            }
				}
            }
            else
            {
                taskIdKey = field.Farm.Client.Name + "/" + field.Farm.Name + "/" + field.Name;
            }

            // Appending the crop name gives the same field different task keys for different
            // crops, for example "Acme/North/Field 7/Corn".
            if (fmCrop != null)
            {
                taskIdKey += "/" + fmCrop.Name;
            }

            // The task type comes from the first operation data anywhere in the list whose type is
            // not Unknown.
            var opType = _logDataList.SelectMany(ld => ld.OperationData)
                .FirstOrDefault(op => op != null && op.OperationType != OperationTypeEnum.Unknown)?.OperationType ?? OperationTypeEnum.Unknown;

            // Every session built in the loop below is added to this one task.
            var fmTask = summary.GetOrCreateTask(taskIdKey, name, GetTaskType(opType), field, fmCrop);

            foreach (var ld in _logDataList)
            {
                // The session key joins the logged data reference id with its first unique id, for
                // example "12_abc"; with no unique ids it ends in an underscore.
                var fmSession = new Session($"{ld.Id.ReferenceId}_{ld.Id.UniqueIds?.FirstOrDefault()?.Id}")
                {
                    StartUTC = _startDateTime ?? DateTime.MinValue, Name = ld.Description
                };

                // The session name gets the start and end times appended, for example "Pass 1
                // 2021-05-01 08:00 -- 2021-05-01 09:30". The dashes join them only when both
                // scopes exist.
                var sts = ld.TimeScopes.FirstOrDefault(xts => xts.DateContext == DateContextEnum.ActualStart);
                var ets = ld.TimeScopes.FirstOrDefault(xts => xts.DateContext == DateContextEnum.ActualEnd);

                if (sts != null)
                {
                    fmSession.Name += " " + $"{sts.TimeStamp1 ?? sts.TimeStamp2:yyyy-MM-dd HH:mm}";
                }

                if (sts != null && ets != null)
                {
                    fmSession.Name += " --";
                }

                if (ets != null)
                {
                    fmSession.Name += " " + $"{ets.TimeStamp1 ?? ets.TimeStamp2:yyyy-MM-dd HH:mm}";
                }

                // Adds the data sets and product uses for this entry. It must run before the date
                // range below, which reads their samples.
                MapOperationData(ld, summary, fmSession, fmCrop);

                // Equipment is matched by key against what the summary already holds. A guid with
                // no match still adds a use, whose entity is null.
                if (machineGuid != null)
                {
                    fmSession.Vehicles.Add(new VehicleUse() { Vehicle = summary.Vehicles.FirstOrDefault(v => v.Key == machineGuid) });
                }

                if (operatorGuid != null)
                {
                    fmSession.Operators.Add(new OperatorUse() { Operator = summary.Operators.FirstOrDefault(o => o.Key == operatorGuid) });
                }

                foreach (var implement in implementGuids)
                {
                    fmSession.Implements.Add(new ImplementUse() { Implement = summary.Implements.FirstOrDefault(i => i.Key == implement) });
                }

                // Sorting newest first makes First the latest and Last the earliest sample time;
                // for example, samples at 08:00, 08:05 and 08:02 give a start of 08:00 and an end
                // of 08:05. Without samples, the start stays at the file's earliest start or at
                // MinValue.
                var dates = fmSession.DataSets
                    .SelectMany(d => d.Samples)
                    .Select(s => s.CreatedUTC).ToList();

                if (dates.Count > 0)
                {
                    dates.Sort((a, b) => b.CompareTo(a));
                    fmSession.StartUTC = dates.Last();
                    fmSession.EndUTC = dates.First();
                }

                fmTask.Sessions.Add(fmSession);
            }

            summary.Tasks.Add(fmTask);
        }
		
        /// <summary>
        /// Flattens the operation's device element uses at every depth from 0 to MaxDepth into one
        /// entry per working data. Each entry is tagged with depth, order and the element's
        /// configuration when that is a SectionConfiguration, and null otherwise.
        /// </summary>
        private IEnumerable<AdaptSectionWorkingData> GetSectionWorkingData(OperationData opData)
        {
            var ret = new List<AdaptSectionWorkingData>();

            for (var depth = (uint)0; depth <= opData.MaxDepth; depth++)
            {
                var uses = opData.GetDeviceElementUses((int)depth);

                foreach (var deviceElementUse in uses)
                {
                    var sectionConfig = _model.Catalog.DeviceElementConfigurations.FirstOrDefault(c => c.Id.ReferenceId == deviceElementUse.DeviceConfigurationId) as SectionConfiguration;

                    foreach (var workingData in deviceElementUse.GetWorkingDatas())
                    {
                        ret.Add(new AdaptSectionWorkingData() { Depth = depth, Order = deviceElementUse.Order, SectionConfig = sectionConfig, WorkingData = workingData });
                    }
                }
            }

            return ret;
        }

        /// <summary>
        /// Creates one data set per operation data, named under the session key, for example
        /// "12_abc/DataSet_5". The product comes from the catalog or, failing that, from a
        /// commodity built from the crop. Its product use starts with zero area and quantity totals
        /// that SetSampleValues then adds to. A data set is kept only when it has sensor uses, and
        /// conditions are read from the same working data.
        /// </summary>
        private void MapOperationData(AgGateway.ADAPT.ApplicationDataModel.LoggedData.LoggedData loggedData, Summary fmSummary, Session fmSession, Crop fmCrop)
        {
            foreach (var opData in loggedData.OperationData)
            {
                var fmDataSet = new DataSet($"{fmSession.Key}/DataSet_{opData.Id.ReferenceId}")
                {
                    UpdatedUTC = GetStartDateTime(loggedData.TimeScopes)
                };

                var prod = fmSummary.GetProduct(opData.ProductId, _model.Catalog);

                if (prod == null)
                {
                    // With no crop, the key, name and crop are all passed as null.
                    prod = AdaptResources.GetOrCreateCommodity(fmSummary, fmCrop?.Key, fmCrop?.Name, fmCrop);
                }

                ProductUse fmProductUse = null;

                if (prod != null)
                {
                    fmProductUse = new ProductUse()
                    {
                        Product = prod,
                        AreaTotals = { Reported = 0 },
                        QuantityTotals = { Reported = 0 }
                    };

                    fmSession.Products.Add(fmProductUse);
                }

                var adaptData = GetSectionWorkingData(opData);
                CreateSensorUses(adaptData, fmDataSet);

                if (fmDataSet.SensorUses.Count > 0)
                {
                    // Samples are added through the builder while it is open, and the using block
                    // disposes it before the data set is added to the session.
                    using (var builder = fmDataSet.Samples.Open())
                    {
                        SetSampleValues(loggedData, opData.GetSpatialRecords(), adaptData, fmSession, builder, fmProductUse,
                            fmDataSet);
                    }

                    SetConditions(adaptData, fmSession);
                    fmSession.DataSets.Add(fmDataSet);
                }
            }
        }

        /// <summary>
        /// Builds one task per work record on the field of its first field id, skipping records
        /// whose field does not resolve. Each listed logged data becomes a session and each
        /// operation data a data set, as in Read, but with no crop, equipment or conditions, and
        /// the product use starts with no totals set.
        /// </summary>
        public void MapTasksFromWorkRecords(AgGateway.ADAPT.ApplicationDataModel.MITEVEX.ApplicationDataModel model, Summary summary)
        {
            AgGateway.ADAPT.ApplicationDataModel.MITEVEX.Documents document = model.Documents;

            foreach (var record in document.WorkRecords)
            {
                var fmField = summary.GetField(record.FieldIds[0], model.Catalog);

                if (fmField == null)
                {
                    continue;
                }

                // The task key is the client, farm and field names plus the record description,
                // for example "Acme/North/Field 7/Spring spray".
                var fmTask = new Task(fmField.Farm.Client.Name + "/" + fmField.Farm.Name + "/" + fmField.Name + "/" + record.Description)
                {
                    Name = record.Description
                };

                foreach (var logData in document.LoggedData.Where(l => record.LoggedDataIds.Contains(l.Id.ReferenceId)).Select(l => l))
                {
                    var fmSession = new Session(logData.Id.ReferenceId.ToString())
                    {
                        Name = logData.Description
                    };

                    // The counter suffixes data set names, for example "Pass0" and "Pass1". It
                    // advances only for data sets that are kept.
                    var set = 0;
                    foreach (var opData in logData.OperationData)
                    {
                        var fmDataSet = new DataSet(opData.Id.ReferenceId.ToString())
                        {
                            Name = fmSession.Name + set
                        };

                        // The product is matched through the catalog, or by the string form of its
                        // id. No match means no product use and no quantity totals.
                        var fmProduct = summary.GetProduct(opData.ProductId, model.Catalog) ?? summary.Products.FirstOrDefault(p => p.Key == opData.ProductId?.ToString());
                        ProductUse fmProductUse = null;

                        if (fmProduct != null)
                        {
                            fmProductUse = new ProductUse()
                            {
                                Product = fmProduct
                            };

                            fmSession.Products.Add(fmProductUse);
                        }

                        var adaptData = GetSectionWorkingData(opData);
                        CreateSensorUses(adaptData, fmDataSet);

                        if (fmDataSet.SensorUses.Count > 0)
                        {
                            using (var builder = fmDataSet.Samples.Open())
                            {
                                SetSampleValues(logData,
                                    opData.GetSpatialRecords(), adaptData, fmSession, builder, fmProductUse, fmDataSet);
                            }

                            fmSession.DataSets.Add(fmDataSet);
                            set = set + 1;
                        }
                    }

                    // Same newest-first sort as in Read: Last is the earliest sample time and
                    // First the latest.
                    var dates = fmSession.DataSets
                        .SelectMany(d => d.Samples)
                        .Select(s => s.CreatedUTC).ToList();

                    if (dates.Count > 0)
                    {
                        dates.Sort((a, b) => b.CompareTo(a));
                        fmSession.StartUTC = dates.Last();
                        fmSession.EndUTC = dates.First();
                    }

                    fmTask.Sessions.Add(fmSession);
                }

                summary.Tasks.Add(fmTask);
            }
        }

        /// <summary>
        /// Reads weather and soil conditions from depth-zero working data, taking only the first
        /// value of each. When several entries share a code, the later one overwrites the earlier.
        /// </summary>
        private void SetConditions(IEnumerable<AdaptSectionWorkingData> sectionWorkingDatas, Session session)
        {
            foreach (var sectionData in sectionWorkingDatas.Where(swd => swd.Depth == 0))
            {
                var wdRep = sectionData.WorkingData?.Representation?.Code;

                switch (wdRep)
                {
                    case "vrAirTemperature": //Temperature
                        var temperatureData = sectionData.WorkingData as NumericWorkingData;

                        if (temperatureData?.Values != null && temperatureData.Values.Count > 0)
                        {
                            // Converted to degrees Celsius from whatever unit the working data
                            // carries.
                            var val = new NumericValue(temperatureData.UnitOfMeasure, temperatureData.Values[0]);
                            var celsius = InternalUnitSystemManager.Instance.UnitOfMeasures["C"];
                            session.Conditions.Temperature = val.ConvertToUnit(celsius);
                        }
                        break;
                    case "vrRelativeHumidity":
                        NumericWorkingData humidityData = sectionData.WorkingData as NumericWorkingData;

                        if (humidityData?.Values != null && humidityData.Values.Count > 0)
                        {
                            // Stored as given, without unit conversion.
                            session.Conditions.Humidity = humidityData.Values[0];
                        }
                        break;
                    case "vrWindSpeed":
                        NumericWorkingData windSpeedData = sectionData.WorkingData as NumericWorkingData;

                        if (windSpeedData?.Values != null && windSpeedData.Values.Count > 0)
                        {
                            var windVal = new NumericValue(windSpeedData.UnitOfMeasure, windSpeedData.Values[0]);
                            // Converted to kilometres per hour.
                            var kph = InternalUnitSystemManager.Instance.UnitOfMeasures["km1hr-1"];
                            session.Conditions.WindSpeedKPH = windVal.ConvertToUnit(kph);
                      }
                        break;
                    case "dtSoilMoisture":
                        EnumeratedWorkingData soilMoistureData = sectionData.WorkingData as EnumeratedWorkingData;

                        if (soilMoistureData?.ValueCodes != null && soilMoistureData.ValueCodes.Count > 0)
                        {
                            // Enumerated codes go through the lookup helpers below. A code not in
                            // their tables gives UNKNOWN or, for wind direction, -1.
                            session.Conditions.SoilCondition = GetSoilCondition(soilMoistureData?.ValueCodes?[0] ?? 0);
                        }
                        break;
                    case "dtSkyCondition":
                        EnumeratedWorkingData skyConditionData = sectionData.WorkingData as EnumeratedWorkingData;

                        if (skyConditionData?.ValueCodes != null && skyConditionData.ValueCodes.Count > 0)
                        {
                            session.Conditions.SkyCondition = GetSkyCondition(skyConditionData?.ValueCodes?[0] ?? 0);
                        }
                        break;
                    case "dtWindDirection":
                        EnumeratedWorkingData windDirectionData = sectionData.WorkingData as EnumeratedWorkingData;

                        if (windDirectionData?.ValueCodes != null && windDirectionData.ValueCodes.Count > 0)
                        {
                            session.Conditions.WindDirectionDEG = GetWindDirection(windDirectionData?.ValueCodes?[0] ?? 0);
                        }
                        break;
                }
            }
        }

        /// <summary>
        /// Makes one sensor use per depth-zero working data, found from its representation code,
        /// plus Duration and Width uses that SetSampleValues fills itself.
        /// </summary>
        private void CreateSensorUses(IEnumerable<AdaptSectionWorkingData> sectionWorkingData, DataSet dataSet)
        {
            foreach (var sectionData in sectionWorkingData.Where(swd => swd.Depth == 0))
            {
                var sensor = Extensions.GetSensorByRepresentation(sectionData.WorkingData?.Representation?.Code);
                dataSet.GetOrCreateSensorUse(sensor);
            }
            dataSet.GetOrCreateSensorUse("Duration", SensorType.Duration);
            dataSet.GetOrCreateSensorUse("Width", SensorType.Width);
        }

        /// <summary>
        /// Writes one sample per spatial record, with values for each matched sensor use, an
        /// engaged flag, width and duration. Along the way it adds up the product use's quantity
        /// and area totals.
        /// </summary>
        private void SetSampleValues(AgGateway.ADAPT.ApplicationDataModel.LoggedData.LoggedData loggedData, IEnumerable<SpatialRecord> spatialRecords, IEnumerable<AdaptSectionWorkingData> sectionWorkingDatas, Session fmSession,
            SampleListBuilder fmBuilder, ProductUse fmProductUse, DataSet fmDataSet)
        {
            try
            {
                // The maximum width is the first positive per-depth total of section widths, in
                // metres.
                fmDataSet.MaximumWidth = GetEquipmentWidth(sectionWorkingDatas.Where(o => o.SectionConfig != null));

                var workingDatas = sectionWorkingDatas.Where(swd => swd.Depth == 0).Select(swd => swd.WorkingData);
                // Recording status entries at any depth count toward the engaged flag, not just
                // those at depth zero.
                var onOffSectionData = sectionWorkingDatas.Where(swd => swd.WorkingData.Representation.Code == RepresentationInstanceList.dtRecordingStatus.DomainId);
                // Code of the ADAPT recording-on enumeration value, compared against each record's
                // recording status.
                var onStatusCode = DefinedTypeEnumerationInstanceList.dtiRecordingStatusOn.ToModelEnumMember()?.Code;

                // Sum of wet mass in kilograms over all records, stored on the session as
                // YIELD_TOTAL_WET_MASS at the end.
                double totalMass = 0;

                foreach (var rec in spatialRecords)
                {
                    var fmSample = new SampleBuilder()
                    {
                        CreatedUTC = rec.Timestamp
                    };

                    SetGeometry(fmSample, rec.Geometry);

                    foreach (var wd in workingDatas)
                    {
                        if (wd.Representation != null) {
                            // Only working data whose code matches a sensor key get a value. The
                            // value is converted to the sensor's own units, else to the
                            // representation's metric default unit, else kept as recorded.
                            var fmSensorUse =
                                fmDataSet.SensorUses.FirstOrDefault(s => s.Sensor.Key == wd.Representation.Code);
                            if (fmSensorUse != null) {
                              double? numericValue = null;
                              if (wd is NumericWorkingData) {
                                var val = rec.GetMeterValue(wd) as NumericRepresentationValue;
                                if (val != null) {
                                  var targetUom = fmSensorUse.Sensor.Units.ToAdapt()?.ToInternalUom() ??
                                    val?.Representation?.ToInternalRepresentation()?.GetDefaultUnitOfMeasure(
                                        UnitSystem.Metric);
                                  numericValue = (targetUom != null) ? val.Value.ConvertToUnit(targetUom) : val.Value.Value;
                                }
                              }

                              if (numericValue.HasValue) {
                                // The product is attached only for the applied-product sensor
                                // types listed in IsApplied.
                                fmSample.SampleValues.Add(new SampleValueBuilder()
                                {
                                    Product = IsApplied(fmSensorUse.Sensor) ? fmProductUse?.Product : null,
                                    SensorUseValue = new SensorUseValueBuilder()
                                    {
                                        SensorUse = fmSensorUse,
                                        Value = numericValue.Value
                                    }
                                  });
                                }
                            }
                        }
                    }

                    bool onStatus = false;
                    // When any recording status data exist, an engaged value of 1 is written if
                    // any of them is on for this record, and 0 otherwise.
                    if (onOffSectionData.Any()) {
                        onStatus = onOffSectionData.Any(swd => (rec.GetMeterValue(swd.WorkingData) as EnumeratedValue)?.Value?.Code == onStatusCode);
                        fmSample.SampleValues.Add(new SampleValueBuilder()
                        {
                          Product = null,
                          SensorUseValue = new SensorUseValueBuilder()
                          {
                            SensorUse = fmDataSet.SensorUses.FirstOrDefault(s => s.Sensor.SensorType == SensorType.Engaged),
                            Value = onStatus ? 1 : 0
                          }
                        });
                    }

                    // Commodities accumulate dry yield; other products accumulate their actual
                    // application rate.
                    var prod = (fmProductUse?.Product as Commodity);
                    if (prod != null)
                    {
                        // Dry yield needs both a wet mass and a grain moisture working data;
                        // otherwise nothing is added to the quantity.
                        var massWd = workingDatas.FirstOrDefault(wd => wd.Representation.Code == "vrYieldWetMass");
                        var moistureWd = workingDatas.FirstOrDefault(wd => wd.Representation.Code == Extensions.GetDomainId(SensorType.GrainMoisture));
                        if (massWd != null && moistureWd != null)
                        {
                            var massVal = rec.GetMeterValue(massWd) as NumericRepresentationValue;
                            var moistureVal = rec.GetMeterValue(moistureWd) as NumericRepresentationValue;

                            massVal?.SetTarget(InternalUnitSystemManager.Instance.UnitOfMeasures["kg"]);
                            moistureVal?.SetTarget(InternalUnitSystemManager.Instance.UnitOfMeasures["prcnt"]);

                            // The crop's reference moisture is 0 when the crop table has no entry.
                            // HarvestUtilities turns each record's wet mass and moisture into a
                            // dry amount that is added to the reported quantity.
                            var commodityMoisture = _gsCrops.CropToGSCrop(prod.CropGrown)?.Moisture ?? 0;
                            var sampleMoisture = moistureVal?.Value?.Value ?? 0;
                            var sampleMass = massVal?.Value?.Value ?? 0;

                            totalMass += sampleMass;
                            var dryHarvestAmount = HarvestUtilities.DryHarvestValue(sampleMass, sampleMoisture, commodityMoisture);
                            fmProductUse.QuantityTotals.Reported = (fmProductUse.QuantityTotals.Reported ?? 0) + dryHarvestAmount;
                        }
                    }
                    else if (fmProductUse?.Product != null)
                    {
                        var domainId = "";
                        var uom = "";

                        // The rate representation and target unit follow the product form: volume
                        // per square metre for liquid and gas, mass per square metre for granule
                        // and solid, and seeds per square metre for seed. Other forms leave the
                        // code empty, so no rate working data matches.
                        switch (fmProductUse?.Product?.Form)
                        {
                            case ProductForm.Liquid:
                            case ProductForm.Gas:
                                domainId = "vrAppRateVolumeActual";
                                uom = "l1[m2]-1";
                                break;
                            case ProductForm.Granule:
                            case ProductForm.Solid:
                                domainId = "vrAppRateMassActual";
                                uom = "kg1[m2]-1";
                                break;
                            case ProductForm.Seed:
                                domainId = "vrSeedRateSeedsActual";
                                uom = "seeds1[m2]-1";
                                break;
                        }
                        
                        var rateWd = workingDatas.FirstOrDefault(wd => wd.Representation.Code == domainId);
                        if (rateWd != null) {
                            var rateVal = rec.GetMeterValue(rateWd) as NumericRepresentationValue;
                            rateVal?.SetTarget(InternalUnitSystemManager.Instance.UnitOfMeasures[uom]);

                            var sampleRate = rateVal?.Value?.Value ?? 0;
                            // Each record's rate is added as it is, without weighting by area or
                            // time.
                            fmProductUse.QuantityTotals.Reported = (fmProductUse.QuantityTotals.Reported ?? 0) + sampleRate;
                        }
                    }

                    // Width of the sections recording at this record, in metres, or 0 when none
                    // are on.
                    var sampleWidth = GetSampleWidth(sectionWorkingDatas, rec);
                    var wdSensorUse = fmDataSet.SensorUses.FirstOrDefault(s => s.Sensor.SensorType == SensorType.Width);

                    if (wdSensorUse != null)
                    {
                        fmSample.SampleValues.Add(new SampleValueBuilder()
                        {
                            Product = null,
                            SensorUseValue = new SensorUseValueBuilder()
                            {
                                SensorUse = wdSensorUse,
                                Value = sampleWidth,
                            }
                        });
                    }

                    var distanceWd = workingDatas.FirstOrDefault(wd => wd.Representation.Code == Extensions.GetDomainId(SensorType.Distance));

                    if (distanceWd != null)
                    {
                        var distanceVal = rec.GetMeterValue(distanceWd) as NumericRepresentationValue;
                        distanceVal?.SetTarget(InternalUnitSystemManager.Instance.UnitOfMeasures["m"]);

                        // A record without a numeric distance meter value counts as zero distance.
                        var sampleDist = distanceVal?.Value?.Value ?? 0;
                        if(fmProductUse?.AreaTotals != null)
                        {
                          // Covered area is distance times width in square metres. For
                          // non-commodity products it is divided by 10000, turning it into
                          // hectares; for example, 2 m × 12 m = 24 m² becomes 0.0024. Commodity
                          // area stays in square metres.
                          var speedArea = sampleDist * sampleWidth;
                          if (prod == null) speedArea = speedArea / 10000.0;
                          fmProductUse.AreaTotals.Reported = (fmProductUse.AreaTotals.Reported ?? 0) + speedArea;
                        }
                    }

                    var durationSensorUse = fmDataSet.SensorUses.FirstOrDefault(s => s.Sensor.SensorType == SensorType.Duration);
                    var durationWd = workingDatas.FirstOrDefault(wd => wd?.Representation?.Code == Extensions.GetDomainId(SensorType.Duration));

                    // Duration is computed only when the data carry no duration working data of
                    // their own. It is the seconds since the previous sample in the builder, 0 for
                    // the first; for example, records at 08:00:00 and 08:00:02 give 2.
                    if (durationSensorUse != null && durationWd == null)
                    {
                        var previousTime = fmBuilder.LastOrDefault()?.CreatedUTC;
                        var timeDifference = previousTime == null ? 0.0 : (rec.Timestamp - previousTime.Value).TotalSeconds; // valueInSeconds
                          fmSample.SampleValues.Add(new SampleValueBuilder()
                          {
                            Product = null,
                            SensorUseValue = new SensorUseValueBuilder()
                            {
                                SensorUse = durationSensorUse,
                                Value = timeDifference,
                            }
                        });
                    }

                    // Adding after the lookup above keeps LastOrDefault pointing at the previous
                    // record for the next one.
                    fmBuilder.Add(fmSample);
                }

                fmSession.Properties.Add(new KeyValuePair<string, object>("YIELD_TOTAL_WET_MASS", totalMass));
            }
            catch (Exception ex)
            {
                // An exception with the duplicate-key message is swallowed. Samples added before
                // it stay in the builder, and the session gets no wet mass total; any other
                // exception is rethrown.
                if (ex.Message != "An item with the same key has already been added.")
                {
                    throw ex;
                }
            }
        }

        /// <summary>
        /// Per depth, sums the width of the first entry of each order, converted to metres; for
        /// example, four 3 m sections give 12. It returns the first positive total in the order
        /// depths first appear, or 0 when none is positive. Every entry must carry a section
        /// configuration, which the caller filters for.
        /// </summary>
        private double GetEquipmentWidth(IEnumerable<AdaptSectionWorkingData> sectionWorkingData)
        {
            var widthList = new List<double>();
            var adaptMeterUofM = InternalUnitSystemManager.Instance.UnitOfMeasures["m"];
            var groupedByDepth = sectionWorkingData.GroupBy(swd => swd.Depth);

            foreach (var grp in groupedByDepth)
            {
                var totalSectionWidth = grp.GroupBy(swd => swd.Order).Select(g => g.FirstOrDefault()).Sum(swd => {
                  swd.SectionConfig.SectionWidth.SetTarget(adaptMeterUofM);
                  return swd.SectionConfig.SectionWidth.Value.Value;
                });

                widthList.Add(totalSectionWidth);
            }

            return widthList.FirstOrDefault(w => w > 0);
        }

        /// <summary>
        /// Per depth, sums the metre widths of sections whose recording status is on for this
        /// record, and returns the smallest positive total, or 0 when no section is on. For
        /// example, depth 0 with 12 m on and depth 1 with two 3 m sections on gives 6.
        /// </summary>
        private double GetSampleWidth(IEnumerable<AdaptSectionWorkingData> sectionWorkingData, SpatialRecord spatialRecord)
        {
            var widthList = new List<double>();
            var adaptMeterUofM = InternalUnitSystemManager.Instance.UnitOfMeasures["m"];
            var onStatusCode = DefinedTypeEnumerationInstanceList.dtiRecordingStatusOn.ToModelEnumMember()?.Code;

            var groupedByDepth = sectionWorkingData.GroupBy(swd => swd.Depth);

            foreach (var grp in groupedByDepth)
            {
                // Only recording-status working data on a section configuration is used here. When
                // one order has several entries, only the first one's section width is added.
                var groupedByOrder = grp.Where(swd => swd.WorkingData != null && swd.SectionConfig != null && swd.WorkingData.Representation.Code == RepresentationInstanceList.dtRecordingStatus.DomainId)
                  .GroupBy(swd => swd.Order)
                  .Select(g => g?.FirstOrDefault(swd =>
                                     swd.WorkingData.Representation.Code ==
                                     RepresentationInstanceList.dtRecordingStatus.DomainId));

                double sampleWidth = 0;

                foreach (var swd in groupedByOrder)
                {
                    var onOff = spatialRecord.GetMeterValue(swd.WorkingData) as EnumeratedValue;
                    // A section counts as on when its code equals the on code with both being
                    // non-null, or when neither a status value nor an on code exists.
                    var status = (onOff == null && onStatusCode == null) || ((onOff?.Value?.Code == onStatusCode) && (onOff?.Value?.Code != null && onStatusCode != null));
                    if (status)
                    {
                        swd.SectionConfig.SectionWidth.SetTarget(adaptMeterUofM);
                        sampleWidth = sampleWidth + swd.SectionConfig.SectionWidth.Value.Value;
                    }
                }

                widthList.Add(sampleWidth);
            }

            return widthList.Any(w => w > 0) ? widthList.Where(w => w > 0).Min() : 0;
        }

        /// <summary>
        /// Maps ADAPT operation types to task types. Mowing counts as harvest, and any type not
        /// listed gives Unknown.
        /// </summary>
        private static TaskType GetTaskType(OperationTypeEnum opType)
        {
            switch (opType)
            {
                case OperationTypeEnum.CropProtection:
                    return TaskType.Spraying;
                case OperationTypeEnum.Harvesting:
                    return TaskType.Harvest;
                case OperationTypeEnum.SowingAndPlanting:
                    return TaskType.Planting;
                case OperationTypeEnum.Mowing:
                    return TaskType.Harvest;
                case OperationTypeEnum.Fertilizing:
                    return TaskType.Spreading;
                case OperationTypeEnum.Tillage:
                    return TaskType.LandPrep;
                case OperationTypeEnum.Transport:
                    return TaskType.Transport;
                default:
                    return TaskType.Unknown;
            }
        }

        /// <summary>
        /// Sensor types whose samples carry the session's product.
        /// </summary>
        private static bool IsApplied(Sensor sensor)
        {
            return 
                sensor.SensorType == SensorType.VarietyApplied
                || sensor.SensorType == SensorType.ProductApplied
                || sensor.SensorType == SensorType.Fertilizer
                || sensor.SensorType == SensorType.Chemical
                || sensor.SensorType == SensorType.Seed;
        }

        /// <summary>
        /// Converts points, polygons and multipolygons; any other shape leaves the sample without
        /// geometry.
        /// </summary>
        private static void SetGeometry(SampleBuilder sample, AgGateway.ADAPT.ApplicationDataModel.Shapes.Shape geo)
        {
            if (geo is AgGateway.ADAPT.ApplicationDataModel.Shapes.Point)
            {
                sample.Geometry = ((AgGateway.ADAPT.ApplicationDataModel.Shapes.Point)geo).ConvertPoint();
            }
            else if (geo is AgGateway.ADAPT.ApplicationDataModel.Shapes.Polygon)
            {
                sample.Geometry = ((AgGateway.ADAPT.ApplicationDataModel.Shapes.Polygon)geo).ConvertPolygon();
            }
            else if (geo is AgGateway.ADAPT.ApplicationDataModel.Shapes.MultiPolygon)
            {
                sample.Geometry = ((AgGateway.ADAPT.ApplicationDataModel.Shapes.MultiPolygon)geo).ConvertMultiPolygon();
            }
        }

        /// <summary>
        /// Maps enumerated wind direction codes to compass degrees in 45-degree steps; any other
        /// code returns -1.
        /// </summary>
        private static double GetWindDirection(int val)
        {
            switch (val)
            {
                case 5005:
                    return 0;
                case 5009:
                    return 45;
                case 5007:
                    return 90;
                case 5010:
                    return 135;
                case 5006:
                    return 180;
                case 5011:
                    return 225;
                case 5008:
                    return 270;
                case 5012:
                    return 315;
            }

            return -1;
        }

        /// <summary>
        /// Maps enumerated sky condition codes; any other code returns UNKNOWN.
        /// </summary>
        private static SkyCondition GetSkyCondition(int val)
        {
            switch (val)
            {
                case 5020:
                    return SkyCondition.SUNNY;
                case 5019:
                    return SkyCondition.MOSTLY_CLOUDY;
                case 5023:
                    return SkyCondition.Drizzle;
                case 5021:
                    return SkyCondition.CLOUDY;
                case 5022:
                    return SkyCondition.RAINY;
            }

            return SkyCondition.UNKNOWN;
        }

        /// <summary>
        /// Maps enumerated soil moisture codes; any other code returns UNKNOWN.
        /// </summary>
        private static SoilCondition GetSoilCondition(int val)
        {
            switch (val)
            {
                case 5037:
                    return SoilCondition.WET;
                case 5036:
                    return SoilCondition.Moist;
                case 5038:
                    return SoilCondition.DRY;
                case 5034:
                    return SoilCondition.Frozen;
            }

            return SoilCondition.UNKNOWN;
        }
    }
}
