/*
 * Reads one task log XML file and its matching device XML file and loads the bale data into a FODM
 * summary through a loader. Create builds the file names from the task name and keeps the object
 * only if Load finds TIM records and a device that the device file knows. Read then rebuilds
 * _baleRegions in LoadData: records become bales, and consecutive bales become regions. For each
 * region, ProcessHarvest writes one site per dropped bale and ProcessStuffer one site per stuffer
 * record. Both passes share machine setup through GetMachine and advance the callback toward
 * ProgressTotal.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using System.Globalization;
using System.IO;
using System.Xml.Linq;
using System.Xml.XPath;
using MapShots.COM.FODM;
using UOM_Units = MapShots.COM.UOM.MPS_UOM_Units;

namespace BraviTor
{
    /// <summary>
    /// Exposed to COM under the ProgID BraviTor.LsbTask with late-bound dispatch, so its public
    /// members are what COM clients can call.
    /// </summary>
    [ComVisible(true), ClassInterface(ClassInterfaceType.AutoDispatch), ProgId("BraviTor.LsbTask"), Guid("86C3D442-4D83-411A-8076-F155547A41B2")]
    public class LsbTaskFile : IfoFile
    {
        private IfoProperties _properties = null;
        private int _taskId;
        private string _taskName;
        private string _xmlFilename = "";
        private string _fullFilename;
        private string _deviceFilename;
        private LsbDeviceFile _deviceFile = null;
        private Device _device = null;
        /// <summary>
        /// Progress units Read will report, set by Load to three per TIM element.
        /// </summary>
        private double _progressTotal = 0;
        public double ProgressTotal { get { return _progressTotal; } }

        /// <summary>
        /// Fixed answers for IfoFile members this task file does not use: it is never Cartesian and
        /// reports no extension, folder, path or projection code.
        /// </summary>
        public bool Cartesian { get { return false; } }
        public string Extension { get { return ""; } }
        public string Folder { get { return ""; } }
        public string FullPath { get { return ""; } }
        /// <summary>
        /// Key and Name are set only by a successful Load, for example "tsk:TSKA" and "TSKA".
        /// </summary>
        public string Key { get; private set; }
        public string Name { get; private set; }
        public string ProjectionCode { get { return ""; } }
        public IfoProperties Properties { get { return _properties; } }
        public bool Selected { get; set; }
        public object Tag { get; set; }

        /// <summary>
        /// Rebuilt on every Read. Each region groups consecutive bales and carries an Index that
        /// keeps region keys apart when a field and crop pair repeats.
        /// </summary>
        private List<BaleRegion> _baleRegions = new List<BaleRegion>();

        /// <summary>
        /// The part of name after its first three characters is parsed as a decimal number and
        /// written back in hex. So "TSK10" gives task 10, name "TSKA", log "TSKA.xml" and device
        /// file "DVCA.xml" in the same folder. A name that is not three characters followed by an
        /// integer makes int.Parse throw here, outside Load's catch, so Create passes that
        /// exception on.
        /// </summary>
        private LsbTaskFile(string folder, string name)
        {
            _properties = Helper.CreateProgID<IfoProperties>("FODM.foProperties");
            _taskId = int.Parse(name.Substring(3), CultureInfo.InvariantCulture);
            _taskName = "TSK" + _taskId.ToString("X");
            _xmlFilename = _taskName + ".xml";
            _fullFilename = Path.Combine(folder, _xmlFilename);
            _deviceFilename = Path.Combine(folder, "DVC" + _taskId.ToString("X") + ".xml");
        }

        /// <summary>
        /// Returns null when Load rejects the files, so callers only get task files whose log and
        /// device file could be read and matched.
        /// </summary>
        public static LsbTaskFile Create(string folder, string name)
        {
            LsbTaskFile t = new LsbTaskFile(folder, name);
            if (!t.Load()) { return null; }
            return t;
        }

        /// <summary>
        /// Checks the files without keeping any records; any exception, such as a missing or
        /// malformed file, becomes false.
        /// </summary>
        private bool Load()
        {
            try
            {
                XDocument tasklog = XDocument.Load(_fullFilename);
                var queryTim = tasklog.Root.Descendants("TIM");
                if (queryTim.Count() == 0) { return false; }
                // Kept on the instance because LoadData takes its device from it later.
                _deviceFile = LsbDeviceFile.Create(_deviceFilename);
                if (_deviceFile == null) { return false; }
                // A log is read with the device its last DAN names, so a log without a DAN or
                // with a device the device file lacks is rejected too.
                var queryDevice = tasklog.Root.Elements("DAN");
                if (queryDevice.Count() == 0 || _deviceFile.GetDevice(Helper.GetAttribute(queryDevice.Last(), "C")) == null) { return false; }
                // Reserves three progress units per TIM element, one for each of the passes in
                // Read that advance the callback.
                _progressTotal = queryTim.Count() * 3;
            }
            catch (Exception)
            {
                return false;
            }

            // Set only after every check passed, so a rejected file never gets a key.
            this.Key = "tsk:" + _taskName;
            this.Name = _taskName;
            this.Selected = true;
            return true;
        }

        internal bool Read(IfoSummaryLoader3 loader, FODMCallback callback)
        {
            // Cleared first so that a second Read starts fresh instead of adding duplicate
            // regions.
            _baleRegions.Clear();

            // LoadData must run first, because the passes below use the _device and the regions it
            // fills.
            LoadData(callback);
            foreach (BaleRegion b in _baleRegions)
            {
                // The crop is verified before writing, since both passes use baleRegion.Crop in
                // keys, names and domains.
                b.VerifyCrop();
                ProcessHarvest(b, loader, callback);
                ProcessStuffer(b, loader, callback);
            }
            // The result is always true; failures surface as exceptions.
            return true;
        }

        private void LoadData(FODMCallback callback)
        {
            // The log is parsed again here rather than kept from Load, so each task file is read
            // twice.
            XDocument tasklog = XDocument.Load(_fullFilename);

            // Find the chosen device
            var queryDevice = tasklog.Root.Elements("DAN");
            if (queryDevice.Count() > 0)
            {
                XElement device = queryDevice.Last();
                string balerSN = Helper.GetAttribute(device, "C");
                _device = _deviceFile.GetDevice(balerSN);
            }

            // Set any CustomInteger attributes
            var queryChange = tasklog.Root.Elements("CHD");
            // Applied before any record is built, since each BaleRecord receives _device and so
            // sees these updated values.
            foreach (XElement element in queryChange)
            {
                var change = new ChangeDesignator(element);
                _device.UpdateFromCHD(change.ObjectId, change.Value);
            }

            // Retrieve all the records
            List<Bale> bales = new List<Bale>();
            Bale latestBale = null;
            var queryRecord = tasklog.Root.Descendants("TIM");
            foreach (XElement element in queryRecord)
            {
                // The previous bale's id, or -1 before the first bale, is handed to the record.
                var record = new BaleRecord(element, _device, latestBale != null ? latestBale.BaleId : -1);
                if (record.IsValid() == true)
                {
                    switch (record.Type)
                    {
                        // A bale-drop record is attached to the first bale in the list that has
                        // its id, or dropped if no bale has it. Example: ids 5, 5, 6 followed by a
                        // drop for 5 give bale 5 with three records and bale 6 with one.
                        case RecordType.RecordType_BaleDrop:
                            Bale bdBale = bales.FirstOrDefault(b => (b.BaleId == record.BaleId));
                            if (bdBale is Bale) { bdBale.AddRecord(record); }
                            break;
                        default:
                            // Other records open a new bale whenever their id differs from the
                            // latest bale, so only consecutive runs merge: ids 5, 6, 5 make three
                            // bales.
                            if ((latestBale == null) || (latestBale.BaleId != record.BaleId))
                            {
                                latestBale = new Bale(record);
                                bales.Add(latestBale);
                            }
                            else { latestBale.AddRecord(record); }
                            break;
                    }
                }
                // Every TIM element counts toward progress, valid or not.
                callback.Increment(1);
            }

            // Group into BaleRegions
            BaleRegion baleRegion = null;
            foreach (Bale bale in bales)
            {
                // Bales join the current region while IncludeBale accepts them; the first bale, or
                // one that is rejected, starts a new region.
                if ((baleRegion != null) && baleRegion.IncludeBale(bale))
                { baleRegion.AddBale(bale); }
                else
                {
                    // Index continues from the last region with the same field and crop, otherwise
                    // it is 1. Fields A/hay, B/hay, A/hay give indexes 1, 1, 2.
                    BaleRegion previousRegion = _baleRegions.LastOrDefault(r => (r.Field == bale.Field) && (r.Crop == bale.Crop));
                    int index = 1;
                    if (previousRegion != null) { index = previousRegion.Index + 1; }
                    baleRegion = new BaleRegion(bale, index);
                    _baleRegions.Add(baleRegion);
                }
            }
        }

        /// <summary>
        /// Writes one harvest region for a BaleRegion. It prepares the field and crop-zone domains,
        /// the region's time extent and the machine, then adds one site per bale that has both a
        /// bale-drop and a knotter record, and finally stores the totals.
        /// </summary>
        private void ProcessHarvest(BaleRegion baleRegion, IfoSummaryLoader3 loader, FODMCallback callback)
        {
            // Set device properties
            string fieldName = baleRegion.Field;
            string cropName = baleRegion.Crop;
            double startUTC = GetUTC(baleRegion.StartTime);
            double stopUTC = GetUTC(baleRegion.StopTime);
            string activityName = "Harvest";
            // Device properties are pushed to the loader before the domains and region for this
            // activity are created.
            loader.UpdateDeviceProperty("Task", activityName);
            loader.UpdateDeviceProperty("Commodity", cropName);
            loader.UpdateDeviceProperty("Field", fieldName);
            loader.UpdateDeviceProperty("SerialNumber", _device.SerialNumber);

            // Setup the domains
            string regionKey = string.Format("{0}:{1}:{2}:{3}:{4}", _taskName, fieldName, cropName, activityName, baleRegion.Index);
            IfoDomain field = Helper.GetDomain(loader, fieldName, fieldName, FODM_DomainTypes.FODM_DomainType_Farm, "");
            IfoCrop crop = Helper.GetCrop(loader, cropName);
            IfoProduct product = Helper.GetCommodity(loader, cropName);
            loader.AddCommodityToCrop(crop.Key, product.Key);
            // The crop zone is keyed by field and crop only, so regions sharing both reuse one
            // zone. It is parented to the field domain's key when that domain exists.
            string domainKey32 = "32:" + fieldName + ":" + cropName;
            string domainName32 = fieldName + " " + cropName;
            IfoCropZone cropZone = Helper.GetDomain(loader, domainKey32, domainName32, FODM_DomainTypes.FODM_DomainType_Crop, field != null ? field.Key : "") as IfoCropZone;
            cropZone.CropKey = crop.Key;

            // Setup the region
            IfoRegionLoader foRegion = loader.GetRegion(regionKey, 1, cropZone, activityName);
            foRegion.Region.Name = _taskName + ":" + activityName;
            foRegion.Region.Extent.TimeAsUTC = true;
            foRegion.Region.Extent.AddUTC(startUTC);
            foRegion.Region.Extent.AddUTC(stopUTC);

            // Setup the machine
            string machineKey = _device.SerialNumber + ":" + activityName;
            // GetMachine runs SetupBaleDropHarvester only when this key is new to the summary.
            IfoMachine foMachine = GetMachine(loader, machineKey, _device.GetBalerType(), SetupBaleDropHarvester);
            IfoMachineUse foMachineUse = foRegion.AddMachineUse(foMachine, null, "", true);
            foMachineUse.TimeTotals.Reported.LoadValue(stopUTC - startUTC, UOM_Units.MPS_UOM_Units_TImeHour, UOM_Units.MPS_UOM_Units_None);

            // Record which product it produced
            IfoProductUse foProductUse = foRegion.AddProductUse(product);
            IfoTotals quantityTotals = foProductUse.QuantityTotals;

            // Look for a bin container
            double tQty = 0;
            int tCount = 0;
            double tMoisture = 0;
            // The "/Bin" container comes from SetupBaleDropHarvester. When it is found, the
            // product is linked to it and quantity totals are written on that link instead of on
            // the plain product use.
            IfoContainerUse foContainerUse = foRegion.Region.ContainerUses[machineKey + "/Bin"];
            if (foContainerUse is IfoContainerUse)
            {
                IfoContainerProductUse foContainerProductUse = foRegion.LinkProductToContainer(foProductUse, foContainerUse, 1);
                quantityTotals = foContainerProductUse.QuantityTotals;
            }

            // These four value objects are reused for every bale and reloaded before each
            // AddFCDSite call.
            var timeSpentUOMValue = Helper.UOM.GetUOMValue(UOM_Units.MPS_UOM_Units_TImeHour, UOM_Units.MPS_UOM_Units_None);
            var distanceTraveled = Helper.UOM.GetUOMValue(UOM_Units.MPS_UOM_Units_DistanceMeter, UOM_Units.MPS_UOM_Units_None);
            var directionMoved = Helper.UOM.GetUOMValue(UOM_Units.MPS_UOM_Units_DistanceMeter, UOM_Units.MPS_UOM_Units_None);
            var elevationChanged = Helper.UOM.GetUOMValue(UOM_Units.MPS_UOM_Units_DistanceMeter, UOM_Units.MPS_UOM_Units_None);
            foreach (Bale bale in baleRegion.Bales)
            {
                BaleRecord bdRecord = bale.BaleDropRecord;
                BaleRecord kRecord = bale.KnotterRecord;
                double startBaleTime = GetUTC(bale.StartTime);
                double stopBaleTime = GetUTC(bale.StopTime);

                // Bales lacking either record add no site and no totals, but they still advance
                // progress below.
                if ((bdRecord != null) && (kRecord != null))
                {
                    // The site is placed at the bale-drop record's position and time.
                    Position location = bdRecord.Location;
                    double bdTime = GetUTC(bdRecord.TimeStamp);

                    timeSpentUOMValue.LoadValue(stopBaleTime - startBaleTime, UOM_Units.MPS_UOM_Units_TImeHour, UOM_Units.MPS_UOM_Units_None);
                    distanceTraveled.LoadValue(bale.GetDistance(), UOM_Units.MPS_UOM_Units_DistanceMeter, UOM_Units.MPS_UOM_Units_None);
                    directionMoved.LoadValue(0, UOM_Units.MPS_UOM_Units_DistanceMeter, UOM_Units.MPS_UOM_Units_None);
                    elevationChanged.LoadValue(0, UOM_Units.MPS_UOM_Units_DistanceMeter, UOM_Units.MPS_UOM_Units_None);

                    bool siteAdded = foRegion.AddFCDSite(location.Longitude, location.Latitude, bdTime,
                        FODM_MappableStates.FODM_MappableStates_Tracked,
                        true, -1.0, timeSpentUOMValue, distanceTraveled, directionMoved, elevationChanged);
                    if (siteAdded == true)
                    {
                        IfoSensorUses sensorUses = foRegion.Region.SensorUses;

                        // Totals count only bales whose site the region accepted.
                        tCount += 1;
                        // Only results at or above zero are summed, so the -1 passed as the last
                        // argument never lowers the totals. tMoisture is a sum of moistures, not
                        // an average.
                        double baleWeight = bdRecord.GetVariableValue<double>(75, 0.000001, -1);
                        if (baleWeight >= 0) { tQty += baleWeight; }
                        double moisture = kRecord.GetVariableValue<double>(57860, 0.001, -1);
                        if (moisture >= 0) { tMoisture += moisture; }

                        // Sensor names match those registered by SetupBaleDropHarvester. Each
                        // value is read from the bale-drop or knotter record and scaled by the
                        // factor given.
                        Helper.LoadValue(sensorUses[machineKey + "/Capacity"], bdRecord, 37, 3.6E-06);
                        Helper.LoadValue(sensorUses[machineKey + "/BaleCount"], bdRecord, 78, 1.0);
                        Helper.LoadValue(sensorUses[machineKey + "/BaleWeight"], bdRecord, 75, 0.000001);
                        Helper.LoadValue(sensorUses[machineKey + "/BaleWeightDry"], bdRecord, 57859, 0.000001);
                        Helper.LoadValue(sensorUses[machineKey + "/BaleDensity"], bdRecord, 57861, 0.001);
                        Helper.LoadValue(sensorUses[machineKey + "/TotalBaleWeight"], bdRecord, 57875, 0.000001);
                        Helper.LoadValue(sensorUses[machineKey + "/TotalCountCut"], kRecord, 57874, 1.0);
                        Helper.LoadValue(sensorUses[machineKey + "/TotalCountNonCut"], kRecord, 57873, 1.0);
                        Helper.LoadValue(sensorUses[machineKey + "/BaledTotalLength"], kRecord, 117, 0.001);
                        Helper.LoadValue(sensorUses[machineKey + "/SlicesPerBale"], kRecord, 57862, 1.0);
                        Helper.LoadValue(sensorUses[machineKey + "/NumberKnivesUsed"], kRecord, 57856, 1.0);
                        Helper.LoadValue(sensorUses[machineKey + "/Cut?"], kRecord, 57858, 1.0);
                        Helper.LoadValue(sensorUses[machineKey + "/CutLength"], kRecord, 57857, 1.0);
                        Helper.LoadValue(sensorUses[machineKey + "/BaleLength"], kRecord, 112, 0.001);
                        Helper.LoadValue(sensorUses[machineKey + "/BaleMoisture"], kRecord, 57860, 0.001);
                        // Called once per accepted site, after all of its sensor values are
                        // loaded.
                        foRegion.Update();
                    }
                }
                // Progress advances by the bale's whole record count, whether or not a site was
                // added.
                callback.Increment(bale.RecordCount());
            }
            // Goes to the container link when a bin was found, otherwise to the product use.
            quantityTotals.Reported.LoadValue(tQty, UOM_Units.MPS_UOM_Units_Mass, UOM_Units.MPS_UOM_Units_None);
            // Stored as text with ToString(), which formats by the current culture.
            Helper.Assign(foRegion.Region.UserProperties, "TotalBales", tCount.ToString());
            Helper.Assign(foRegion.Region.UserProperties, "TotalQty", tQty.ToString());
            Helper.Assign(foRegion.Region.UserProperties, "TotalMoisture", tMoisture.ToString());
        }

        /// <summary>
        /// Writes the stuffer region for a BaleRegion with the same domain and machine setup as the
        /// harvest pass. It then adds one site for every stuffer record of every bale, measuring
        /// time and distance from the record before it.
        /// </summary>
        private void ProcessStuffer(BaleRegion baleRegion, IfoSummaryLoader3 loader, FODMCallback callback)
        {
            // Set device properties
            string fieldName = baleRegion.Field;
            string cropName = baleRegion.Crop;
            double startUTC = GetUTC(baleRegion.StartTime);
            double stopUTC = GetUTC(baleRegion.StopTime);
            string activityName = "Stuffer";
            loader.UpdateDeviceProperty("Commodity", cropName);
            loader.UpdateDeviceProperty("Field", fieldName);
            loader.UpdateDeviceProperty("SerialNumber", _device.SerialNumber);

            // Setup the domains
            string regionKey = string.Format("{0}:{1}:{2}:{3}:{4}", _taskName, fieldName, cropName, activityName, baleRegion.Index);
            IfoDomain field = Helper.GetDomain(loader, fieldName, fieldName, FODM_DomainTypes.FODM_DomainType_Farm, "");
            IfoCrop crop = Helper.GetCrop(loader, cropName);
            IfoProduct product = Helper.GetCommodity(loader, cropName);
            loader.AddCommodityToCrop(crop.Key, product.Key);
            string domainKey32 = "32:" + fieldName + ":" + cropName;
            string domainName32 = fieldName + " " + cropName;
            IfoCropZone cropZone = Helper.GetDomain(loader, domainKey32, domainName32, FODM_DomainTypes.FODM_DomainType_Crop, field != null ? field.Key : "") as IfoCropZone;
            cropZone.CropKey = crop.Key;

            // Setup the region
            IfoRegionLoader foRegion = loader.GetRegion(regionKey, baleRegion.Index, cropZone, "");
            foRegion.Region.Name = _taskName + ":" + activityName;
            foRegion.Region.Extent.TimeAsUTC = true;
            foRegion.Region.Extent.AddUTC(startUTC);
            foRegion.Region.Extent.AddUTC(stopUTC);

            // Setup the machine
            string machineKey = _device.SerialNumber + ":" + activityName;
            IfoMachine foMachine = GetMachine(loader, machineKey, _device.GetBalerType(), SetupStufferHarvester);
            IfoMachineUse foMachineUse = foRegion.AddMachineUse(foMachine, null, "", true);

            var timeSpentUOMValue = Helper.UOM.GetUOMValue(UOM_Units.MPS_UOM_Units_TImeHour, UOM_Units.MPS_UOM_Units_None);
            var distanceTraveled = Helper.UOM.GetUOMValue(UOM_Units.MPS_UOM_Units_DistanceMeter, UOM_Units.MPS_UOM_Units_None);
            var directionMoved = Helper.UOM.GetUOMValue(UOM_Units.MPS_UOM_Units_DistanceMeter, UOM_Units.MPS_UOM_Units_None);
            var elevationChanged = Helper.UOM.GetUOMValue(UOM_Units.MPS_UOM_Units_DistanceMeter, UOM_Units.MPS_UOM_Units_None);

            // lastLoc and lastUTC carry over between bales of this region, so steps are measured
            // across bale boundaries. They start empty for each region.
            Position lastLoc = null;
            double lastUTC = 0;
            foreach (Bale bale in baleRegion.Bales)
            {
                foreach (BaleRecord sRecord in bale.StufferRecords)
                {
                    Position location = sRecord.Location;
                    double bdTime = GetUTC(sRecord.TimeStamp);

                    // The first record is compared with itself, so its distance step is zero.
                    if (lastLoc == null) { lastLoc = location; }
                    var dx = 0.0;
                    var dy = 0.0;
                    var dist = 0.0;
                    // The projected offset gives a straight-line distance; dx 3 and dy 4 give 5.
                    // If projection fails, dist stays 0 for this step.
                    if (Helper.Factory.ProjectLLtoXY(lastLoc.Longitude, lastLoc.Latitude, location.Longitude, location.Latitude, ref dx, ref dy) == true)
                    { dist = Math.Sqrt(dx*dx + dy*dy); }

                    // A zero lastUTC marks the first record, so its time step is zero.
                    if (lastUTC == 0) { lastUTC = bdTime; }
                    timeSpentUOMValue.LoadValue(bdTime - lastUTC, UOM_Units.MPS_UOM_Units_TImeHour, UOM_Units.MPS_UOM_Units_None);
                    distanceTraveled.LoadValue(dist, UOM_Units.MPS_UOM_Units_DistanceMeter, UOM_Units.MPS_UOM_Units_None);
                    directionMoved.LoadValue(0, UOM_Units.MPS_UOM_Units_DistanceMeter, UOM_Units.MPS_UOM_Units_None);
                    elevationChanged.LoadValue(0, UOM_Units.MPS_UOM_Units_DistanceMeter, UOM_Units.MPS_UOM_Units_None);

                    bool siteAdded = foRegion.AddFCDSite(location.Longitude, location.Latitude, bdTime,
                        FODM_MappableStates.FODM_MappableStates_Tracked,
                        true, -1.0, timeSpentUOMValue, distanceTraveled, directionMoved, elevationChanged);
                    if (siteAdded == true)
                    {
                        IfoSensorUses sensorUses = foRegion.Region.SensorUses;

                        Helper.LoadValue(sensorUses[machineKey + "/NumberKnivesUsed"], sRecord, 57856, 1.0);
                        Helper.LoadValue(sensorUses[machineKey + "/Cut?"], sRecord, 57858, 1.0);
                        Helper.LoadValue(sensorUses[machineKey + "/CutLength"], sRecord, 57857, 1.0);
                        Helper.LoadValue(sensorUses[machineKey + "/BaleLength"], sRecord, 112, 0.001);
                        Helper.LoadValue(sensorUses[machineKey + "/BaleMoisture"], sRecord, 57860, 0.001);
                        Helper.LoadValue(sensorUses[machineKey + "/BaleCount"], sRecord, 78, 1.0);
                        Helper.LoadValue(sensorUses[machineKey + "/SliceThickness"], sRecord, 57863, 1.0);

                        foRegion.Update();
                    }

                    // Updated for every record, even when its site was rejected, so the next step
                    // is measured from this record.
                    lastLoc = location;
                    lastUTC = bdTime;
                    callback.Increment(1);
                }
            }
        }

        /// <summary>
        /// Returns the summary's machine for key. Only when the machine is new does it create it
        /// with serial, model and Baler properties and call setupMachine, so containers and sensors
        /// are never added twice for the same key.
        /// </summary>
        private IfoMachine GetMachine(IfoSummaryLoader3 loader, string key, string name, Action<IfoSummaryLoader3, IfoMachine> setupMachine = null)
        {
            IfoMachine foMachine = loader.Summary.Machines[key];
            if (foMachine == null)
            {
                foMachine = loader.AddMachine(key, name, "", false);
                foMachine.Properties.Create("MachineSerial", "Machine Serial Number", _device.SerialNumber);
                foMachine.Properties.Create("Model", "Machine Model", name);
                foMachine.Properties.Create("Baler", "", "");

                if (setupMachine != null) { setupMachine(loader, foMachine); }
            }

            return foMachine;
        }

        /// <summary>
        /// Adds the "/Bin" container that ProcessHarvest looks up, plus a "/Knotter" component
        /// carrying each of the fifteen sensor names ProcessHarvest loads.
        /// </summary>
        private void SetupBaleDropHarvester(IfoSummaryLoader3 loader, IfoMachine foMachine)
        {
            loader.AddContainer(foMachine, "/Bin", "Harvest Bin", "", Helper.UOM.GetUOMValue(UOM_Units.MPS_UOM_Units_Mass, UOM_Units.MPS_UOM_Units_None));

            IfoComponent foComponent = loader.AddComponent(foMachine, "/Knotter", "Knotter", "", Helper.UOM.GetUOM(UOM_Units.MPS_UOM_Units_DistanceMeter, UOM_Units.MPS_UOM_Units_None),
                0, 0, 0, 0, FODM_SourceModes.FODM_SourceMode_Suggested, FODM_SourceModes.FODM_SourceMode_Suggested);
            Helper.AddSensorWithNULL(loader, foComponent, "Capacity", Helper.UOM.GetUOMValue(UOM_Units.MPS_UOM_Units_MassFlow, UOM_Units.MPS_UOM_Units_AreaHectare), null, -1);
            Helper.AddSensorWithNULL(loader, foComponent, "BaleCount", Helper.UOM.GetUOMValue(UOM_Units.MPS_UOM_Units_None, UOM_Units.MPS_UOM_Units_None), null, -1);
            Helper.AddSensorWithNULL(loader, foComponent, "TotalCountCut", Helper.UOM.GetUOMValue(UOM_Units.MPS_UOM_Units_None, UOM_Units.MPS_UOM_Units_None), null, -1);
            Helper.AddSensorWithNULL(loader, foComponent, "TotalCountNonCut", Helper.UOM.GetUOMValue(UOM_Units.MPS_UOM_Units_None, UOM_Units.MPS_UOM_Units_None), null, -1);
            Helper.AddSensorWithNULL(loader, foComponent, "BaledTotalLength", Helper.UOM.GetUOMValue(UOM_Units.MPS_UOM_Units_DistanceMeter, UOM_Units.MPS_UOM_Units_None), null, -1);
            Helper.AddSensorWithNULL(loader, foComponent, "SlicesPerBale", Helper.UOM.GetUOMValue(UOM_Units.MPS_UOM_Units_None, UOM_Units.MPS_UOM_Units_None), null, -1);
            Helper.AddSensorWithNULL(loader, foComponent, "NumberKnivesUsed", Helper.UOM.GetUOMValue(UOM_Units.MPS_UOM_Units_None, UOM_Units.MPS_UOM_Units_None), null, -1);
            Helper.AddSensorWithNULL(loader, foComponent, "Cut?", Helper.UOM.GetUOMValue(UOM_Units.MPS_UOM_Units_None, UOM_Units.MPS_UOM_Units_None), null, -1);
            Helper.AddSensorWithNULL(loader, foComponent, "CutLength", Helper.UOM.GetUOMValue(UOM_Units.MPS_UOM_Units_Thickness, UOM_Units.MPS_UOM_Units_None), null, -1);
            Helper.AddSensorWithNULL(loader, foComponent, "BaleLength", Helper.UOM.GetUOMValue(UOM_Units.MPS_UOM_Units_DistanceMeter, UOM_Units.MPS_UOM_Units_None), null, -1);
            Helper.AddSensorWithNULL(loader, foComponent, "BaleMoisture", Helper.UOM.GetUOMValue(UOM_Units.MPS_UOM_Units_GrainMoistureDryBasisPercent, UOM_Units.MPS_UOM_Units_None), null, -1);
            Helper.AddSensorWithNULL(loader, foComponent, "BaleWeight", Helper.UOM.GetUOMValue(UOM_Units.MPS_UOM_Units_Mass, UOM_Units.MPS_UOM_Units_None), null, -1);
            Helper.AddSensorWithNULL(loader, foComponent, "BaleWeightDry", Helper.UOM.GetUOMValue(UOM_Units.MPS_UOM_Units_Mass, UOM_Units.MPS_UOM_Units_None), null, -1);
            Helper.AddSensorWithNULL(loader, foComponent, "BaleDensity", Helper.UOM.GetUOMValue(UOM_Units.MPS_UOM_Units_Mass, UOM_Units.MPS_UOM_Units_Volume), null, -1);
            Helper.AddSensorWithNULL(loader, foComponent, "TotalBaleWeight", Helper.UOM.GetUOMValue(UOM_Units.MPS_UOM_Units_MassFlow, UOM_Units.MPS_UOM_Units_None), null, -1);
        }

        /// <summary>
        /// Stuffer machines get no container, only a "/Stuffer" component with the seven sensor
        /// names ProcessStuffer loads.
        /// </summary>
        private void SetupStufferHarvester(IfoSummaryLoader3 loader, IfoMachine foMachine)
        {
            IfoComponent foComponent = loader.AddComponent(foMachine, "/Stuffer", "Stuffer", "", Helper.UOM.GetUOM(UOM_Units.MPS_UOM_Units_DistanceMeter, UOM_Units.MPS_UOM_Units_None),
                0, 0, 0, 0, FODM_SourceModes.FODM_SourceMode_Suggested, FODM_SourceModes.FODM_SourceMode_Suggested);
            Helper.AddSensorWithNULL(loader, foComponent, "NumberKnivesUsed", Helper.UOM.GetUOMValue(UOM_Units.MPS_UOM_Units_None, UOM_Units.MPS_UOM_Units_None), null, -1);
            Helper.AddSensorWithNULL(loader, foComponent, "CutLength", Helper.UOM.GetUOMValue(UOM_Units.MPS_UOM_Units_Thickness, UOM_Units.MPS_UOM_Units_None), null, -1);
            Helper.AddSensorWithNULL(loader, foComponent, "BaleCount", Helper.UOM.GetUOMValue(UOM_Units.MPS_UOM_Units_None, UOM_Units.MPS_UOM_Units_None), null, -1);
            Helper.AddSensorWithNULL(loader, foComponent, "Cut?", Helper.UOM.GetUOMValue(UOM_Units.MPS_UOM_Units_None, UOM_Units.MPS_UOM_Units_None), null, -1);
            Helper.AddSensorWithNULL(loader, foComponent, "BaleLength", Helper.UOM.GetUOMValue(UOM_Units.MPS_UOM_Units_DistanceMeter, UOM_Units.MPS_UOM_Units_None), null, -1);
            Helper.AddSensorWithNULL(loader, foComponent, "BaleMoisture", Helper.UOM.GetUOMValue(UOM_Units.MPS_UOM_Units_GrainMoistureDryBasisPercent, UOM_Units.MPS_UOM_Units_None), null, -1);
            Helper.AddSensorWithNULL(loader, foComponent, "SliceThickness", Helper.UOM.GetUOMValue(UOM_Units.MPS_UOM_Units_Thickness, UOM_Units.MPS_UOM_Units_None), null, -1);
        }

        /// <summary>
        /// Treats timestamp as local time and returns seconds since Helper.UTCEpoch minus the local
        /// offset at that moment. With an offset of +1 hour, 10:00 on a given day gives the seconds
        /// up to 09:00 of that day.
        /// </summary>
        private double GetUTC(DateTime timestamp)
        {
            TimeSpan timeSinceEpoch = timestamp.Subtract(Helper.UTCEpoch);
            return timeSinceEpoch.TotalSeconds - TimeZone.CurrentTimeZone.GetUtcOffset(timestamp).TotalSeconds;
        }
    }
}
