/*
 * Maps a TSK element to and from a task object. ReadAttributes and ReadChildren fill the
 * identifiers, status, three zone codes, grid, practice and ten child lists, building each child
 * from the TaskDataHelper.IsoRepository factory and letting it read its own element. The Add
 * methods build a task in code instead: regular treatment zones get the lowest free code counting
 * up from 0, and the default, out-of-field and position-lost zones get the highest free code
 * counting down from 254. WriteAttributes and WriteChildren put the attributes, times, worker and
 * device allocations, data log triggers, grid and treatment zones back into the given element.
 */
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using Brimeto.Ag.FarmModel.Extensions;

namespace Brimeto.Ag.FarmModel.TaskData
{
    [IsoXmlElementName("TSK")]
    internal class IsoTask : IsoIdXmlElement
    {
        /// <summary>
        /// The lists are created empty, so every collection property returns an empty sequence
        /// before reading rather than null.
        /// </summary>
        private List<IsoTreatmentZone> _treatmentZones = new List<IsoTreatmentZone>();
        private List<IsoWorkerAllocation> _workerAllocations = new List<IsoWorkerAllocation>();
        private List<IsoDeviceAllocation> _deviceAllocations = new List<IsoDeviceAllocation>();
        private List<IsoConnection> _connections = new List<IsoConnection>();
        private List<IsoProductAllocation> _productAllocations = new List<IsoProductAllocation>();
        private List<IsoDataLogTrigger> _dataLogTriggers = new List<IsoDataLogTrigger>();
        private List<IsoCommentAllocation> _commentAllocations = new List<IsoCommentAllocation>();
        private List<IsoTimeLog> _timeLogs = new List<IsoTimeLog>();
        private List<IsoTime> _times = new List<IsoTime>();
        private List<IsoGuidanceAllocation> _guidanceAllocations = new List<IsoGuidanceAllocation>();

        public string CustomerId { get; set; }
        public string FarmId { get; set; }
        public string FieldId { get; set; }
        public string ResponsibleWorkerId { get; set; }
        public IsoTaskStatusType Status { get; set; }
        /// <summary>
        /// These three codes have private setters: only ReadAttributes or the matching
        /// Add…TreatmentZone method assigns them, and each should equal the Code of a zone in
        /// _treatmentZones.
        /// </summary>
        public byte? DefaultTreatmentZoneCode { get; private set; }
        public byte? PositionLostTreatmentZoneCode { get; private set; }
        public byte? OutOfFieldTreatmentZoneCode { get; private set; }
        public IsoGrid Grid { get; set; }
        public IsoOperTechPractice Practice { get; private set; }

        public IEnumerable<IsoTreatmentZone> TreatmentZones
        {
            get { return _treatmentZones; }
        }
        public IEnumerable<IsoTime> Times
        {
            get { return _times; }
        }
        public IEnumerable<IsoWorkerAllocation> WorkerAllocations
        {
            get { return _workerAllocations; }
        }
        public IEnumerable<IsoDeviceAllocation> DeviceAllocations
        {
            get { return _deviceAllocations; }
        }
        public IEnumerable<IsoConnection> Connections
        {
            get { return _connections; }
        }
        public IEnumerable<IsoProductAllocation> ProductAllocations
        {
            get { return _productAllocations; }
        }
        public IEnumerable<IsoDataLogTrigger> DataLogTriggers
        {
            get { return _dataLogTriggers; }
        }
        public IEnumerable<IsoCommentAllocation> CommentAllocations
        {
            get { return _commentAllocations; }
        }
        public IEnumerable<IsoTimeLog> TimeLogs
        {
            get { return _timeLogs; }
        }
        public IEnumerable<IsoGuidanceAllocation> GuidanceAllocations
        {
            get { return _guidanceAllocations; }
        }

        /// <summary>
        /// Attributes A to J map in order to id, name, customer, farm, field, responsible worker,
        /// status and the default, position-lost and out-of-field zone codes.
        /// </summary>
        protected override void ReadAttributes(XElement element)
        {
            Id = element.StringAttribute("A");
            Name = element.StringAttribute("B");
            CustomerId = element.StringAttribute("C");
            FarmId = element.StringAttribute("D");
            FieldId = element.StringAttribute("E");
            ResponsibleWorkerId = element.StringAttribute("F");
            // Status is read as a short and cast to the enum; WriteAttributes writes it back as an
            // int.
            Status = (IsoTaskStatusType)element.ShortAttribute("G");
            DefaultTreatmentZoneCode = element.NullableByteAttribute("H");
            PositionLostTreatmentZoneCode = element.NullableByteAttribute("I");
            OutOfFieldTreatmentZoneCode = element.NullableByteAttribute("J");
        }

