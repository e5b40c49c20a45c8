/*
 * Writes a Summary, or a set of prescription maps alone, into an ISO task-data folder. WriteFiles
 * picks the folder and file name casing from the writer settings, optionally loads the existing
 * TaskData.xml to merge into, deletes and recreates the folder, fills a repository with the
 * summary's crops, products, workers, devices, customers, farms, fields, work orders and
 * prescriptions, and saves it. The settings and repository are published through static
 * TaskDataHelper properties for the duration of the write.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using Brimeto.Ag.FarmModel.Shared;
using Brimeto.Ag.FarmModel.TaskData.WELVEDEX;
using Brimeto.Ag.FarmModel.TaskData.IXRAREX;
using Brimeto.Ag.FarmModel.TaskData.Claas;

namespace Brimeto.Ag.FarmModel.TaskData
{
    public class TaskDataWriter : IWriter
    {
        private Summary _summary;
        private string _taskDataPath;
        private IsoRepository _repository;

        private ITaskDataWriterSettings _userSettings;

        /// <summary>
        /// Holds the maps from the last WritePrescriptions call; AddPrescriptions uses them only
        /// when there is no summary or it has no RxMaps.
        /// </summary>
        private IEnumerable<RxMap> _rxMaps;

        public string Application { get; set; }

        public string ApplicationVersion { get; set; }

        public string Context { get; set; }

        public Settings UserSettings
        {
            get
            {
                // The settings type is chosen once from Context on first access and cached, so
                // Context must be set before UserSettings is first read, and later changes to it
                // have no effect.
                if (_userSettings == null)
                {
                    if (Context.Contains("IXRAREX", StringComparison.OrdinalIgnoreCase))
                        _userSettings = new IxrarexTaskDataWriterSettings();
                    else if (Context.Contains("VARIODOC", StringComparison.OrdinalIgnoreCase))
                        _userSettings = new VarioDocTaskDataWriterSettings();
                    else if (Context.Contains("CEBIS2", StringComparison.OrdinalIgnoreCase))
                        _userSettings = new Cebis2TaskDataWriterSetings();
                    else
                        _userSettings = new TaskDataWriterSettings();
                }

                return _userSettings as Settings;
            }
        }

        public void WriteFiles(Summary summary, string folder)
        {
            // The public path writes work orders and prescriptions along with the rest of the
            // summary.
            WriteFiles(summary, folder, WriterFlags.WorkOrders | WriterFlags.Prescriptions);
        }

        public void WritePrescriptions(IEnumerable<RxMap> rxMaps, string path, Boolean isMetric)
        {
            _rxMaps = rxMaps;
            // A null summary means only prescriptions from _rxMaps are written.
            WriteFiles(null, path, WriterFlags.Prescriptions);
        }

        private void WriteFiles(Summary summary,  string folder, WriterFlags writeFlags)
        {
            TaskDataHelper.WriterSettings = (UserSettings as ITaskDataWriterSettings);

            //set local values for writing
            _summary = summary;
            _repository = null;
            var isoCompliant = TaskDataHelper.WriterSettings.IsoCompliant;
            // ISO-compliant output uses upper-case TASKDATA and TASKDATA.XML; otherwise TaskData
            // and TaskData.xml.
            _taskDataPath = Path.Combine(folder, isoCompliant ? "TASKDATA" : "TaskData");
            var taskDataPath = Path.Combine(_taskDataPath, isoCompliant ? "TASKDATA.XML" : "TaskData.xml");
            var merge = TaskDataHelper.WriterSettings.Merge;

            // The existing file must be loaded before the folder is deleted below, since the
            // delete removes it.
            if (File.Exists(taskDataPath) & merge)
            {
                //new repository and read in TaskData.xml
                var xml = XDocument.Load(taskDataPath, LoadOptions.SetBaseUri);
                _repository = IsoRepository.Create(IsoRepositoryType.UNKNOWN);
                TaskDataHelper.IsoRepository = _repository;
                _repository.Load(xml.Root, false);
                // On a major-version mismatch an error is recorded and writing continues into a
                // new empty repository instead of the merged one.
                if (_repository.VersionMajor != TaskDataHelper.WriterSettings.IsoVersion)
                {
                    Debug.AddError(new DebugError { Message = "Unable to merge due to differing ISO standard versions" });
                    _repository = null;
                }
            }

            // Anything else in the output folder is removed along with the old XML.
            if (Directory.Exists(_taskDataPath))
                Directory.Delete(_taskDataPath, recursive: true);

            Directory.CreateDirectory(_taskDataPath);

            if (_repository == null)
                _repository = IsoRepository.Create(IsoRepositoryType.UNKNOWN);

            TaskDataHelper.IsoRepository = _repository;
            // The version from settings is written to both the repository and TaskDataHelper,
            // overriding a merged file's version.
            _repository.VersionMajor = TaskDataHelper.RepositoryVersion = TaskDataHelper.WriterSettings.IsoVersion;
            _repository.VersionMinor = 0;
            _repository.ManagementSoftwareManufacturer = Application;
            _repository.ManagementSoftwareVersion = ApplicationVersion;
            _repository.DataTransferOrigin = IsoDataTransferOriginType.FMIS;

            AddSummaryToRepository(writeFlags);

            _repository.Save(_taskDataPath).Save(taskDataPath);
        }

        private void AddSummaryToRepository(WriterFlags writeFlags)
        {
            if (_summary != null)
            {
                AddCrops();
                AddProducts();
                AddOperators();
                AddDevices();
                AddClients();
                AddFarms();
                AddFields();
                if (writeFlags.HasFlag(WriterFlags.WorkOrders))
                    AddWorkOrders();
            }

            // Prescriptions are added even without a summary, which is the WritePrescriptions
            // path.
            if (writeFlags.HasFlag(WriterFlags.Prescriptions))
                AddPrescriptions();
        }

        private void AddCrops()
        {
            foreach (var crop in _summary.Crops)
                _repository.AddCrop(crop);
        }

        private void AddProducts()
        {
            AddProducts(_summary.Products);
        }

        private void AddProducts(ICollection<Product> products)
        {
            foreach (var product in products)
            {
                // Commodity, Seed and TankMix are tested in that order; any other product goes
                // through GetOrAddProduct.
                if (product is Commodity)
                    _repository.AddCommodity(product as Commodity);
                else if (product is Seed)
                    _repository.AddSeed(product as Seed);
                else if (product is TankMix)
                    _repository.AddTankMix(product as TankMix);
                else _repository.GetOrAddProduct(product);
            }
        }

        private void AddOperators()
        {
            foreach (var worker in _summary.Operators)
                _repository.GetOrAddWorker(worker);
        }

        private void AddClients()
        {
            foreach (var client in _summary.Clients)
                _repository.AddCustomer(client);
        }

        private void AddFarms()
        {
            foreach (var farm in _summary.Farms)
                _repository.AddFarm(farm);
        }

        private void AddFields()
        {
            foreach (var field in _summary.Fields)
                _repository.AddPartField(field);
        }

        private void AddWorkOrders()
        {
            foreach (var workOrder in _summary.WorkOrders)
                _repository.AddWorkOrder(workOrder);
        }

        private void AddPrescriptions()
        {
            var rxMaps = _summary?.RxMaps;

            foreach (var rxMap in rxMaps ?? _rxMaps)
            {
                // Each map's channel products are added before the map itself.
                AddProducts(rxMap.Channels.Select(c => c.Product).ToList());
                _repository.AddRxMap(rxMap);
            }
        }

        private void AddDevices()
        {
            // Vehicles and implements are written only when ExportMachines is set.
            if (TaskDataHelper.WriterSettings.ExportMachines)
            {
                foreach (var vehicle in _summary.Vehicles)
                    _repository.GetOrAddDevice(vehicle);

                foreach (var implement in _summary.Implements)
                    _repository.GetOrAddDevice(implement);
            }
        }
    }
}
