/*
 * Reads one task archive into a shared Summary. Read opens the manifest, builds a Task, links it
 * to a field and sets its operation type. It then turns each supplementary entry into a Session,
 * whose area, line and point layers become DataSets of geometry samples. Read matches the field by
 * FieldUUID, which LoadInfo fills from the manifest. Read also stores the summary in _summary,
 * which ReadLayerProduct needs. Sensors are cached per instance by key, so a sensor created once
 * is reused across sessions, while each DataSet gets its own SensorUse.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;

namespace Brimeto.Ag.FarmModel.TMX
{
    public class TMXTaskFile : TMXFile
    {
        /// <summary>
        /// Set at the start of Read and used by ReadLayerProduct for product lookup, so calling the
        /// public ReadSession before Read would leave it null.
        /// </summary>
        private Summary _summary;

        /// <summary>
        /// Keyed by sensor name, with applied-rate keys suffixed by the dataset key. The first
        /// creation fixes a sensor's units and label for every later use within this instance.
        /// </summary>
        Dictionary<string, Sensor> _sensors = new Dictionary<string, Sensor>();

        public TMXTaskFile(string fileName)
            : base(fileName)
        {
        }

        public string FieldUUID { get; private set; }
        public DateTime StartDate { get; private set; }

        protected override void LoadInfo(TMXManifest manifest)
        {
            FieldUUID = _xml.GetValue(manifest.Document.Root, "fields", "field");
            // StartDate and the task's UpdatedUTC in Read both come from this same "time" value.
            StartDate = _xml.GetValue(manifest.Document.Root, "time").ToDateTime();
        }

        public void SetProperties(TMXFieldFile fieldFile)
        {
            // A null fieldFile gives null Client, Farm and Field entries, but StartTime is still
            // added.
            Properties.Add("Client", fieldFile?.ClientName);
            Properties.Add("Farm", fieldFile?.FarmName);
            Properties.Add("Field", fieldFile?.Name);
            Properties.Add("StartTime", StartDate);
        }

        public override void Read(Summary summary)
        {
            _summary = summary;
            try
            {
                using (TMXManifest manifest = OpenManifest())
                {
                    XElement root = manifest.Document.Root;
                    Task task = new Task(UUID)
                    {
                        Name = Name,
                        Guid = UUID.ToGuid(),
                        UpdatedUTC = _xml.GetValue(root, "time").ToDateTime()
                    };

                    // Null when no summary field has this key; if several match, the first wins.
                    task.Field = summary.Fields.Where(f => f.Key == FieldUUID).FirstOrDefault();

                    // A missing properties element or a property without a name attribute throws
                    // here, which lands in the catch below.
                    foreach (var oper in root.Element("properties").Elements("property").AsEnumerable())
                    {
                        //load additional information that is not for a specific session
                        var operation = oper.Attribute("name").Value;
                        // Only the "operation" property is used; if it appears more than once, the
                        // last one sets the type.
                        if (operation == "operation")
                            task.Type = GetOperationType(oper.Value);
                    }

                    foreach(var sessionFileName in manifest.GetSupplementEntries())
                    {
                        XElement sessionRoot = manifest.OpenEntryXML(sessionFileName).Root;
                        // Each supplementary entry is parsed as one session document.
                        ReadSession(task, sessionRoot);
                    }

                    // The task is added only after all sessions are read, so a failure leaves no
                    // partial task in the summary.
                    summary.Tasks.Add(task);
                }
            }
            catch (Exception ex)
            {
                // The logged path starts at the marker folder, found case-insensitively, or is the
                // full path when the marker is absent.
                var locationOfPath = FileName.IndexOf("AgData", 0, StringComparison.InvariantCultureIgnoreCase);
                summary.LogMessages.Add(new LogMessage
                {
                    StatusCode = StatusCode.Error,
                    Message = "There was an error processing the .agt file",
                    FileName = locationOfPath >= 0 ? FileName.Substring(locationOfPath) : FileName,
                    Exception = ex
                });
                //Anything going through extract is assumed an AgData file, 
                //if an exception is thrown processing this .agt file, fail out of the process so we don't lose the other data
                throw;
            }
        }

        public void ReadSession(Task task, XElement root)
        {
            // UpdatedUTC is taken from the "end" value, so it always equals EndUTC.
            Session session = new Session(_xml.GetAttribute(root, "uuid"))
            {
                Name = _xml.GetValue(root, "name"),
                Guid = _xml.GetAttribute(root, "uuid").ToGuid(),
                StartUTC = _xml.GetValue(root, "start").ToDateTime(),
                EndUTC = _xml.GetValue(root, "end").ToDateTime(),
                UpdatedUTC = _xml.GetValue(root, "end").ToDateTime()
            };

            // If the session has no data element, the Elements calls in GetLayers throw on null.
            var data = root.Element("data");

            // Layers are added in area, line, point order. GetLayers never returns null for these
            // three types, so ConvertLayerObject always returns a list here.
            session.DataSets.AddRange(ConvertLayerObject(data, session, "area"));
            session.DataSets.AddRange(ConvertLayerObject(data, session, "line"));
            session.DataSets.AddRange(ConvertLayerObject(data, session, "point"));

            task.Sessions.Add(session);
        }

        private IEnumerable<DataSet> ConvertLayerObject(XElement data, Session session, string type)
        {
            IEnumerable<XElement> layers = GetLayers(data, type);
            // Reached only for a type other than area, line or point.
            if (layers == null) return null;

            List<DataSet> datasets = new List<DataSet>();
            foreach (XElement layer in layers)
            {
                // Null when the layer has no material_uuid property or that id is not among the
                // summary's products.
                ProductUse use = ReadLayerProduct(layer);

                session.Products.GetOrAdd(use);

                DataSet dataset = new DataSet(_xml.GetAttribute(layer, "uuid"))
                {
                    Guid = _xml.GetAttribute(layer, "uuid").ToGuid(),
                    Name = "Coverage",
                    Properties = ReadDataSetProperties(layer)
                };

                // Units default to lb_ac unless the layer carries a prescription_column_units
                // property.
                var units = Units.lb_ac;

                // The cast holds because ReadDataSetProperties builds exactly this list type.
                if (((List<KeyValuePair<string, object>>)dataset.Properties).ContainsKey("prescription_column_units", out object prescriptionUnitsString))
                {
                    units = Helper.GetProductUnits((string)prescriptionUnitsString);
                } 

                using (SampleListBuilder sb = dataset.Samples.Open())
                {
                    // Samples are child elements named like the type itself, e.g. "area" elements
                    // inside an area_layer.
                    foreach (var area in layer.Elements(type))
                    {
                        // Every sample in the layer gets the session's end time as its creation
                        // time.
                        sb.Add(new SampleBuilder
                        {
                            CreatedUTC = session.EndUTC,
                            Guid = _xml.GetAttribute(area, "uuid").ToGuid(),
                            Geometry = Helper.ParseGeometry(_xml.GetValue(area, "geometry")),
                            SampleValues = ReadSampleValues(area, dataset, use?.Product, units)
                        });
                    }
                }

                // A layer with no samples is dropped, though its product was already registered
                // with the session and its sensors stay cached.
                if (dataset.Samples.Count > 0)
                    datasets.Add(dataset);
            }

            return datasets;
        }

        private IEnumerable<XElement> GetLayers(XElement data, string type)
        {
            switch (type)
            {
                case "area":
                    return data.Elements("area_layer");
                case "line":
                    return data.Elements("line_layer");
                case "point":
                    return data.Elements("point_layer");
                default:
                    return null;
            }
        }

        private ProductUse ReadLayerProduct(XElement layer)
        {
            if (layer == null) return null;

            var propertiesAttr = layer.Element("properties");
            if (propertiesAttr == null) return null;

            // A property without a name attribute throws here.
            var materialAttr = propertiesAttr.Elements("property").FirstOrDefault(o => o.Attribute("name").Value == "material_uuid");
            if (materialAttr == null) return null;

            var product = _summary.Products.FirstOrDefault(p => p.Key == materialAttr.Value);
            if (product == null) return null;

            return new ProductUse
            {
                Product = product
            };
        }

        private List<SampleValueBuilder> ReadSampleValues(XElement area, DataSet dataset, Product product, Units rxUnit)
        {
            List<SampleValueBuilder> builders = new List<SampleValueBuilder>();

            //read the sample values
            foreach (var prop in area.Element("properties").Elements("property"))
            {
                string sensorKey = _xml.GetAttribute(prop, "name");
                var sensorType = GetSensorType(sensorKey);

                if (sensorType == SensorType.AppliedRate)
                {
                    // Each layer gets its own applied-rate sensor: "applied_rate" in a dataset
                    // keyed K becomes "applied_rate_K", so its units can follow that layer's
                    // product.
                    sensorKey = sensorKey + "_" + dataset.Key;
                }

                // Within one dataset, a sensor key maps to one SensorUse that is shared by all of
                // the layer's samples.
                var sensorUse = dataset.SensorUses.FirstOrDefault(o => o.Sensor.Key == sensorKey);

                if (sensorUse == null)
                {
                    Sensor sensor; 
                    if (!_sensors.TryGetValue(sensorKey, out sensor))
                    {
                        // Unrecognized properties keep their raw name as a label; known types pass
                        // a null label.
                        var label = sensorType == SensorType.UNKNOWN ? sensorKey : null;
                        Units? sensorUnit = null;
                        if (sensorType == SensorType.AppliedRate)
                        {
                            // The rate units come from the product's units when a product is
                            // known, otherwise from the layer's prescription units or the lb_ac
                            // default.
                            sensorUnit = Helper.GetProductRateUnits(product?.Units ?? rxUnit);
                        }
                        sensor = Sensor.CreateSensor(sensorKey, sensorType, sensorUnit, label);

                        _sensors.Add(sensorKey, sensor);
                    }

                    sensorUse = new SensorUse();
                    sensorUse.Sensor = sensor;
                    dataset.SensorUses.Add(sensorUse);
                }

                double doubleValue;
                // Values that do not parse are skipped, but the SensorUse above is still added.
                // NumberStyles.Any with the invariant culture accepts forms such as "1,234.5",
                // which gives 1234.5.
                if (double.TryParse(prop.Value, System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.InvariantCulture, out doubleValue))
                    //quick sanity check, in case something crazy happens
                    if (!double.IsNaN(doubleValue) && !double.IsInfinity(doubleValue))
                    {
                        var sampleValue = new SampleValueBuilder();
                        sampleValue.SensorUseValue = new SensorUseValueBuilder();
                        sampleValue.SensorUseValue.Value = doubleValue;
                        sampleValue.SensorUseValue.SensorUse = sensorUse;

                        if (sensorType == SensorType.AppliedRate)
                        {
                            sampleValue.Product = product;

                            //tmx sends these in different units for different materials.
                            // normalize them to all be the same
                            if (sensorUse.Sensor.Units != Units.LitersPerSquareKilometer)
                            {
                                // Every non-L/km² applied-rate value is scaled down 10,000-fold,
                                // e.g. 25 becomes 0.0025. Because units are fixed when a sensor is
                                // created, all values for one sensor are scaled alike.
                                sampleValue.SensorUseValue.Value *= .0001;
                            }
                        }

                        builders.Add(sampleValue);
                    }
            }

            return builders;
        }
        /// <summary>
        /// Maps property names to sensor types with exact, case-sensitive matches. Any other name,
        /// including a differently cased one, gives UNKNOWN and is then labelled with its raw name.
        /// </summary>
        private SensorType GetSensorType(string key)
        {
            switch (key)
            {
                case "applied_rate": //generic application rate
                    return SensorType.AppliedRate;
                case "moisture":
                    return SensorType.GrainMoisture;
                case "hdop":
                    return SensorType.HDOP;
                case "vdop":
                    return SensorType.VDOP;
                case "pos_quality":
                    return SensorType.GpsQuality;
                case "speed":
                    return SensorType.Speed;
                case "xte":
                    return SensorType.CrossTrackError;
                case "nvdi":
                    return SensorType.NDVI;
                case "population":
                    return SensorType.Population;
                case "singulation":
                    return SensorType.Singulation;
                case "skip_ratio":
                    return SensorType.Skips;
                case "mult_ratio":
                    return SensorType.Doubles;
                case "height":
                    return SensorType.Height;
                case "area":
                    return SensorType.Area;
                case "autosteer":
                    return SensorType.Guidance;
                default:
                    return SensorType.UNKNOWN;
            }
        }

        /// <summary>
        /// Returns an empty list when the layer has no properties element. Unnamed properties are
        /// skipped, and every value is kept as its raw text string.
        /// </summary>
        private List<KeyValuePair<string, object>> ReadDataSetProperties(XElement areaLayer)
        {
            List<KeyValuePair<string, object>> properties = new List<KeyValuePair<string, object>>();

            var propertiesAttr = areaLayer.Element("properties");
            if (propertiesAttr != null)
                properties = propertiesAttr.Elements("property")
                                           .Where(prop => prop.Attribute("name") != null)
                                           .Select(prop => new KeyValuePair<string, object>(prop.Attribute("name").Value, prop.Value))
                                           .ToList();


            return properties ?? new List<KeyValuePair<string, object>>();
        }


        /// <summary>
        /// Matching is exact and case-sensitive, so "Spraying" gives Unknown. SEEDING and PLANTING
        /// both map to Planting.
        /// </summary>
        public TaskType GetOperationType(string str)
        {
            TaskType type = TaskType.Unknown;

            // Each operation can appear either as its name or as its numeric code. Anything
            // unrecognized maps to Unknown, as do swathing, drainage and mapping.
            if (str == "SPREADING" || str == "0") { type = TaskType.Spreading; }
            else if (str == "SPRAYING" || str == "1") { type = TaskType.Spraying; }
            else if (str == "PLANTING" || str == "2") { type = TaskType.Planting; }
            else if (str == "SEEDING" || str == "3") { type = TaskType.Planting; }
            else if (str == "TILLING" || str == "4") { type = TaskType.LandPrep; }
            else if (str == "HARVESTING" || str == "5") { type = TaskType.Harvest; }
            else if (str == "SWATHING" || str == "6") { type = TaskType.Unknown; }
            else if (str == "SURFACE_DRAINAGE" || str == "7") { type = TaskType.Unknown; }
            else if (str == "SUBSURFACE_DRAINAGE" || str == "8") { type = TaskType.Unknown; }
            else if (str == "MAPPING" || str == "9") { type = TaskType.Unknown; }

            return type;
        }
    }
}