        protected override void ReadChildren(XElement element)
        {
            // Element returns only the first GRD child, so at most one grid is kept; the same
            // holds for OTP below.
            XElement grdEle = element.Element("GRD");
            if (grdEle != null)
            {
                var grid = TaskDataHelper.IsoRepository.NewGrid();
                grid.ReadXml(grdEle);
                Grid = grid;
            }

            XElement otpEle = element.Element("OTP");
            if (otpEle != null)
            {
                var otp = TaskDataHelper.IsoRepository.NewOperTechPractice();
                otp.ReadXml(otpEle);
                Practice = otp;
            }

            // Each repeating child kind is read in document order and appended to its list, so the
            // lists keep the file's order for writing back.
            foreach (var ele in element.Elements("TZN"))
            {
                var tzn = TaskDataHelper.IsoRepository.NewTreatmentZone();
                tzn.ReadXml(ele);
                _treatmentZones.Add(tzn);
            }

            foreach (var timeEle in element.Elements("TIM"))
            {
                var tim = TaskDataHelper.IsoRepository.NewTime();
                tim.ReadXml(timeEle);
                _times.Add(tim);
            }

            foreach (var ele in element.Elements("WAN"))
            {
                var wan = TaskDataHelper.IsoRepository.NewWorkerAllocation();
                wan.ReadXml(ele);
                _workerAllocations.Add(wan);
            }

            foreach (var ele in element.Elements("DAN"))
            {
                var dan = TaskDataHelper.IsoRepository.NewDeviceAllocation();
                dan.ReadXml(ele);
                _deviceAllocations.Add(dan);
            }

            foreach (var ele in element.Elements("CNN"))
            {
                var cnn = TaskDataHelper.IsoRepository.NewConnection();
                cnn.ReadXml(ele);
                _connections.Add(cnn);
            }

            foreach (var ele in element.Elements("PAN"))
            {
                var pan = TaskDataHelper.IsoRepository.NewProductAllocation();
                pan.ReadXml(ele);
                _productAllocations.Add(pan);
            }

            foreach (var ele in element.Elements("DLT"))
            {
                IsoDataLogTrigger dlt = TaskDataHelper.IsoRepository.NewDataLogTrigger();
                dlt.ReadXml(ele);
                _dataLogTriggers.Add(dlt);
            }

            foreach (var ele in element.Elements("CAN"))
            {
                var can = TaskDataHelper.IsoRepository.NewCommentAllocation();
                can.ReadXml(ele);
                _commentAllocations.Add(can);
            }

            foreach (var ele in element.Elements("TLG"))
            {
                var tlg = TaskDataHelper.IsoRepository.NewTimeLog();
                tlg.ReadXml(ele);
                _timeLogs.Add(tlg);
            }

            foreach (var ele in element.Elements("GAN"))
            {
                var gan = TaskDataHelper.IsoRepository.NewGuidanceAllocation();
                gan.ReadXml(ele);
                _guidanceAllocations.Add(gan);
            }
        }

        protected override void WriteAttributes(XElement element)
        {
            element.SetAttributeValue("A", Id);
            // Name is passed through Truncate with a limit of 32 before it is written.
            element.SetAttributeValue("B", Name.Truncate(32));
            element.SetAttributeValue("C", CustomerId);
            element.SetAttributeValue("D", FarmId);
            element.SetAttributeValue("E", FieldId);
            element.SetAttributeValue("F", ResponsibleWorkerId);
            element.SetAttributeValue("G", (int)Status);
            element.SetAttributeValue("H", DefaultTreatmentZoneCode);
            element.SetAttributeValue("I", PositionLostTreatmentZoneCode);
            element.SetAttributeValue("J", OutOfFieldTreatmentZoneCode);
        }

        /// <summary>
        /// Children are written grouped by kind in this order: times, worker allocations, device
        /// allocations, data log triggers, grid, treatment zones, whatever order they had when
        /// read.
        /// </summary>
        protected override void WriteChildren(XElement element)
        {
            foreach (var e in _times)
            {
                e.WriteXml(element);
            }

            foreach (var e in _workerAllocations)
            {
                e.WriteXml(element);
            }

            foreach (var e in _deviceAllocations)
            {
                e.WriteXml(element);
            }

            foreach (var e in _dataLogTriggers)
            {
                e.WriteXml(element);
            }

            // The grid is optional and written only when one was read or assigned.
            if (Grid != null)
                Grid.WriteXml(element);

            foreach (var e in _treatmentZones)
            {
                e.WriteXml(element);
            }
        }

        /// <summary>
        /// Finds the first iso code that doesnt exist
        /// </summary>
        private byte GetUniqueTreatmentZoneCode()
        {
            // Counts up from 0 to the first code no zone uses. With zone codes {0, 1, 3}: 0 is
            // taken, so 1; 1 is taken, so 2; 2 is free, so 2 is returned.
            byte uniqueCode = 0;
            IsoTreatmentZone zone = _treatmentZones.FirstOrDefault(t => t.Code == uniqueCode);
            while (zone != null)
            {
                // The lambda captures uniqueCode itself, so each pass of the loop searches for the
                // current, incremented value.
                zone = _treatmentZones.FirstOrDefault(t => t.Code == uniqueCode);
                if (zone == null)
                {
                    break;
                }

                uniqueCode += 1;
                // If 0 through 254 are all taken, the loop stops at 255 and returns it without
                // checking whether a zone uses it.
                if (uniqueCode == 255)
                {
                    break;
                }
            }

            return uniqueCode;
        }

        /// <summary>
        /// finds the first iso code that doesnt exist
        /// </summary>
        private byte GetUniqueTreatmentZoneCodeReverse()
        {
            // Mirror of the upward search, starting at 254. With no zones it returns 254; with 254
            // and 253 taken it returns 252.
            byte uniqueCode = 254;
            IsoTreatmentZone zone = _treatmentZones.FirstOrDefault(t => t.Code == uniqueCode);
            while (zone != null)
            {
                zone = _treatmentZones.FirstOrDefault(t => t.Code == uniqueCode);
                if (zone == null)
                {
                    break;
                }

                uniqueCode -= 1;
                // If 254 down to 1 are all taken, the loop stops at 0 and returns it without
                // checking it.
                if (uniqueCode == 0)
                {
                    break;
                }
            }

            return uniqueCode;
        }

        /// <summary>
        /// Uses the downward search so special zones sit at the top of the code range, away from
        /// regular zones counted up from 0. Each channel gets its own DefaultRate as the zone's
        /// value.
        /// </summary>
        internal void AddDefaultTreatmentZone(List<RxChannel> rxChannels)
        {
            IsoTreatmentZone zone = TaskDataHelper.IsoRepository.NewTreatmentZone();
            zone.Code = GetUniqueTreatmentZoneCodeReverse();
            zone.Name = @"Default";
            foreach (var channel in rxChannels)
            {
                zone.AddVariable(channel, channel.DefaultRate);
            }

            // Records the chosen code so WriteAttributes emits it as attribute H.
            DefaultTreatmentZoneCode = zone.Code;
            _treatmentZones.Add(zone);
        }

        /// <summary>
        /// Same as the default zone but recorded as the out-of-field code, attribute J. Called
        /// after AddDefaultTreatmentZone on an empty task it gets 253.
        /// </summary>
        internal void AddOutOfFieldTreatmentZone(List<RxChannel> rxChannels)
        {
            IsoTreatmentZone zone = TaskDataHelper.IsoRepository.NewTreatmentZone();
            zone.Code = GetUniqueTreatmentZoneCodeReverse();
            zone.Name = @"Out of Field";
            foreach (var channel in rxChannels)
            {
                zone.AddVariable(channel, channel.DefaultRate);
            }

            OutOfFieldTreatmentZoneCode = zone.Code;
            _treatmentZones.Add(zone);
        }

        /// <summary>
        /// Same pattern again, recorded as the position-lost code, attribute I.
        /// </summary>
        internal void AddPositionLostTreatmentZone(List<RxChannel> rxChannels)
        {
            IsoTreatmentZone zone = TaskDataHelper.IsoRepository.NewTreatmentZone();
            zone.Code = GetUniqueTreatmentZoneCodeReverse();
            zone.Name = @"Position Lost";
            foreach (var channel in rxChannels)
            {
                zone.AddVariable(channel, channel.DefaultRate);
            }

            PositionLostTreatmentZoneCode = zone.Code;
            _treatmentZones.Add(zone);
        }

        /// <summary>
        /// Builds a zone with no polygon and a null value for every channel, and returns its code
        /// so the caller can refer to it.
        /// </summary>
        internal byte AddBlankTreatmentZone(List<RxChannel> rxChannels)
        {
            IsoTreatmentZone zone = TaskDataHelper.IsoRepository.NewTreatmentZone();
            zone.Code = GetUniqueTreatmentZoneCode();
            foreach (var channel in rxChannels)
            {
                zone.AddVariable(channel, null);
            }

            _treatmentZones.Add(zone);
            return zone.Code;
        }

        /// <summary>
        /// One zone per polygon, with one variable per channel.
        /// </summary>
        internal void AddTreatmentZone(RxPolygon rxPolygon, List<RxChannel> rxChannels)
        {
            IsoTreatmentZone zone = TaskDataHelper.IsoRepository.NewTreatmentZone();
            zone.Code = GetUniqueTreatmentZoneCode();
            zone.AddPolygon(rxPolygon);
            // rxPolygon.Values is read in parallel with rxChannels by index, so it must hold at
            // least as many entries as there are channels, in the same order.
            for (int i = 0; i < rxChannels.Count; i++)
            {
                zone.AddVariable(rxChannels[i], rxPolygon.Values[i]);
            }

            _treatmentZones.Add(zone);
        }

        /// <summary>
        /// One zone covering several polygons that share a single value for one channel; an empty
        /// polygon list still adds a zone with just the variable.
        /// </summary>
        internal void AddTreatmentZone(RxChannel rxChannel, double value, List<RxPolygon> rxPolygons)
        {
            IsoTreatmentZone zone = TaskDataHelper.IsoRepository.NewTreatmentZone();
            zone.Code = GetUniqueTreatmentZoneCode();
            foreach (var rxPolygon in rxPolygons)
            {
                zone.AddPolygon(rxPolygon);
            }

            zone.AddVariable(rxChannel, value);
            _treatmentZones.Add(zone);
        }

        /// <summary>
        /// values is indexed in parallel with rxChannels, so it needs at least rxChannels.Count
        /// entries; the new code is returned to the caller.
        /// </summary>
        internal byte AddTreatmentZone(List<RxChannel> rxChannels, List<double> values)
        {
            IsoTreatmentZone zone = TaskDataHelper.IsoRepository.NewTreatmentZone();
            zone.Code = GetUniqueTreatmentZoneCode();
            for (int i = 0; i < rxChannels.Count; i++)
            {
                zone.AddVariable(rxChannels[i], values[i]);
            }

            _treatmentZones.Add(zone);
            return zone.Code;
        }

        /// <summary>
        /// Adds at most one trigger for IsoDevice.RDPR, so calling this repeatedly or after reading
        /// a file that already has one changes nothing.
        /// </summary>
        internal void AddDefaultDataLogTrigger()
        {
            if (!_dataLogTriggers.Any(v => v.DDI == IsoDevice.RDPR))
            {
                IsoDataLogTrigger dataLogTrigger = TaskDataHelper.IsoRepository.NewDataLogTrigger();
                dataLogTrigger.DDI = IsoDevice.RDPR;
                // The method is a flag combination, so one trigger asks for logging by time,
                // distance, threshold and on change together.
                dataLogTrigger.Method = IsoDataLogTriggerMethodType.Time | IsoDataLogTriggerMethodType.Distance | IsoDataLogTriggerMethodType.Threshold | IsoDataLogTriggerMethodType.OnChange;
                _dataLogTriggers.Add(dataLogTrigger);
            }
        }

        /// <summary>
        /// A worker whose WorkerId is already allocated is silently skipped, so each worker appears
        /// at most once.
        /// </summary>
        internal void AddWorker(IsoWorkerAllocation isoWorkerAllocation)
        {
            if (!WorkerAllocations.Any(o => o.WorkerId == isoWorkerAllocation.WorkerId))
            {
                _workerAllocations.Add(isoWorkerAllocation);
            }
        }

        /// <summary>
        /// Deduplicates by DeviceId the same way; the first allocation for a device is the one
        /// kept.
        /// </summary>
        internal void AddDevice(IsoDeviceAllocation isoDeviceAllocation)
        {
            if (!DeviceAllocations.Any(o => o.DeviceId == isoDeviceAllocation.DeviceId))
            {
                _deviceAllocations.Add(isoDeviceAllocation);
            }
        }

        /// <summary>
        /// Times are not deduplicated; every call appends.
        /// </summary>
        internal void AddTime(IsoTime isoTime)
        {
            _times.Add(isoTime);
        }
    }
}
