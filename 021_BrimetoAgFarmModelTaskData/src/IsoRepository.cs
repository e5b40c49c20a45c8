/*
 * Holds an in-memory ISO 11783 task data set and converts it in both directions. Load passes the
 * root element to ReadXml, whose ReadAttributes and ReadChildren overrides fill typed lists,
 * including elements kept in linked external XML files. UpdateSummary then turns those lists into
 * Summary objects. In the other direction, the Add* and GetOrAdd* methods turn farm-model objects
 * into new ISO elements, and Save writes them out. _objectIdMap ties each model object to the
 * element made for it, so a repeated add reuses that element. _prefixIdMap hands out the next
 * numeric id for each element-name prefix. Many steps read shared state through TaskDataHelper
 * (writer settings, repository version, current repository), so that state must be set before
 * loading or saving.
 */
namespace Brimeto.Ag.FarmModel.TaskData {
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Xml.Linq;
    using Spatial;
    using Guidance;
    using System.IO;
    using Spatial.Utilities;
    using Rasterization;

    [IsoXmlElementName("ISO11783_TaskData")]
    internal partial class IsoRepository : IsoXmlElement {
        /// <summary>
        /// AddTankMix multiplies recipe and ingredient quantities by this when the mix format is
        /// PercentByVolume, before the liquid/solid scaling by 1000. For example, a liquid
        /// ingredient quantity of 0.02 becomes 10000 and then 10000000 as the stored long.
        /// </summary>
        private const double TankMixRateConversion = 500000;

        #region Data

        /// <summary>
        /// Lazily built caches that collect every device element, crop variety, guidance group and
        /// guidance pattern across all their parents. Each stays null until the first add that
        /// needs a new id of that kind. It is then filled from the current lists and extended by
        /// every later add. This lets GetUniqueId see nested ids that no flat list holds.
        /// </summary>
        private List<IsoDeviceElement> _allDeviceElements;
        private List<IsoCropVariety> _allCropVarieties;
        private List<IsoGuidanceGroup> _allGuidanceGroups;
        private List<IsoGuidancePattern> _allGuidancePatterns;
        /// <summary>
        /// One list per top-level element kind. The Read* methods and the Add* methods fill them,
        /// and the Write* methods emit them in insertion order.
        /// </summary>
        private List<IsoBaseStation> _baseStations = new List<IsoBaseStation>();
        private List<IsoCodedComment> _comments = new List<IsoCodedComment>();
        private List<IsoCodedCommentGroup> _commentGroups = new List<IsoCodedCommentGroup>();
        private List<IsoColourLegend> _legends = new List<IsoColourLegend>();
        private List<IsoCropType> _cropTypes = new List<IsoCropType>();
        private List<IsoCulturalPractice> _culturalPractices = new List<IsoCulturalPractice>();
        private List<IsoCustomer> _customers = new List<IsoCustomer>();
        private List<IsoDevice> _devices = new List<IsoDevice>();
        private List<IsoFarm> _farms = new List<IsoFarm>();
        private List<IsoOperationTechnique> _operationTechniques = new List<IsoOperationTechnique>();
        private List<IsoPartField> _fields = new List<IsoPartField>();
        private List<IsoProduct> _products = new List<IsoProduct>();
        private List<IsoProductGroup> _productGroups = new List<IsoProductGroup>();
        private List<IsoTask> _tasks = new List<IsoTask>();
        private List<IsoValuePresentation> _valuePresentations = new List<IsoValuePresentation>();
        private List<IsoWorker> _workers = new List<IsoWorker>();
        private List<IsoExternalFileReference> _externalFileRefs = new List<IsoExternalFileReference>();
        /// <summary>
        /// Shared sensors. GetOrCreateSensor keeps one TaskDataSensor per pair of device element
        /// and entity, so several variables can point at the same sensor.
        /// </summary>
        private List<TaskDataSensor> _sensors = new List<TaskDataSensor>();
        /// <summary>
        /// Per-variable result of the sensor lookup. It is cached even when null, so each variable
        /// is resolved only once.
        /// </summary>
        private Dictionary<TaskDataVariable, TaskDataSensor> _variableSensors = new Dictionary<TaskDataVariable, TaskDataSensor>();
        /// <summary>
        /// One Sensor per CustomSensorType, filled by GetOrCreateCustomSensor. Types with no
        /// mapping store null.
        /// </summary>
        private Dictionary<CustomSensorType, Sensor> _customSensors = new Dictionary<CustomSensorType, Sensor>();
        /// <summary>
        /// Every TaskDataVariable created so far, unique per pair of device element and process
        /// data. It is searched linearly.
        /// </summary>
        private List<TaskDataVariable> _variables = new List<TaskDataVariable>();

        /// <summary>
        /// Maps each farm-model object already exported to the ISO element built or reused for it.
        /// The Add* methods check it first, so adding the same object twice is a no-op. Later
        /// lookups such as AddWorkOrder read ids from it.
        /// </summary>
        private Dictionary<BaseObject, IsoIdXmlElement> _objectIdMap = new Dictionary<BaseObject, IsoIdXmlElement>();
        /// <summary>
        /// Caches the colour legend built for each ColorLegend object, or null when the legend had
        /// no ranges.
        /// </summary>
        private Dictionary<ColorLegend, IsoColourLegend> _legendMap = new Dictionary<ColorLegend, IsoColourLegend>();
        /// <summary>
        /// Caches one value presentation per pair of format and colour legend (the legend may be
        /// null). The key leaves out the DDI conversion, so the first conversion used for a pair is
        /// the one kept.
        /// </summary>
        private Dictionary<Tuple<ValueFormat, IsoColourLegend>, IsoValuePresentation> _formatLegendMap = new Dictionary<Tuple<ValueFormat, IsoColourLegend>, IsoValuePresentation>();
        /// <summary>
        /// Last id number issued per element-name prefix. GetUniqueId and the polygon, line and
        /// point id helpers increment it before each use.
        /// </summary>
        private Dictionary<string, int> _prefixIdMap = new Dictionary<string, int>();

        #endregion Data

        #region Properties

        /// <summary>
        /// Set only by Create, from the type it was asked for.
        /// </summary>
        public IsoRepositoryType Type { get; private set; }

        /// <summary>
        /// Read as a short attribute and cast. ReadAttributes also copies it into
        /// TaskDataHelper.RepositoryVersion.
        /// </summary>
        public IsoVersionMajorType VersionMajor { get; set; }

        public byte VersionMinor { get; set; }

        /// <summary>
        /// These four header strings are cut to 32 characters by WriteAttributes, whatever length
        /// they hold in memory.
        /// </summary>
        public string ManagementSoftwareManufacturer { get; set; }

        public string ManagementSoftwareVersion { get; set; }

        public string TaskControllerManufacturer { get; set; }

        public string TaskControllerVersion { get; set; }

        public IsoDataTransferOriginType DataTransferOrigin { get; set; }

        /// <summary>
        /// These properties return the backing lists themselves, typed as IEnumerable, so callers
        /// see adds made after they take the reference.
        /// </summary>
        public IEnumerable<IsoCodedCommentGroup> CommentGroups => _commentGroups;

        public IEnumerable<IsoProduct> Products => _products;

        public IEnumerable<IsoCodedComment> Comments => _comments;

        public IEnumerable<IsoColourLegend> Legends => _legends;

        public IEnumerable<IsoCulturalPractice> CulturalPractices => _culturalPractices;

        public IEnumerable<IsoOperationTechnique> OperationTechniques => _operationTechniques;

        public IEnumerable<IsoCropType> CropTypes => _cropTypes;

        public IEnumerable<IsoCustomer> Customers => _customers;

        public IEnumerable<IsoFarm> Farms => _farms;

        public IEnumerable<IsoPartField> Fields => _fields;

        public IEnumerable<IsoProductGroup> ProductGroups => _productGroups;

        public IEnumerable<IsoValuePresentation> ValuePresentations => _valuePresentations;

        public IEnumerable<IsoWorker> Workers => _workers;

        public IEnumerable<IsoExternalFileReference> ExternalFileRefs => _externalFileRefs;

        public IEnumerable<IsoDevice> Devices => _devices;

        public IEnumerable<IsoTask> Tasks => _tasks;

        public IEnumerable<IsoBaseStation> BaseStations => _baseStations;

        #endregion Properties

        #region Factory

        /// <summary>
        /// Factory hooks. Most elements this class builds are created through these virtual
        /// methods, so a subclass returned by Create can substitute derived element types.
        /// </summary>
        public virtual IsoAllocationStamp NewAllocationStamp() {
            return new IsoAllocationStamp();
        }

        public virtual IsoBaseStation NewBaseStation() {
            return new IsoBaseStation();
        }

        public virtual IsoCodedComment NewCodedComment() {
            return new IsoCodedComment();
        }

        public virtual IsoCodedCommentGroup NewCodedCommentGroup() {
            return new IsoCodedCommentGroup();
        }

        public virtual IsoCodedCommentListValue NewCodedCommentListValue() {
            return new IsoCodedCommentListValue();
        }

        public virtual IsoColourLegend NewColourLegend() {
            return new IsoColourLegend();
        }

        public virtual IsoColourRange NewColourRange() {
            return new IsoColourRange();
        }

        public virtual IsoCommentAllocation NewCommentAllocation() {
            return new IsoCommentAllocation();
        }

        public virtual IsoConnection NewConnection() {
            return new IsoConnection();
        }

        public virtual IsoCropType NewCropType() {
            return new IsoCropType();
        }

        public virtual IsoCropVariety NewCropVariety() {
            return new IsoCropVariety();
        }

        public virtual IsoCulturalPractice NewCulturalPractice() {
            return new IsoCulturalPractice();
        }

        public virtual IsoOperationTechniqueReference NewOperationTechniqueReference() {
            return new IsoOperationTechniqueReference();
        }

        public virtual IsoCustomer NewCustomer() {
            return new IsoCustomer();
        }

        public virtual IsoDataLogTrigger NewDataLogTrigger() {
            return new IsoDataLogTrigger();
        }

        public virtual IsoDataLogValue NewDataLogValue() {
            return new IsoDataLogValue();
        }

        public virtual IsoDataLogValueMask NewDataLogValueMask() {
            return new IsoDataLogValueMask();
        }

        /// <summary>
        /// Returns null here. ReadDevices takes null as the cue to build each device from
        /// IsoDevice.GetDeviceInfo and IsoDevice.Create. A subclass that returns an instance
        /// therefore bypasses that per-element choice.
        /// </summary>
        public virtual IsoDevice NewDevice() {
            return null;
        }

        public virtual IsoDeviceAllocation NewDeviceAllocation() {
            return new IsoDeviceAllocation();
        }

        public virtual IsoDeviceElement NewDeviceElement() {
            return new IsoDeviceElement();
        }

        public virtual IsoDeviceObjectReference NewDeviceObjectReference() {
            return new IsoDeviceObjectReference();
        }

        public virtual IsoDeviceProcessData NewDeviceProcessData() {
            return new IsoDeviceProcessData();
        }

        public virtual IsoDeviceProperty NewDeviceProperty() {
            return new IsoDeviceProperty();
        }

        public virtual IsoDeviceValuePresentation NewDeviceValuePresentation() {
            return new IsoDeviceValuePresentation();
        }

        public virtual IsoExternalFileReference NewExternalFileReference() {
            return new IsoExternalFileReference();
        }

        public virtual IsoFarm NewFarm() {
            return new IsoFarm();
        }

        public virtual IsoGrid NewGrid() {
            return new IsoGrid();
        }

        public virtual IsoLinestring NewLinestring() {
            return new IsoLinestring();
        }

        public virtual IsoOperationTechnique NewOperationTechnique() {
            return new IsoOperationTechnique();
        }

        public virtual IsoOperTechPractice NewOperTechPractice() {
            return new IsoOperTechPractice();
        }

        public virtual IsoPartField NewPartField() {
            return new IsoPartField();
        }

        public virtual IsoPoint NewPoint() {
            return new IsoPoint();
        }

        public virtual IsoPolygon NewPolygon() {
            return new IsoPolygon();
        }

        public virtual IsoPosition NewPosition() {
            return new IsoPosition();
        }

        public virtual IsoPositionMask NewPositionMask() {
            return new IsoPositionMask();
        }

        public virtual IsoProcessDataVariable NewProcessDataVariable() {
            return new IsoProcessDataVariable();
        }

        public virtual IsoProduct NewProduct() {
            return new IsoProduct();
        }

        public virtual IsoProductAllocation NewProductAllocation() {
            return new IsoProductAllocation();
        }

        public virtual IsoProductGroup NewProductGroup() {
            return new IsoProductGroup();
        }

        public virtual IsoProductRelation NewProductRelation() {
            return new IsoProductRelation();
        }

        public virtual IsoTask NewTask() {
            return new IsoTask();
        }

        public virtual IsoTime NewTime() {
            return new IsoTime();
        }

        public virtual IsoTimeLog NewTimeLog() {
            return new IsoTimeLog();
        }

        public virtual IsoTimeMask NewTimeMask() {
            return new IsoTimeMask();
        }

        public virtual IsoTreatmentZone NewTreatmentZone() {
            return new IsoTreatmentZone();
        }

        public virtual IsoValuePresentation NewValuePresentation() {
            return new IsoValuePresentation();
        }

        public virtual IsoWorker NewWorker() {
            return new IsoWorker();
        }

        public virtual IsoWorkerAllocation NewWorkerAllocation() {
            return new IsoWorkerAllocation();
        }

        public virtual IsoGuidanceAllocation NewGuidanceAllocation() {
            return new IsoGuidanceAllocation();
        }

        public virtual IsoGuidanceGroup NewGuidanceGroup() {
            return new IsoGuidanceGroup();
        }

        public virtual IsoGuidancePattern NewGuidancePattern() {
            return new IsoGuidancePattern();
        }

        public virtual IsoGuidanceShift NewGuidanceShift() {
            return new IsoGuidanceShift();
        } 

        #endregion Factory

        #region XML

        /// <summary>
        /// Enum fields are short attributes cast straight to the enum type, so a number with no
        /// named member passes through as an unnamed enum value rather than failing.
        /// </summary>
        protected override void ReadAttributes(XElement element) {
            VersionMajor = (IsoVersionMajorType)element.ShortAttribute("VersionMajor");
            VersionMinor = element.ByteAttribute("VersionMinor");
            ManagementSoftwareManufacturer = element.StringAttribute("ManagementSoftwareManufacturer");
            ManagementSoftwareVersion = element.StringAttribute("ManagementSoftwareVersion");
            TaskControllerManufacturer = element.StringAttribute("TaskControllerManufacturer");
            TaskControllerVersion = element.StringAttribute("TaskControllerVersion");
            DataTransferOrigin = (IsoDataTransferOriginType)element.ShortAttribute("DataTransferOrigin");
            // Publishes the file's major version globally. VerifyExportType and AddRxMapAsPolygons
            // branch on TaskDataHelper.RepositoryVersion, so loading a file changes how
            // prescriptions are written later.
            TaskDataHelper.RepositoryVersion = VersionMajor;
        }

        /// <summary>
        /// Reads each top-level kind in a fixed order, then linked external files, then grid
        /// binaries. External files must come after ReadExternalFileReferences because they walk
        /// _externalFileRefs. Grid binaries come last so tasks read from external files also get
        /// their grids loaded.
        /// </summary>
        protected override void ReadChildren(XElement element) {
            ReadBaseStations(element);
            ReadCodedCommentGroups(element);
            ReadCodedComments(element);
            ReadColourLegends(element);
            ReadCulturalPractices(element);
            ReadOperationTechniques(element);
            ReadCropTypes(element);
            ReadCustomers(element);
            ReadFarms(element);
            ReadPartFields(element);
            ReadProductGroups(element);
            ReadProducts(element);
            ReadValuePresentations(element);
            ReadWorkers(element);
            ReadDevices(element);
            ReadTasks(element);
            ReadExternalFileReferences(element);
            // The folder is taken from the document's own location, so external and grid files are
            // expected beside the main XML file.
            ReadExternalFiles(element.DocumentPath());
            ReadGridFiles(element.DocumentPath());
        }

        /// <summary>
        /// Every Read* method follows one pattern: create through the factory hook, let the element
        /// parse itself, then append. Children with other names are ignored. A second call, as
        /// ReadExternalFiles makes with an external root, appends to the list rather than replacing
        /// it.
        /// </summary>
        private void ReadBaseStations(XElement element) {
            foreach (var baseStationElement in element.Elements("BSN")) {
                var baseStation = NewBaseStation();
                baseStation.ReadXml(baseStationElement);
                _baseStations.Add(baseStation);
            }
        }

        private void ReadCodedCommentGroups(XElement element) {
            foreach (var groupElement in element.Elements("CCG")) {
                var group = NewCodedCommentGroup();
                group.ReadXml(groupElement);
                _commentGroups.Add(group);
            }
        }

        private void ReadCodedComments(XElement element) {
            foreach (var commentElement in element.Elements("CCT")) {
                var comment = NewCodedComment();
                comment.ReadXml(commentElement);
                _comments.Add(comment);
            }
        }

        private void ReadColourLegends(XElement element) {
            foreach (var legendElement in element.Elements("CLD")) {
                var legend = NewColourLegend();
                legend.ReadXml(legendElement);
                _legends.Add(legend);
            }
        }

        private void ReadCulturalPractices(XElement element) {
            foreach (var culturalPracticeElement in element.Elements("CPC")) {
                var culturalPractice = NewCulturalPractice();
                culturalPractice.ReadXml(culturalPracticeElement);
                _culturalPractices.Add(culturalPractice);
            }
        }

        private void ReadOperationTechniques(XElement element) {
            foreach (var otqElement in element.Elements("OTQ")) {
                var otq = NewOperationTechnique();
                otq.ReadXml(otqElement);
                _operationTechniques.Add(otq);
            }
        }

        private void ReadCropTypes(XElement element) {
            foreach (var cropTypeElement in element.Elements("CTP")) {
                var cropType = NewCropType();
                cropType.ReadXml(cropTypeElement);
                _cropTypes.Add(cropType);
            }
        }

        private void ReadCustomers(XElement element) {
            foreach (var customerElement in element.Elements("CTR")) {
                var customer = NewCustomer();
                customer.ReadXml(customerElement);
                _customers.Add(customer);
            }
        }

        private void ReadFarms(XElement element) {
            foreach (var farmElement in element.Elements("FRM")) {
                var farm = NewFarm();
                farm.ReadXml(farmElement);
                _farms.Add(farm);
            }
        }

        private void ReadPartFields(XElement element) {
            foreach (var fieldElement in element.Elements("PFD")) {
                var field = NewPartField();
                field.ReadXml(fieldElement);
                _fields.Add(field);
            }
        }

        private void ReadProductGroups(XElement element) {
            foreach (var productGroupElement in element.Elements("PGP")) {
                var productGroup = NewProductGroup();
                productGroup.ReadXml(productGroupElement);
                _productGroups.Add(productGroup);
            }
        }

        private void ReadProducts(XElement element) {
            foreach (var productElement in element.Elements("PDT")) {
                var product = NewProduct();
                product.ReadXml(productElement);
                _products.Add(product);
            }
        }

        private void ReadValuePresentations(XElement element) {
            foreach (var vpnElement in element.Elements("VPN")) {
                var vpn = NewValuePresentation();
                vpn.ReadXml(vpnElement);
                _valuePresentations.Add(vpn);
            }
        }

        private void ReadWorkers(XElement element) {
            foreach (var workerElement in element.Elements("WKR")) {
                var worker = NewWorker();
                worker.ReadXml(workerElement);
                _workers.Add(worker);
            }
        }

        private void ReadDevices(XElement element) {
            foreach (var deviceElement in element.Elements("DVC")) {
                var device = NewDevice();
                // A null from the hook means the base repository builds the device from its own
                // element. The device info read from the element decides which IsoDevice variant
                // IsoDevice.Create returns.
                if (device == null) {
                    var deviceInfo = IsoDevice.GetDeviceInfo(deviceElement);
                    device = IsoDevice.Create(deviceInfo);
                }
                
                device.ReadXml(deviceElement);
                _devices.Add(device);
            }
        }

        private void ReadTasks(XElement element) {
            foreach (var taskElement in element.Elements("TSK")) {
                var trackingData = NewTask();
                trackingData.ReadXml(taskElement);
                _tasks.Add(trackingData);
            }
        }

        private void ReadExternalFileReferences(XElement element) {
            foreach (var xfrElement in element.Elements("XFR")) {
                var xfr = NewExternalFileReference();
                xfr.ReadXml(xfrElement);
                _externalFileRefs.Add(xfr);
            }
        }

        /// <summary>
        /// Only XML references are followed. Each file is looked up in the folder as Filename plus
        /// ".xml" and must have the root name XFC. The first three characters of the file name, not
        /// its content, decide which Read* method parses the root. A missing file is skipped. Any
        /// exception from loading or parsing, including a name shorter than three characters, is
        /// logged through Debug.AddError, and the loop moves on to the next reference.
        /// </summary>
        private void ReadExternalFiles(string folder) {
            foreach (var isoXFR in _externalFileRefs) {
                if (isoXFR.FileType == IsoExternalFileReferenceType.XML) {
                    var filename = Path.Combine(folder, isoXFR.Filename + ".xml");
                    if (File.Exists(filename)) {
                        try {
                            var xmlDoc = XDocument.Load(filename, LoadOptions.SetBaseUri);
                            if (xmlDoc.Root.Name == "XFC") {
                                // The document is stored before parsing, so WriteExternalFiles can
                                // save it back even when the name prefix matches no case below or
                                // parsing fails.
                                isoXFR.Document = xmlDoc;
                                var elementName = isoXFR.Filename.Substring(0, 3);
                                switch (elementName) {
                                    case "CCG":
                                        ReadCodedCommentGroups(xmlDoc.Root);
                                        break;
                                    case "CCT":
                                        ReadCodedComments(xmlDoc.Root);
                                        break;
                                    case "CLD":
                                        ReadColourLegends(xmlDoc.Root);
                                        break;
                                    case "CPC":
                                        ReadCulturalPractices(xmlDoc.Root);
                                        break;
                                    case "OTQ":
                                        ReadOperationTechniques(xmlDoc.Root);
                                        break;
                                    case "CTP":
                                        ReadCropTypes(xmlDoc.Root);
                                        break;
                                    case "CTR":
                                        ReadCustomers(xmlDoc.Root);
                                        break;
                                    case "FRM":
                                        ReadFarms(xmlDoc.Root);
                                        break;
                                    case "PFD":
                                        ReadPartFields(xmlDoc.Root);
                                        break;
                                    case "PGP":
                                        ReadProductGroups(xmlDoc.Root);
                                        break;
                                    case "PDT":
                                        ReadProducts(xmlDoc.Root);
                                        break;
                                    case "VPN":
                                        ReadValuePresentations(xmlDoc.Root);
                                        break;
                                    case "WKR":
                                        ReadWorkers(xmlDoc.Root);
                                        break;
                                    case "DVC":
                                        ReadDevices(xmlDoc.Root);
                                        break;
                                    case "TSK":
                                        ReadTasks(xmlDoc.Root);
                                        break;
                                    default:
                                        break;
                                }
                            }
                        } catch (Exception ex) {
                            Debug.AddError(new DebugError() { Exception = ex });
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Runs after all tasks, including those from external files, are read. Only tasks whose
        /// Grid was set while parsing load a binary from the folder.
        /// </summary>
        private void ReadGridFiles(string folder) {
            foreach (var isoTask in _tasks.Where(t => t.Grid != null)) {
                isoTask.Grid.LoadGridBinary(folder);
            }
        }

        /// <summary>
        /// Mirrors the naming in ReadExternalFiles, so a loaded file is written back to the same
        /// relative name. References with no Document are skipped by the null-conditional call.
        /// </summary>
        private void WriteExternalFiles(string folder) {
            foreach (var isoXFR in _externalFileRefs) {
                if (isoXFR.FileType == IsoExternalFileReferenceType.XML) {
                    var filename = Path.Combine(folder, isoXFR.Filename + ".xml");
                    isoXFR.Document?.Save(filename);
                }
            }
        }

        /// <summary>
        /// Each task's grid writes its own binary into the folder under the grid's Filename.
        /// </summary>
        private void WriteGridFiles(string folder) {
            foreach (var isoTask in _tasks) {
                if (isoTask.Grid != null) {
                    isoTask.Grid.CreateGridBinary(folder);
                }
            }
        }

        /// <summary>
        /// Finds the first free name made of the element-name prefix and a five-digit counter
        /// starting at 1: with prefix P and P00001 taken, it picks P00002. It then registers a new
        /// XML reference whose document holds an empty XFC root, and returns that root. The caller
        /// writes its children there instead of into the main document.
        /// </summary>
        private XElement NewExternalFile(Type type) {
            var count = 0;
            string filename = null;
            var elementName = IsoXmlExtensions.GetElementName(type);
            do {
                count++;
                filename = elementName + count.ToString("D5");
            } while (_externalFileRefs.Any(x => x.Filename == filename));

            var doc = NewExternalFileReference();
            doc.Filename = filename;
            doc.FileType = IsoExternalFileReferenceType.XML;
            doc.Document = new XDocument(new XElement("XFC"));
            _externalFileRefs.Add(doc);
            return doc.Document.Root;
        }

        /// <summary>
        /// Numeric header values are written as ints. Each text value is cut to 32 characters.
        /// </summary>
        protected override void WriteAttributes(XElement element) {
            element.SetAttributeValue("VersionMajor", (int)VersionMajor);
            element.SetAttributeValue("VersionMinor", (int)VersionMinor);
            element.SetAttributeValue("ManagementSoftwareManufacturer", ManagementSoftwareManufacturer.Truncate(32));
            element.SetAttributeValue("ManagementSoftwareVersion", ManagementSoftwareVersion.Truncate(32));
            element.SetAttributeValue("TaskControllerManufacturer", TaskControllerManufacturer.Truncate(32));
            element.SetAttributeValue("TaskControllerVersion", TaskControllerVersion.Truncate(32));
            element.SetAttributeValue("DataTransferOrigin", (int)DataTransferOrigin);
        }

        /// <summary>
        /// Writes the kinds in a fixed order, different from ReadChildren. External file references
        /// go last because the Write* calls above may register new references through
        /// NewExternalFile, and those must be included.
        /// </summary>
        protected override void WriteChildren(XElement element) {
            WriteCropTypes(element);
            WriteProductGroups(element);
            WriteProducts(element);
            WriteValuePresentations(element);
            WriteColourLegends(element);
            WriteWorkers(element);
            WriteDevices(element);
            WriteCustomers(element);
            WriteFarms(element);
            WriteFields(element);
            WriteTasks(element);
            WriteExternalFileReferences(element);
        }

        /// <summary>
        /// Every Write* method below follows one pattern. An empty list writes nothing. With
        /// ExternalFiles enabled and at least one element whose Element is still null, the parent
        /// is swapped for the root of a new XFC file. All elements of the list are then written to
        /// that one parent, so elements that already had an Element go to the new file too.
        /// </summary>
        private void WriteCropTypes(XElement parent) {
            if (_cropTypes.Any()) {
                if (TaskDataHelper.WriterSettings.ExternalFiles) {
                    if (_cropTypes.Any(x => x.Element == null)) {
                        parent = NewExternalFile(typeof(IsoCropType));
                    }
                }

                foreach (var cropType in _cropTypes) {
                    cropType.WriteXml(parent);
                }
            }
        }

        private void WriteProductGroups(XElement parent) {
            if (_productGroups.Any()) {
                if (TaskDataHelper.WriterSettings.ExternalFiles) {
                    if (_productGroups.Any(x => x.Element == null)) {
                        parent = NewExternalFile(typeof(IsoProductGroup));
                    }
                }

                foreach (var productGroup in _productGroups) {
                    productGroup.WriteXml(parent);
                }
            }
        }

        private void WriteProducts(XElement parent) {
            if (_products.Any()) {
                if (TaskDataHelper.WriterSettings.ExternalFiles) {
                    if (_products.Any(x => x.Element == null)) {
                        parent = NewExternalFile(typeof(IsoProduct));
                    }
                }

                foreach (var product in _products) {
                    product.WriteXml(parent);
                }
            }
        }

        private void WriteValuePresentations(XElement parent) {
            if (_valuePresentations.Any()) {
                if (TaskDataHelper.WriterSettings.ExternalFiles) {
                    if (_valuePresentations.Any(x => x.Element == null)) {
                        parent = NewExternalFile(typeof(IsoValuePresentation));
                    }
                }

                foreach (var vpn in _valuePresentations) {
                    vpn.WriteXml(parent);
                }
            }
        }

        private void WriteColourLegends(XElement parent) {
            if (_legends.Any()) {
                if (TaskDataHelper.WriterSettings.ExternalFiles) {
                    if (_legends.Any(x => x.Element == null)) {
                        parent = NewExternalFile(typeof(IsoColourLegend));
                    }
                }

                foreach (var cld in _legends) {
                    cld.WriteXml(parent);
                }
            }
        }

        private void WriteWorkers(XElement parent) {
            if (_workers.Any()) {
                if (TaskDataHelper.WriterSettings.ExternalFiles) {
                    if (_workers.Any(x => x.Element == null)) {
                        parent = NewExternalFile(typeof(IsoWorker));
                    }
                }

                foreach (var worker in _workers) {
                    worker.WriteXml(parent);
                }
            }
        }

        private void WriteDevices(XElement parent) {
            if (_devices.Any()) {
                if (TaskDataHelper.WriterSettings.ExternalFiles) {
                    if (_devices.Any(x => x.Element == null)) {
                        parent = NewExternalFile(typeof(IsoDevice));
                    }
                }

                foreach (var device in _devices) {
                    device.WriteXml(parent);
                }
            }
        }

        private void WriteCustomers(XElement parent) {
            if (_customers.Any()) {
                if (TaskDataHelper.WriterSettings.ExternalFiles) {
                    if (_customers.Any(x => x.Element == null)) {
                        parent = NewExternalFile(typeof(IsoCustomer));
                    }
                }

                foreach (var customer in _customers) {
                    customer.WriteXml(parent);
                }
            }
        }

        private void WriteFarms(XElement parent) {
            if (_farms.Any()) {
                if (TaskDataHelper.WriterSettings.ExternalFiles) {
                    if (_farms.Any(x => x.Element == null)) {
                        parent = NewExternalFile(typeof(IsoFarm));
                    }
                }

                foreach (var farm in _farms) {
                    farm.WriteXml(parent);
                }
            }
        }

        private void WriteFields(XElement parent) {
            if (_fields.Any()) {
                if (TaskDataHelper.WriterSettings.ExternalFiles) {
                    if (_fields.Any(x => x.Element == null)) {
                        parent = NewExternalFile(typeof(IsoPartField));
                    }
                }

                foreach (var field in _fields) {
                    field.WriteXml(parent);
                }
            }
        }

        private void WriteTasks(XElement parent) {
            if (_tasks.Any()) {
                if (TaskDataHelper.WriterSettings.ExternalFiles) {
                    if (_tasks.Any(x => x.Element == null)) {
                        parent = NewExternalFile(typeof(IsoTask));
                    }
                }

                foreach (var isoTask in _tasks) {
                    isoTask.WriteXml(parent);
                }
            }
        }

        /// <summary>
        /// Emits a reference element for each entry, including those just created while writing the
        /// other kinds.
        /// </summary>
        private void WriteExternalFileReferences(XElement parent) {
            if (_externalFileRefs.Any()) {
                foreach (var xfr in _externalFileRefs) {
                    xfr.WriteXml(parent);
                }
            }
        }

        #endregion XML

        /// <summary>
        /// Compares the TaskControllerManufacturer attribute against four manufacturer substrings,
        /// ignoring case, in a fixed order; the first match wins. A missing attribute or no match
        /// gives UNKNOWN.
        /// </summary>
        public static IsoRepositoryType GetRepositoryType(XElement element) {
            IsoRepositoryType type = IsoRepositoryType.UNKNOWN;
            var taskControllerManufacturer = element.StringAttribute("TaskControllerManufacturer");
            if (taskControllerManufacturer != null) {
                if (taskControllerManufacturer.Contains("welvedex", StringComparison.OrdinalIgnoreCase)) {
                    type = IsoRepositoryType.WELVEDEX;
                } else if (taskControllerManufacturer.Contains("brimeto", StringComparison.OrdinalIgnoreCase)) {
                    type = IsoRepositoryType.Brimeto;
                } else if (taskControllerManufacturer.Contains("ixrarex", StringComparison.OrdinalIgnoreCase)) {
                    type = IsoRepositoryType.IXRAREX;
                } else if (taskControllerManufacturer.Contains("claas", StringComparison.OrdinalIgnoreCase)) {
                    type = IsoRepositoryType.Claas;
                }
            }
            return type;
        }

        /// <summary>
        /// Each known type maps to its subclass, and any other value, UNKNOWN included, gets the
        /// base class. Type is set to the requested value in every case.
        /// </summary>
        public static IsoRepository Create(IsoRepositoryType type = IsoRepositoryType.UNKNOWN) {
            IsoRepository repo = null;
            switch (type) {
                case IsoRepositoryType.WELVEDEX:
                    repo = new WELVEDEX.WelvedexIsoRepository();
                    break;
                case IsoRepositoryType.Brimeto:
                    repo = new Brimeto.BrimetoIsoRepository();
                    break;
                case IsoRepositoryType.IXRAREX:
                    repo = new IXRAREX.IxrarexIsoRepository();
                    break;
                case IsoRepositoryType.Claas:
                    repo = new Claas.ClaasIsoRepository();
                    break;
                default:
                    repo = new IsoRepository();
                    break;
            }
            repo.Type = type;
            return repo;
        }

        #region Sensors

        /// <summary>
        /// Base rule for whether an entity's data become a sensor. Subclasses can narrow or widen
        /// it, and CreateSensor returns null when it says no.
        /// </summary>
        protected virtual bool IsDeviceSensor(TaskDataEntity entity) {
            return entity.IsSensor();
        }

        /// <summary>
        /// Resolves in three steps: the per-variable cache, then an existing sensor with the same
        /// device element and entity, then CreateSensor. When masterDeviceElement is given it
        /// replaces the variable's own element both in the lookup and in the new sensor, so
        /// variables under one master element share a sensor. A null from CreateSensor is cached
        /// too, so the variable is not tried again.
        /// </summary>
        public TaskDataSensor GetOrCreateSensor(TaskDataVariable variable, IsoDeviceElement masterDeviceElement) {
            TaskDataSensor taskDataSensor = null;
            if (!_variableSensors.TryGetValue(variable, out taskDataSensor)) {
                var deviceElement = masterDeviceElement ?? variable.DeviceElement;
                taskDataSensor = _sensors.FirstOrDefault(s => s.DeviceElement == deviceElement && s.Entity == variable.DeviceProcessData.Entity);
                if (taskDataSensor == null) {
                    var sensor = CreateSensor(variable, masterDeviceElement);
                    if (sensor != null) {
                        taskDataSensor = new TaskDataSensor(sensor, variable.DeviceProcessData.Entity, deviceElement);
                        _sensors.Add(taskDataSensor);
                    }
                }
                // Never collides, because this branch only runs when TryGetValue found no entry
                // for the variable.
                _variableSensors.Add(variable, taskDataSensor);
            }
            return taskDataSensor;
        }

        /// <summary>
        /// Returns null unless IsDeviceSensor accepts the entity. The key starts with the device
        /// element id. PGN entities, marked by the IsoDevice.PGN pseudo-DDI, add the PGN number and
        /// its start and stop bits. Other entities add the DDI as four hex digits. A known
        /// SensorType goes through Sensor.CreateSensor, which may supply a name and units. An
        /// unknown type gets a bare Sensor named and unitised from the entity.
        /// </summary>
        protected virtual Sensor CreateSensor(TaskDataVariable variable, IsoDeviceElement masterDeviceElement) {
            Sensor sensor = null;
            var entity = variable.DeviceProcessData.Entity;
            var deviceElement = masterDeviceElement ?? variable.DeviceElement;
            if (IsDeviceSensor(entity)) {
                if (entity.DDI == IsoDevice.PGN) {
                    // For a device element D1, PGN 65000 and bits 8 to 15, the key is
                    // D1_65000_8_15.
                    var sensorKey = $"{deviceElement.Id}_{entity.PGN}_{entity.PGNStartBit}_{entity.PGNStopBit}";
                    if (entity.SensorType != SensorType.UNKNOWN) {
                        sensor = Sensor.CreateSensor(sensorKey, entity.SensorType, null);
                        // In the PGN branch the process data name is never consulted: the sensor
                        // keeps the name CreateSensor gave it, and only an empty name falls back
                        // to the entity description.
                        if (string.IsNullOrEmpty(sensor.Name)) {
                            sensor.Name = entity.Description;
                        }
                        if (sensor.Units == Units.UNKNOWN) {
                            sensor.Units = entity.Unit;
                        }

                    } else {
                        sensor = new Sensor(sensorKey);
                        sensor.Name = entity.Description;
                        sensor.Units = entity.Unit;
                    }
                } else {
                    // DDI 116 on device element D1 gives the key D1_0074, since 116 is hexadecimal
                    // 74.
                    var sensorKey = $"{deviceElement.Id}_{entity.DDI.ToString("X4")}";
                    if (entity.SensorType != SensorType.UNKNOWN) {
                        sensor = Sensor.CreateSensor(sensorKey, entity.SensorType, null);
                        if (sensor.Units == Units.UNKNOWN) {
                            sensor.Units = entity.Unit;
                        }
                        // Name precedence for DDI sensors: the process data name, then the name
                        // CreateSensor supplied, then the entity description. Units are only
                        // filled in when CreateSensor left them UNKNOWN.
                        sensor.Name = (!string.IsNullOrEmpty(variable.DeviceProcessData.Name) ? variable.DeviceProcessData.Name : 
                            (!string.IsNullOrEmpty(sensor.Name) ? sensor.Name : entity.Description));
                    } else {
                        sensor = new Sensor(sensorKey);
                        sensor.Name = !string.IsNullOrEmpty(variable.DeviceProcessData.Name) ? variable.DeviceProcessData.Name : entity.Description;
                        sensor.Units = entity.Unit;
                    }
                }
            }
            return sensor;
        }

        /// <summary>
        /// Builds at most one sensor per type, keyed by type.GetKey(). UNKNOWN and any type without
        /// a case store null, so later calls for them return null without retrying.
        /// </summary>
        public Sensor GetOrCreateCustomSensor(CustomSensorType type) {
            Sensor sensor = null;
            if (!_customSensors.TryGetValue(type, out sensor)) {
                var key = type.GetKey();
                switch (type) {
                    case CustomSensorType.PDOP:
                        sensor = Sensor.CreateSensor(key, SensorType.PDOP);
                        break;
                    case CustomSensorType.HDOP:
                        sensor = Sensor.CreateSensor(key, SensorType.HDOP);
                        break;
                    case CustomSensorType.Width:
                        sensor = Sensor.CreateSensor(key, SensorType.Width);
                        break;
                    case CustomSensorType.Duration:
                        sensor = Sensor.CreateSensor(key, SensorType.Duration);
                        break;
                    case CustomSensorType.Engaged:
                        sensor = Sensor.CreateSensor(key, SensorType.Engaged);
                        break;
                    case CustomSensorType.Distance:
                        sensor = Sensor.CreateSensor(key, SensorType.Distance);
                        break;
                    case CustomSensorType.GrainMoisture:
                        sensor = Sensor.CreateSensor(key, SensorType.GrainMoisture);
                        break;
                    case CustomSensorType.UNKNOWN:
                    default:
                        break;
                }
                _customSensors.Add(type, sensor);
            }
            return sensor;
        }

        /// <summary>
        /// Returns null when either argument is null or the element yields no process data for the
        /// entity. Otherwise it returns the single variable for that element and process data,
        /// creating and recording it on first use. GetOrCreateProcessData may add process data to
        /// the element as a side effect.
        /// </summary>
        public TaskDataVariable GetOrCreateVariable(IsoDeviceElement deviceElement, TaskDataEntity entity) {
            TaskDataVariable variable = null;
            if (deviceElement != null && entity != null) {
                var deviceProcessData = deviceElement.GetOrCreateProcessData(entity);
                if (deviceProcessData != null) {
                    variable = _variables.FirstOrDefault(v => v.DeviceElement == deviceElement && v.DeviceProcessData == deviceProcessData);
                    if (variable == null) {
                        variable = new TaskDataVariable(deviceElement, deviceProcessData);
                        _variables.Add(variable);
                    }
                }
            }
            return variable;
        } 

        /// <summary>
        /// Finds the device element by the log value's element id across all devices. It asks that
        /// element's device for an entity matching the DDI and PGN fields, then defers to the other
        /// overload. An unknown element id or a null entity gives null.
        /// </summary>
        public TaskDataVariable GetOrCreateVariable(IsoDataLogValue dlv) {
            TaskDataVariable variable = null;
            var deviceElement = GetDeviceElement(dlv.ElementId);
            if (deviceElement != null) {
                var entity = deviceElement.Device.GetOrCreateEntity(dlv.DDI, dlv.PGN, dlv.PGNStartBit, dlv.PGNStopBit);
                if (entity != null) {
                    variable = GetOrCreateVariable(deviceElement, entity);
                }
            }
            return variable;
        }              

        /// <summary>
        /// Base rule: only NoFix and Error count as invalid, so every other status, including
        /// unnamed values, is treated as usable.
        /// </summary>
        public virtual bool IsInvalidPositionStatus(IsoPositionStatusType type) {
            return (type == IsoPositionStatusType.NoFix || type == IsoPositionStatusType.Error);
        }

        /// <summary>
        /// This and the virtual members down to IsReplaceableEntity return fixed base answers that
        /// the subclasses from Create can override. None of them is called within this class.
        /// </summary>
        public virtual bool ReportGpsDOPs() {
            return true;
        }

        public virtual SensorType GetHarvestSensorType() {
            return SensorType.MassYield;
        }

        public virtual double GetDefaultDuration() {
            return 1;
        }

        public virtual bool IgnoreWorkStates() {
            return false;
        }

        public virtual bool IgnoreCondensedWorkStates() {
            return false;
        }        

        public virtual bool IsReplaceableEntity(TaskDataEntity dataDictionaryEntity) {
            return true;
        }

        #endregion Sensors

        #region FieldTrust

        /// <summary>
        /// Order matters. Clients come first because AddFarms looks clients up by key, and farms
        /// precede fields because AddField looks farms up by key. Operators stand alone. Crops,
        /// products and devices are added only when Context equals one fixed context name, compared
        /// culture-invariantly and ignoring case.
        /// </summary>
        public void UpdateSummary(Summary summary, string Context) {
            AddClients(summary);
            AddFarms(summary);
            AddFields(summary);
            AddOperators(summary);
            if (string.Equals(Context, "JaldaVik", StringComparison.InvariantCultureIgnoreCase)) {
                AddCrops(summary);
                AddProducts(summary);
                AddDevices(summary);
            }
        }

        /// <summary>
        /// Client keys are the ISO customer ids, which AddFarms and AddField use to link farms and
        /// fields.
        /// </summary>
        private void AddClients(Summary summary) {
            foreach (var customer in _customers) {
                var client = new Client(customer.Id) { 
                    Name = customer.GetFullName()
                };
                summary.Clients.Add(client);
            }
        }

        /// <summary>
        /// When the farm's own customer id matches no client, it takes the customer of the first
        /// task on this farm whose customer does exist. That id is written back onto the ISO farm,
        /// so the loaded data change as a side effect. A farm with no match at all keeps a null
        /// Client.
        /// </summary>
        private void AddFarms(Summary summary) {
            foreach (var isoFarm in _farms) {
                var farm = new Farm(isoFarm.Id) {
                    Name = isoFarm.Name
                };
                farm.Client = summary.Clients.FirstOrDefault(c => c.Key == isoFarm.CustomerId);
                if (farm.Client == null) {
                    foreach (var isoTask in _tasks.Where(o => o.FarmId == isoFarm.Id)) {
                        var client = summary.Clients.FirstOrDefault(c => c.Key == isoTask.CustomerId);
                        if (client != null) {
                            isoFarm.CustomerId = isoTask.CustomerId;
                            farm.Client = client;
                            break;
                        }
                    }
                }

                summary.Farms.Add(farm);
            }
        }

        /// <summary>
        /// Two passes. Fields without ParentId are added first. A field with ParentId is added only
        /// when no summary field has the parent's id as its key, so a child whose parent was added
        /// in the first pass is left out, while a child whose parent is absent stands in as its own
        /// field.
        /// </summary>
        private void AddFields(Summary summary) {
            foreach (var isoField in _fields.Where(o => string.IsNullOrEmpty(o.ParentId))) {
                AddField(summary, isoField);
            }

            foreach (var isoField in _fields.Where(o => !string.IsNullOrEmpty(o.ParentId))) {
                var field = summary.Fields.FirstOrDefault(o => o.Key == isoField.ParentId);
                if (field == null) {
                    AddField(summary, isoField);
                }
            }
        }

        /// <summary>
        /// Resolves the farm from three sources in turn. First the field's FarmId. Failing that, a
        /// new farm built from the field's customer. Failing that, the farm of the first task on
        /// this field whose FarmId exists in the summary, with FarmId and CustomerId written back
        /// onto the ISO field. A found farm that has no client takes the field's customer instead.
        /// The Field is created even when every source fails, with a null Farm.
        /// </summary>
        private void AddField(Summary summary, IsoPartField isoField) {
            var farm = summary.Farms.FirstOrDefault(f => f.Key == isoField.FarmId);
            if (farm == null) {
                if (!string.IsNullOrEmpty(isoField.CustomerId)) {
                    var client = summary.Clients.FirstOrDefault(c => c.Key == isoField.CustomerId);

                    if (client != null) {
                        farm = new Farm(client.Key);
                        farm.Name = client.Name;
                        farm.Client = client;
                        summary.Farms.Add(farm);
                    }
                }

                if (farm == null) {
                    foreach (var isoTask in _tasks.Where(o => o.FieldId == isoField.Id)) {
                        var farmTemp = summary.Farms.FirstOrDefault(f => f.Key == isoTask.FarmId);
                        if (farmTemp != null) {
                            if (farmTemp.Client != null) {
                                isoField.CustomerId = farmTemp.Client.Key;
                            }
                            isoField.FarmId = isoTask.FarmId;
                            farm = farmTemp;
                            break;
                        }
                    }
                }
            } else if (farm.Client == null) {
                if (!string.IsNullOrEmpty(isoField.CustomerId)) {
                    farm.Client = summary.Clients.FirstOrDefault(c => c.Key == isoField.CustomerId);
                }
            }

            // Area is copied unchanged from the ISO part field into TillableArea.
            var field = new Field(isoField.Id) {
                Name = isoField.Name,
                Farm = farm,
                TillableArea = isoField.Area,
            };

            // Geometry is attached in this order so the boundary exists before any path rings are
            // merged into it.
            AddFieldPolygons(isoField, field);
            AddFieldLines(isoField, field);
            AddFieldPoints(isoField, field);
            AddFieldGuidance(isoField, field);

            summary.Fields.Add(field);
        }

        /// <summary>
        /// Partfield polygons become the field's boundary, and other polygon types become
        /// landmarks. Partfield polygons that ToPolygon reports as multi-polygon are held back as
        /// candidate paths. After the first loop, each candidate whose first ring starts inside a
        /// boundary part has that first ring appended to the part. Any other candidate becomes a
        /// Path landmark. Polygons that fail conversion, or have an unmapped type, are dropped.
        /// </summary>
        private void AddFieldPolygons(IsoPartField isoField, Field field) {
            var trackPathThisField = new List<Tuple<Polygon, string, string>>();
            int count = 1;
            foreach (var isoPolygon in isoField.Polygons) {
                bool isMultiPolygon;
                var geometry = isoPolygon.ToPolygon(out isMultiPolygon);
                if (geometry != null) {
                    // The key is the polygon's own id when present, else the field id plus
                    // ":Polygon_" and a counter. The counter only advances when it is used: for a
                    // field F1 with two id-less polygons the keys are F1:Polygon_1 and
                    // F1:Polygon_2.
                    var objectKey = ! string.IsNullOrEmpty(isoPolygon.Id) ? isoPolygon.Id : $"{isoField.Id}:Polygon_{count++}";
                    // Going by the call, an empty name falls back to the polygon type's enum name.
                    var objectName = isoPolygon.Name.GetNonEmptyValue(isoPolygon.Type.ToString());
                    switch (isoPolygon.Type) {
                        case IsoPolygonType.Partfield: {
                                // The boundary is created on the first Partfield polygon,
                                // multi-polygon or not. This is why the path loop below can cast
                                // Boundary without a null check: candidates only exist once it is
                                // set.
                                if (field.Boundary == null) {
                                    field.Boundary = new MultiPolygon();
                                }
                                if (isMultiPolygon) {
                                    if (geometry is Polygon) {
                                        trackPathThisField.Add(new Tuple<Polygon, string, string>(geometry as Polygon, objectKey, objectName));
                                    } else if (geometry is MultiPolygon) {
                                        foreach (var polygon in (geometry as MultiPolygon)) {
                                            trackPathThisField.Add(new Tuple<Polygon, string, string>(polygon, objectKey, objectName));
                                        }
                                    }
                                } else {
                                    if (geometry is Polygon) {
                                        field.Boundary.Add(geometry as Polygon);
                                    } else if (geometry is MultiPolygon) {
                                        field.Boundary.AddRange(geometry as MultiPolygon);
                                    }
                                }
                            }
                            break;
                        case IsoPolygonType.WaterSurface:
                            field.Landmarks.Add(new Landmark(objectKey) { Name = objectName, Type = LandmarkType.WaterSurface, Geometry = geometry });
                            break;
                        case IsoPolygonType.Building:
                            field.Landmarks.Add(new Landmark(objectKey) { Name = objectName, Type = LandmarkType.Building, Geometry = geometry });
                            break;
                        case IsoPolygonType.Road:
                            field.Landmarks.Add(new Landmark(objectKey) { Name = objectName, Type = LandmarkType.Road, Geometry = geometry });
                            break;
                        case IsoPolygonType.Obstacle:
                            field.Landmarks.Add(new Landmark(objectKey) { Name = objectName, Type = LandmarkType.Obstacle, Geometry = geometry });
                            break;
                        case IsoPolygonType.Flag:
                            field.Landmarks.Add(new Landmark(objectKey) { Name = objectName, Type = LandmarkType.Flag, Geometry = geometry });
                            break;
                        case IsoPolygonType.Other:
                        case IsoPolygonType.Mainfield:
                        case IsoPolygonType.Headland:
                        case IsoPolygonType.BufferZone:
                        case IsoPolygonType.Windbreak:
                            field.Landmarks.Add(new Landmark(objectKey) { Name = objectName, Type = LandmarkType.Generic, Geometry = geometry });
                            break;
                        default:
                            break;
                    }
                }
            }

            // The path counter is shared across all candidates of this field, so keys run on even
            // when candidates come from different polygons.
            int track = 1;
            foreach (var track_object in trackPathThisField) {
                Polygon path = track_object.Item1;
                // Candidates with no rings or an empty first ring are skipped entirely. They
                // neither merge nor become landmarks.
                if (path.Count > 0 && path.First().Count > 0) {
                    bool boundaryContainsTrackStart = false;
                    foreach (var part in field.Boundary as MultiPolygon) {
                        // Only the first point of the first ring is tested, and only the first
                        // ring is appended. The first boundary part that contains the point takes
                        // it.
                        if (part.ContainsPoint(path[0][0])) {
                            part.Add(path[0]);
                            boundaryContainsTrackStart = true;
                            break;
                        }
                    }
                    if (boundaryContainsTrackStart == false) {
                        // A candidate keyed P7 becomes landmark P7_1, and the next unmerged
                        // candidate becomes P7_2 or P8_2 depending on its source key.
                        var key = $"{track_object.Item2}_{track++}";
                        field.Landmarks.Add(new Landmark(key) { Name = track_object.Item3, Type = LandmarkType.Path, Geometry = path });
                    }
                }
            }

        }

        /// <summary>
        /// Maps each converted line string to a landmark by type. GuidancePath lines become pattern
        /// groups instead. The landmark counter advances for every converted line, guidance paths
        /// and unmapped types included, so landmark keys can have gaps. Lines that fail conversion
        /// do not advance it.
        /// </summary>
        private void AddFieldLines(IsoPartField isoField, Field field) {
            int count = 1;
            int pg_count = 1;

            foreach (var isoLine in isoField.Lines) {
                var line = isoLine.ToLine();
                if (line != null) {
                    var objectKey = $"{isoField.Id}:Line_{count++}";
                    var objectName = isoLine.Name.GetNonEmptyValue(isoLine.Type.ToString());
                    switch (isoLine.Type) {
                        case IsoLinestringType.Fence:
                            field.Landmarks.Add(new Landmark(objectKey) { Name = objectName, Type = LandmarkType.Fence, Geometry = line });
                            break;
                        case IsoLinestringType.Flag:
                            field.Landmarks.Add(new Landmark(objectKey) { Name = objectName, Type = LandmarkType.Flag, Geometry = line });
                            break;
                        case IsoLinestringType.TramLine:
                            field.Landmarks.Add(new Landmark(objectKey) { Name = objectName, Type = LandmarkType.TramLine, Geometry = line });
                            break;
                        case IsoLinestringType.SamplingRoute:
                            field.Landmarks.Add(new Landmark(objectKey) { Name = objectName, Type = LandmarkType.SamplingRoute, Geometry = line });
                            break;
                        case IsoLinestringType.Drainage:
                            field.Landmarks.Add(new Landmark(objectKey) { Name = objectName, Type = LandmarkType.Drainage, Geometry = line });
                            break;
                        case IsoLinestringType.GuidancePath: {
                                // For field F1 the first guidance line gives group
                                // F1:PatternGroup_1 holding pattern F1:PatternGroup_1_1. The group
                                // counter advances even when the group is dropped.
                                var group_key = $"{isoField.Id}:PatternGroup_{pg_count++}";
                                var pattern_key = $"{group_key}_1";
                                var patternGroup = new PatternGroup(group_key, null);
                                // Two points make an AB line from first to last point. More than
                                // two make a curve with all points. Fewer than two add no pattern,
                                // and the empty group is not kept.
                                if (line.Count == 2) {
                                    var abLine = new ABLine(pattern_key) {
                                        Name = objectName, 
                                        A = line.First(),
                                        B = line.Last()
                                    };
                                    patternGroup.Patterns.Add(abLine);
                                } else if (line.Count > 2) { 
                                    var curve = new Curve(pattern_key) {
                                        Name = objectName,
                                    };
                                    curve.Points.AddRange(line);
                                    patternGroup.Patterns.Add(curve);
                                }

                                if (patternGroup.Patterns.Any()) {
                                    field.GuidanceGroups.Add(patternGroup);
                                }
                                break;
                            }
                        case IsoLinestringType.Obstacle:
                            field.Landmarks.Add(new Landmark(objectKey) { Name = objectName, Type = LandmarkType.Obstacle, Geometry = line });
                            break;
                        case IsoLinestringType.PolygonExterior:
                            field.Landmarks.Add(new Landmark(objectKey) { Name = objectName, Type = LandmarkType.Generic, Geometry = line });
                            break;
                        case IsoLinestringType.PolygonInterior:
                            field.Landmarks.Add(new Landmark(objectKey) { Name = objectName, Type = LandmarkType.Path, Geometry = line });
                            break;
                        default:
                            break;
                    }
                }
            }
        }

        /// <summary>
        /// Same keying scheme as lines: field id plus ":Point_" and a counter that advances for
        /// every converted point, including types with no landmark mapping.
        /// </summary>
        private void AddFieldPoints(IsoPartField isoField, Field field) {
            int count = 1;
            foreach (var isoPoint in isoField.Points) {
                var point = isoPoint.ToPoint();
                if (point != null) {
                    var objectKey = $"{isoField.Id}:Point_{count++}";
                    var objectName = isoPoint.Name.GetNonEmptyValue(isoPoint.Type.ToString());
                    switch (isoPoint.Type) {
                        case IsoPointType.Flag:
                            field.Landmarks.Add(new Landmark(objectKey) { Name = objectName, Type = LandmarkType.Flag, Geometry = point });
                            break;
                        case IsoPointType.Other:
                            field.Landmarks.Add(new Landmark(objectKey) { Name = objectName, Type = LandmarkType.Generic, Geometry = point });
                            break;
                        case IsoPointType.FieldAccess:
                            field.Landmarks.Add(new Landmark(objectKey) { Name = objectName, Type = LandmarkType.FieldAccess, Geometry = point });
                            break;
                        case IsoPointType.Storage:
                            field.Landmarks.Add(new Landmark(objectKey) { Name = objectName, Type = LandmarkType.Storage, Geometry = point });
                            break;
                        case IsoPointType.Obstacle:
                            field.Landmarks.Add(new Landmark(objectKey) { Name = objectName, Type = LandmarkType.Obstacle, Geometry = point });
                            break;
                        case IsoPointType.PartfieldReferencePoint:
                            field.Landmarks.Add(new Landmark(objectKey) { Name = objectName, Type = LandmarkType.FieldReferencePoint, Geometry = point });
                            break;
                        case IsoPointType.Homebase:
                            field.Landmarks.Add(new Landmark(objectKey) { Name = objectName, Type = LandmarkType.Homebase, Geometry = point });
                            break;
                        default:
                            break;
                    }
                }
            }
        }

        /// <summary>
        /// Each ISO guidance group becomes a PatternGroup keyed by its ISO id. Patterns that
        /// ToPattern cannot convert are skipped, and a group left empty is not added.
        /// </summary>
        private void AddFieldGuidance(IsoPartField isoField, Field field) {
            foreach (var isoGroup in isoField.GuidanceGroups) {
                var patternGroup = new PatternGroup(isoGroup.Id, null);
                patternGroup.Name = isoGroup.Name;
                foreach (var isoPattern in isoGroup.Patterns) {
                    var pattern = isoPattern.ToPattern();
                    if (pattern != null) {
                        patternGroup.Patterns.Add(pattern);
                    }
                }
                if (patternGroup.Patterns.Any()) {
                    field.GuidanceGroups.Add(patternGroup);
                }
            }
        }

        /// <summary>
        /// Operator keys are the ISO worker ids.
        /// </summary>
        private void AddOperators(Summary summary) {
            foreach (var worker in _workers) {
                var oper = new Operator(worker.Id) {
                    Name = worker.GetFullName(),
                    LicenseNumber = worker.LicenseNumber
                };
                summary.Operators.Add(oper);
            }
        }

        private void AddCrops(Summary summary) {
            foreach (var cropType in _cropTypes) {
                var crop = new Crop(cropType.Id) {
                    Name = cropType.Name,
                };
                summary.Crops.Add(crop);
            }
        }

        /// <summary>
        /// Products built here are never tied to a crop, because null is passed for it.
        /// </summary>
        private void AddProducts(Summary summary) {
            foreach (var isoProduct in _products) {
                GetOrAddProduct(summary, isoProduct, null);
            }
        }

        /// <summary>
        /// Returns the summary product with the same key when present. Otherwise units come from
        /// the product's own quantity DDI, then the caller's quantityDDI, then deviceUnits. A valid
        /// mix becomes a TankMix, anything else a single product. A null result, for example from
        /// unknown units, is not stored, so the next call with the same product tries again.
        /// </summary>
        public Product GetOrAddProduct(Summary summary, IsoProduct isoProduct, Crop crop, ushort? quantityDDI = null, Units deviceUnits = Units.UNKNOWN) {
            var product = summary.Products.FirstOrDefault(o => o.Key == isoProduct.Id);
            if (product == null) {
                var units = GetUnitsByDDI(isoProduct.QuantityDDI);
                if (units == Units.UNKNOWN) {
                    units = GetUnitsByDDI(quantityDDI);
                    if (units == Units.UNKNOWN) {
                        units = deviceUnits;
                    }
                }
                if (isoProduct.IsValidMix()) {
                    product = AddTankMixProduct(summary, isoProduct, units);
                } else {
                    product = AddSingleProduct(isoProduct, crop, units);
                }

                if (product != null) {
                    summary.Products.Add(product);
                }
            }
            return product;
        }

        /// <summary>
        /// Two DDI values map to each unit in the switch: one pair to litres, one pair to
        /// kilograms, one pair to seeds. A null or any other value gives UNKNOWN. AddProduct writes
        /// one value of each pair back, so these form a round trip for L, Kg and Seed.
        /// </summary>
        private Units GetUnitsByDDI(ushort? quantityDDI) {
            if (quantityDDI != null) {
                switch (quantityDDI.Value) {
                    case 0x48:
                    case 0x89:
                        return Units.L;
                    case 0x4B:
                    case 0x8A:
                        return Units.Kg;
                    case 0x4E:
                    case 0x8B:
                        return Units.Seed;
                }
            }
            return Units.UNKNOWN;
        }

        /// <summary>
        /// Returns null when units are unknown or there is no recipe quantity. For Kg and L the
        /// recipe is divided by 1000, so 2500 becomes 2.5, while other units keep the raw number.
        /// Related products are looked up through TaskDataHelper.IsoRepository. One not yet in the
        /// summary is built with AddSingleProduct, falling back to the mix's units, and attached
        /// only to this mix, not added to summary.Products. A relation whose product is unknown or
        /// cannot be built is skipped.
        /// </summary>
        private Product AddTankMixProduct(Summary summary, IsoProduct isoProduct, Units units) {
            TankMix tankMix = null;
            if (units != Units.UNKNOWN) {
                if (isoProduct.MixtureRecipeQuantity != null) {
                    tankMix = new TankMix(isoProduct.Id);
                    tankMix.Name = isoProduct.Name;
                    tankMix.Units = units;
                    tankMix.MixFormat = TankMixFormat.Rate;
                    tankMix.IsTemporary = isoProduct.Type == IsoProductType.TemporaryMixture;
                    if (units == Units.Kg) {
                        tankMix.Form = ProductForm.Solid;
                        tankMix.RecipeQuantity = isoProduct.MixtureRecipeQuantity.Value / 1000.0;
                    }
                    else if (units == Units.L){
                        tankMix.Form = ProductForm.Liquid;
                        tankMix.RecipeQuantity = isoProduct.MixtureRecipeQuantity.Value / 1000.0;
                    } else {
                        tankMix.Form = ProductForm.Unknown;
                        tankMix.RecipeQuantity = isoProduct.MixtureRecipeQuantity.Value;
                    }

                    foreach (var isoProductRelation in isoProduct.ProductRelations) {
                        var isoProdRelProduct = TaskDataHelper.IsoRepository.Products.FirstOrDefault(p => p.Id == isoProductRelation.ProductId);
                        if (isoProdRelProduct != null) {
                            var product = summary.Products.FirstOrDefault(p => p.Key == isoProdRelProduct.Id);
                            if (product == null) {
                                var prodUnits = GetUnitsByDDI(isoProdRelProduct.QuantityDDI);
                                if (prodUnits == Units.UNKNOWN) {
                                    prodUnits = units;
                                }
                                product = AddSingleProduct(isoProdRelProduct, null, prodUnits);
                            }
                            if (product != null) {
                                double quantity = isoProductRelation.QuantityValue;
                                // The divisor follows the ingredient's own units, not the mix's. A
                                // liquid ingredient quantity of 750 in a mix measured in seeds
                                // still becomes 0.75.
                                if (product.Units == Units.L || product.Units == Units.Kg) {
                                    quantity = quantity / 1000.0;
                                }
                                tankMix.Ingredients.Add(new TankMixIngredient() {
                                    MixComponent = product,
                                    Quantity = quantity
                                });
                            }
                        }
                    }
                }
            }
            return tankMix;
        }

        /// <summary>
        /// Seed units, or membership in a group of CropType kind, give a Seed tied to the given
        /// crop. Otherwise L gives a liquid product and Kg a solid one. Any other units return
        /// null. The group name is stored under the SUBTYPE property, which GetProductGroup reads
        /// back when the product is exported.
        /// </summary>
        private Product AddSingleProduct(IsoProduct isoProduct, Crop crop, Units units) {
            Product product = null;
            IsoProductGroup pg = null;
            if (!string.IsNullOrEmpty(isoProduct.ProductGroupId)) {
                pg = TaskDataHelper.IsoRepository.ProductGroups.FirstOrDefault(p => p.Id == isoProduct.ProductGroupId);
            }
            if (units == Units.Seed || (pg != null && pg.ProductGroupType == IsoProductGroupType.CropType)) {
                product = new Seed(isoProduct.Id) {
                    Name = isoProduct.Name,
                    Units = units,
                    Form = ProductForm.Seed,
                    Crop = crop
                };
            } else if (units == Units.L) {
                product = new Product(isoProduct.Id) {
                    Name = isoProduct.Name,
                    Units = units,
                     Form = ProductForm.Liquid
                };
            } else if (units == Units.Kg) {
                product = new Product(isoProduct.Id) {
                    Name = isoProduct.Name,
                    Units = units,
                    Form = ProductForm.Solid
                };
            }
            
            if (product != null && pg != null) {
                product.Properties.Add(new KeyValuePair<string, object>("SUBTYPE", pg.Name));
            }
            return product;
        }

        /// <summary>
        /// Implement keys are the ISO device ids. Only name and serial number are carried over.
        /// </summary>
        private void AddDevices(Summary summary) {
            foreach (var isoDevice in _devices) {
                var implement = new Implement(isoDevice.Id) {
                    Name = isoDevice.Name,
                    SerialNumber = isoDevice.SerialNumber
                };
                summary.Implements.Add(implement);
            }
        }

        #endregion FieldTrust

        #region Context

        /// <summary>
        /// Returns null for objects that were never added through the Add* methods.
        /// </summary>
        public string GetObjectId(BaseObject baseObject) {
            IsoIdXmlElement obj;
            if (_objectIdMap.TryGetValue(baseObject, out obj)) {
                return obj.Id;
            }
            return null;
        }

        /// <summary>
        /// The counter for a prefix starts at 0 on first use. When merging into existing data it
        /// starts at the highest numeric suffix among objects instead. It is always incremented
        /// before use. Merging with existing ids ABC1 and ABC4 yields ABC5, then ABC6. The objects
        /// argument is only read on the first call for a prefix, so later ids are not checked
        /// against the list again.
        /// </summary>
        private string GetUniqueId<T>(string prefix, IEnumerable<T> objects) where T : IsoIdXmlElement {
            int id = 0;
            if (!_prefixIdMap.TryGetValue(prefix, out id)) {
                if (objects.Any() && TaskDataHelper.WriterSettings.Merge) {
                    id = GetLastIndex(objects);
                }
                _prefixIdMap.Add(prefix, id);
            }
            id++;
            _prefixIdMap[prefix] = id;
            return prefix + id.ToString();
        }

        /// <summary>
        /// Requires every id to be three characters followed by an integer, because Substring(3) is
        /// parsed with int.Parse. Max needs a non-empty sequence, which the caller ensures with
        /// Any.
        /// </summary>
        private int GetLastIndex<T>(IEnumerable<T> objects) where T : IsoIdXmlElement {
            return objects.Select(o => int.Parse(o.Id.Substring(3))).Max();
        }

        #endregion Context

        /// <summary>
        /// An existing crop type with exactly the same name is reused, so two Crop objects with one
        /// name share a single element. The map entry makes later calls for the same object no-ops.
        /// </summary>
        internal void AddCrop(Crop crop) {
            if (!_objectIdMap.ContainsKey(crop)) {
                // Crop
                var isoCrop = _cropTypes.FirstOrDefault(c => c.Name == crop.Name);
                if (isoCrop == null) {
                    isoCrop = NewCropType();
                    isoCrop.Id = GetUniqueId(IsoXmlExtensions.GetElementName(typeof(IsoCropType)), _cropTypes);
                    isoCrop.Name = crop.Name;
                    _cropTypes.Add(isoCrop);
                }

                _objectIdMap.Add(crop, isoCrop);
            }
        }

        /// <summary>
        /// Commodities share the crop type list with crops, matched by exact name, so a crop and a
        /// commodity with one name map to the same crop type.
        /// </summary>
        internal void AddCommodity(Commodity commodity) {
            if (!_objectIdMap.ContainsKey(commodity)) {
                // Crop
                var isoCrop = _cropTypes.FirstOrDefault(c => c.Name == commodity.Name);
                if (isoCrop == null) {
                    isoCrop = NewCropType();
                    isoCrop.Id = GetUniqueId(IsoXmlExtensions.GetElementName(typeof(IsoCropType)), _cropTypes);
                    isoCrop.Name = commodity.Name;
                    _cropTypes.Add(isoCrop);
                }

                _objectIdMap.Add(commodity, isoCrop);
            }
        }

        /// <summary>
        /// With a crop, the product group is named after the crop and forced to CropType kind, even
        /// if a group of that name already existed with another kind. A variety named after the
        /// seed is added under the crop. Without a crop the seed becomes a product with no group.
        /// </summary>
        internal void AddSeed(Seed seed) {
            if (!_objectIdMap.ContainsKey(seed)) {
                IsoProductGroup isoGroup = null;
                if (seed.Crop != null) {
                    var cropName = seed.Crop?.Name;
                    if (!string.IsNullOrEmpty(cropName)) {
                        isoGroup = GetOrAddProductGroup(cropName);
                        isoGroup.ProductGroupType = IsoProductGroupType.CropType;
                    }

                    AddCropVariety(seed);
                }

                var isoProduct = AddProduct(seed, isoGroup);
                _objectIdMap.Add(seed, isoProduct);
            }
        }

        /// <summary>
        /// Mixture data are written only for version 4 output; other versions get a plain product.
        /// PercentByVolume quantities are multiplied by TankMixRateConversion, then liquid or solid
        /// forms are multiplied by 1000 and rounded to a long. A liquid recipe of 2.5 in Rate
        /// format becomes 2500. This inverts the division by 1000 in AddTankMixProduct. Ingredients
        /// are registered through GetOrAddProduct, so each also becomes a product of its own.
        /// </summary>
        internal void AddTankMix(TankMix tankMix) {
            if (!_objectIdMap.ContainsKey(tankMix)) {
                IsoProductGroup isoGroup = GetProductGroup(tankMix);
                var isoProduct = AddProduct(tankMix, isoGroup);
                if (TaskDataHelper.WriterSettings.IsoVersion == IsoVersionMajorType.Version4) {
                    isoProduct.Type = IsoProductType.Mixture;
                    double recipeQuantity = tankMix.RecipeQuantity;
                    if (tankMix.MixFormat == TankMixFormat.PercentByVolume) {
                        recipeQuantity = recipeQuantity * TankMixRateConversion;
                    }
                    if (tankMix.Form == ProductForm.Liquid || tankMix.Form == ProductForm.Solid) {
                        // Math.Round uses banker's rounding, so an exact half such as 0.0025 times
                        // 1000 rounds to the even neighbour.
                        isoProduct.MixtureRecipeQuantity = (long)Math.Round(recipeQuantity * 1000);
                    } else {
                        isoProduct.MixtureRecipeQuantity = (long)Math.Round(recipeQuantity);
                    }
                    
                    foreach (var ingredient in tankMix.Ingredients) {
                        var ingredientProduct = GetOrAddProduct(ingredient.MixComponent);
                        if (ingredientProduct != null) {
                            var isoProdRel = NewProductRelation();
                            isoProdRel.ProductId = ingredientProduct.Id;
                            double quantity = ingredient.Quantity;
                            if (tankMix.MixFormat == TankMixFormat.PercentByVolume) {
                                quantity = quantity * TankMixRateConversion;
                            }
                            if (ingredient.MixComponent.Form == ProductForm.Liquid || ingredient.MixComponent.Form == ProductForm.Solid) {
                                isoProdRel.QuantityValue = (long)Math.Round(quantity * 1000);
                            } else {
                                isoProdRel.QuantityValue = (long)Math.Round(quantity);
                            }
                            isoProduct.AddProductRelation(isoProdRel);
                        }
                    }
                }
                _objectIdMap.Add(tankMix, isoProduct);
            }
        }

        /// <summary>
        /// AddCrop runs first, so the crop type exists in the map. A variety named after the seed
        /// is added unless the crop already holds one with that name. The cross-crop cache makes
        /// variety ids unique across all crops, not just this one.
        /// </summary>
        private void AddCropVariety(Seed seed) {
            if (seed.Crop != null) {
                AddCrop(seed.Crop);
                // The map entry exists because AddCrop has just ensured it. The as-cast yields
                // null only if that entry is some other element type.
                var isoCrop = _objectIdMap[seed.Crop] as IsoCropType;
                if (isoCrop != null) {
                    var isoVariety = isoCrop.Varieties.FirstOrDefault(v => v.Name == seed.Name);
                    if(isoVariety == null) {
                        if(_allCropVarieties == null) { 
                            _allCropVarieties = _cropTypes.SelectMany(cropType => cropType.Varieties, (cropType, cropVariety) => cropVariety).ToList();
                        }
                        isoVariety = NewCropVariety();
                        isoVariety.Id = GetUniqueId(IsoXmlExtensions.GetElementName(typeof(IsoCropVariety)), _allCropVarieties);
                        isoVariety.Name = seed.Name;
                        isoCrop.AddVariety(isoVariety);
                        _allCropVarieties.Add(isoVariety);
                    }
                }
            }
        }

        /// <summary>
        /// The direct cast assumes the object was mapped to a product. A new product takes its
        /// group from the SUBTYPE property, if any.
        /// </summary>
        internal IsoProduct GetOrAddProduct(Product product) {
            IsoProduct isoProduct = null;
            IsoIdXmlElement isoProdValue = null;
            if (_objectIdMap.TryGetValue(product, out isoProdValue)) {
                isoProduct = (IsoProduct)isoProdValue;
            } else {
                IsoProductGroup isoGroup = GetProductGroup(product);
                isoProduct = AddProduct(product, isoGroup);
                _objectIdMap.Add(product, isoProduct);
            }
            return isoProduct;
        }

        /// <summary>
        /// When no SUBTYPE property exists, FirstOrDefault returns a default pair whose Value is
        /// null, so the as-cast gives null and no group is created.
        /// </summary>
        private IsoProductGroup GetProductGroup(Product product) {
            IsoProductGroup isoGroup = null;
            string productSubType = null;
            productSubType = product.Properties.FirstOrDefault(kv => kv.Key == "SUBTYPE").Value as string;
            if (!string.IsNullOrEmpty(productSubType)) {
                isoGroup = GetOrAddProductGroup(productSubType);
            }
            return isoGroup;
        }

        /// <summary>
        /// A product with the same name is reused unchanged, keeping its existing group, DDI and
        /// value presentation. A new product gets a quantity DDI from its units: Kg to one value,
        /// L, mL and fl oz to another, and Bag, Seed and Seed per m² to a third. Any other units
        /// get none. Because GetUnitsByDDI maps back only to L, Kg and Seed, mL and fl oz come back
        /// as L on a later read.
        /// </summary>
        private IsoProduct AddProduct(Product product, IsoProductGroup productGroup) {
            // Product
            var isoProduct = _products.FirstOrDefault(p => p.Name == product.Name);
            if (isoProduct == null) {
                isoProduct = NewProduct();
                isoProduct.Id = GetUniqueId(IsoXmlExtensions.GetElementName(typeof(IsoProduct)), _products);
                isoProduct.Name = product.Name;
                switch (product.Units) {
                    case Units.Kg:
                        isoProduct.QuantityDDI = (ushort)0x4B;
                        break;
                    case Units.L:
                    case Units.mL:
                    case Units.floz:
                        isoProduct.QuantityDDI = (ushort)0x48;
                        break;
                    case Units.Bag:
                    case Units.Seed:
                    case Units.Seed_m2:
                        isoProduct.QuantityDDI = (ushort)0x4E;
                        break;
                    default:
                        isoProduct.QuantityDDI = null;
                        break;
                }
                if (productGroup != null) {
                    isoProduct.ProductGroupId = productGroup.Id;
                }
                var vpn = AddValuePresentation(product.Format);
                if (vpn != null) {
                    isoProduct.ValuePresentationId = vpn.Id;
                }
                _products.Add(isoProduct);
            }
            return isoProduct;
        }

        /// <summary>
        /// Groups are matched by exact name. A new group has no ProductGroupType set here, and
        /// AddSeed sets one afterwards when needed.
        /// </summary>
        private IsoProductGroup GetOrAddProductGroup(string name) {
            // ProductGroup
            var isoProductGroup = _productGroups.FirstOrDefault(pg => pg.Name == name);
            if (isoProductGroup == null) {
                isoProductGroup = NewProductGroup();
                isoProductGroup.Id = GetUniqueId(IsoXmlExtensions.GetElementName(typeof(IsoProductGroup)), _productGroups);
                isoProductGroup.Name = name;
                _productGroups.Add(isoProductGroup);
            }

            return isoProductGroup;
        }

        /// <summary>
        /// An existing worker with the same name is reused. A non-empty licence number overwrites
        /// the one the worker already had. The direct cast on a map hit assumes the object was
        /// mapped to a worker.
        /// </summary>
        internal IsoWorker GetOrAddWorker(Operator oper) {
            IsoWorker worker = null;
            IsoIdXmlElement workerObj = null;
            if (_objectIdMap.TryGetValue(oper, out workerObj)) {
                worker = (IsoWorker)workerObj;
            } else {
                // Worker
                worker = _workers.FirstOrDefault(w => w.Name == oper.Name);
                if (worker == null) {
                    worker = NewWorker();
                    worker.Id = GetUniqueId(IsoXmlExtensions.GetElementName(typeof(IsoWorker)), _workers);
                    worker.Name = oper.Name;
                    _workers.Add(worker);
                }

                if (!string.IsNullOrEmpty(oper.LicenseNumber)) {
                    worker.LicenseNumber = oper.LicenseNumber;
                }

                _objectIdMap.Add(oper, worker);
            }
            return worker;
        }

        /// <summary>
        /// Customers are matched by exact name, so two clients with one name share one customer
        /// element.
        /// </summary>
        internal void AddCustomer(Client client) {
            if (!_objectIdMap.ContainsKey(client)) {
                // Customer
                var isoCustomer = _customers.FirstOrDefault(c => c.Name == client.Name);
                if (isoCustomer == null) {
                    isoCustomer = NewCustomer();
                    isoCustomer.Id = GetUniqueId(IsoXmlExtensions.GetElementName(typeof(IsoCustomer)), _customers);
                    isoCustomer.Name = client.Name;
                    _customers.Add(isoCustomer);
                }

                _objectIdMap.Add(client, isoCustomer);
            }
        }

        /// <summary>
        /// The client is added first so its id is available. A farm matched by name has its
        /// CustomerId replaced whenever this farm has a client, and is left as it was when not.
        /// </summary>
        internal void AddFarm(Farm farm) {
            if (!_objectIdMap.ContainsKey(farm)) {
                IsoCustomer isoCustomer = null;
                if (farm.Client != null) {
                    AddCustomer(farm.Client);
                    isoCustomer = _objectIdMap[farm.Client] as IsoCustomer;
                }

                IsoFarm isoFarm = _farms.FirstOrDefault(f => f.Name == farm.Name);
                if (isoFarm == null) {
                    isoFarm = NewFarm();
                    isoFarm.Id = GetUniqueId(IsoXmlExtensions.GetElementName(typeof(IsoFarm)), _farms);
                    isoFarm.Name = farm.Name;
                    _farms.Add(isoFarm);
                }

                if (isoCustomer != null) {
                    isoFarm.CustomerId = isoCustomer.Id;
                }

                _objectIdMap.Add(farm, isoFarm);
            }
        }

        /// <summary>
        /// The first call for a Field creates or reuses a part field by name, links farm and
        /// customer, and sets the area. Every call, including repeats, then reapplies boundary,
        /// guidance and, when ExportObstacles is on, landmarks. Area falls back from TillableArea
        /// to LegalArea to MappableArea to the boundary's computed area, and becomes 0 when none
        /// exists.
        /// </summary>
        internal void AddPartField(Field field) {
            IsoPartField isoField = null;
            if (!_objectIdMap.ContainsKey(field)) {
                IsoFarm isoFarm = null;
                if (field.Farm != null) {
                    AddFarm(field.Farm);
                    isoFarm = _objectIdMap[field.Farm] as IsoFarm;
                }

                isoField = _fields.FirstOrDefault(f => f.Name == field.Name);
                if (isoField == null) {
                    isoField = NewPartField();
                    isoField.Id = GetUniqueId(IsoXmlExtensions.GetElementName(typeof(IsoPartField)), _fields);
                    isoField.Name = field.Name;
                    _fields.Add(isoField);
                }

                if (isoFarm != null) {
                    isoField.FarmId = isoFarm.Id;
                    isoField.CustomerId = isoFarm.CustomerId;
                }

                double? area = field.TillableArea ?? field.LegalArea ?? field.MappableArea;
                if (area == null && field.Boundary != null) {
                    area = field.Boundary.GetArea();
                }

                // Rounded to a whole number before the cast: an area of 12345.6 is stored as
                // 12346.
                isoField.Area = area != null ? (ulong)Math.Round(area.Value, 0) : 0;

                _objectIdMap.Add(field, isoField);
            } else {
                isoField = _objectIdMap[field] as IsoPartField;
            }

            if (isoField != null) {
                if (field.Boundary != null) {
                    SetBoundary(isoField, field.Boundary);
                }

                // Chosen by the writer's target version, not by the loaded file's version. Version
                // 4 gets guidance groups; earlier versions get each pattern as a GuidancePath line
                // string on the field.
                if (TaskDataHelper.WriterSettings.IsoVersion == IsoVersionMajorType.Version4) {
                    SetFieldGuidanceVersion4(isoField, field.GuidanceGroups);
                } else {
                    SetFieldGuidance(isoField, field.GuidanceGroups);
                }

                if (TaskDataHelper.WriterSettings.ExportObstacles) {
                    SetFieldPolygons(isoField, field.Landmarks.Where(o => o.Geometry is Polygon || o.Geometry is MultiPolygon));
                    SetFieldLineStrings(isoField, field.Landmarks.Where(o => o.Geometry is Line || o.Geometry is MultiLine));
                    SetFieldPoints(isoField, field.Landmarks.Where(o => o.Geometry is Point || o.Geometry is MultiPoint));
                }
            }
        }

        /// <summary>
        /// An empty or null boundary leaves any existing polygons in place. Otherwise they are
        /// cleared and one Partfield polygon is added per part. Each is named after the field, with
        /// a 1-based suffix only when there are several parts: "North 1", "North 2".
        /// </summary>
        private void SetBoundary(IsoPartField isoPartField, MultiPolygon boundary) {
            if (boundary == null || boundary.Count == 0) {
                return;
            }
            isoPartField.ClearBoundary();
            int count = 1;
            foreach (var polygon in boundary) {
                string objectName = isoPartField.Name;
                if (boundary.Count > 1) {
                    objectName = string.Format("{0} {1}", isoPartField.Name, count);
                    count++;
                }
                isoPartField.AddPolygon(CreateIsoPolygon(polygon, IsoPolygonType.Partfield, objectName));
            }
        }

        /// <summary>
        /// Landmark types without a polygon counterpart become Other. Parts of a multi-polygon
        /// landmark get the landmark name with a counter appended and no space, as in Pond1 and
        /// Pond2.
        /// </summary>
        private void SetFieldPolygons(IsoPartField isoPartField, IEnumerable<Landmark> landmarks) {
            foreach (var landmark in landmarks) {
                var polyType = IsoPolygonType.UNKNOWN;
                switch (landmark.Type) {
                    case LandmarkType.WaterSurface:
                        polyType = IsoPolygonType.WaterSurface;
                        break;
                    case LandmarkType.Building:
                        polyType = IsoPolygonType.Building;
                        break;
                    case LandmarkType.Road:
                        polyType = IsoPolygonType.Road;
                        break;
                    case LandmarkType.Obstacle:
                        polyType = IsoPolygonType.Obstacle;
                        break;
                    case LandmarkType.Flag:
                        polyType = IsoPolygonType.Flag;
                        break;
                    default:
                        polyType = IsoPolygonType.Other;
                        break;
                }

                if (landmark.Geometry is Polygon) {
                    isoPartField.AddPolygon(CreateIsoPolygon(landmark.Geometry as Polygon, polyType, landmark.Name));
                } else if (landmark.Geometry is MultiPolygon) {
                    int count = 1;
                    foreach (var polygon in (landmark.Geometry as MultiPolygon)) {
                        isoPartField.AddPolygon(CreateIsoPolygon(polygon, polyType, landmark.Name + count++));
                    }
                }
            }
        }

        /// <summary>
        /// Built through TaskDataHelper.IsoRepository's factory hook. Area is the polygon's
        /// computed area, rounded. The id stays null unless the writer targets version 4.
        /// </summary>
        private IsoPolygon CreateIsoPolygon(Polygon polygon, IsoPolygonType type, string name) {
            var isoPolygon = TaskDataHelper.IsoRepository.NewPolygon();
            isoPolygon.FromPolygon(polygon);
            isoPolygon.Type = type;
            isoPolygon.Area = (ulong)Math.Round(polygon.GetArea());
            isoPolygon.Id = GetUniquePolygonId();
            isoPolygon.Name = name;
            return isoPolygon;
        }

        /// <summary>
        /// Same counter scheme as GetUniqueId under the polygon prefix. On first use, existing ids
        /// are collected from the polygons of all part fields, which GetUniqueId's flat lists
        /// cannot provide.
        /// </summary>
        private string GetUniquePolygonId() {
            string objectId = null;
            if (TaskDataHelper.WriterSettings.IsoVersion == IsoVersionMajorType.Version4) {
                var prefix = IsoXmlExtensions.GetElementName(typeof(IsoPolygon));
                var objects = _fields.SelectMany(o => o.Polygons);
                int id = 0;
                if (!_prefixIdMap.TryGetValue(prefix, out id)) {
                    if (objects.Any() && TaskDataHelper.WriterSettings.Merge) {
                        id = objects.Select(o => int.Parse(o.Id.Substring(3))).Max();
                    }
                    _prefixIdMap.Add(prefix, id);
                }
                id++;
                _prefixIdMap[prefix] = id;
                objectId = prefix + id.ToString();
            }
            return objectId;
        }

        /// <summary>
        /// Length is the line's computed length times 1000, rounded: 1.2346 gives 1235. As with
        /// polygons, the id stays null unless the writer targets version 4.
        /// </summary>
        private IsoLinestring CreateIsoLineString(Line line, IsoLinestringType type, string name) {
            var isoLine = TaskDataHelper.IsoRepository.NewLinestring();
            isoLine.FromLine(line);
            isoLine.Type = type;
            isoLine.Id = GetUniqueLineStringId();
            isoLine.Name = name;
            var length = line.GetLength() * 1000;
            isoLine.Length = (ulong)Math.Round(length);
            return isoLine;
        }

        /// <summary>
        /// Same scheme as GetUniquePolygonId, drawing existing ids from the line strings of all
        /// part fields.
        /// </summary>
        private string GetUniqueLineStringId() {
            string objectId = null;
            if (TaskDataHelper.WriterSettings.IsoVersion == IsoVersionMajorType.Version4) {
                var prefix = IsoXmlExtensions.GetElementName(typeof(IsoLinestring));
                var objects = _fields.SelectMany(o => o.Lines);
                int id = 0;
                if (!_prefixIdMap.TryGetValue(prefix, out id)) {
                    if (objects.Any() && TaskDataHelper.WriterSettings.Merge) {
                        id = objects.Select(o => int.Parse(o.Id.Substring(3))).Max();
                    }
                    _prefixIdMap.Add(prefix, id);
                }
                id++;
                _prefixIdMap[prefix] = id;
                objectId = prefix + id.ToString();
            }
            return objectId;
        }

        /// <summary>
        /// Mirrors CreateIsoPolygon for single points: the id is only set for version 4 output, and
        /// there is no area or length.
        /// </summary>
        private IsoPoint CreateIsoPoint(Point point, IsoPointType type, string name) {
            var isoPoint = TaskDataHelper.IsoRepository.NewPoint();
            isoPoint.FromPoint(point);
            isoPoint.Type = type;
            isoPoint.Name = name;
            isoPoint.Id = GetUniquePointId();
            return isoPoint;
        }

        /// <summary>
        /// Same scheme as GetUniquePolygonId, drawing existing ids from the points of all part
        /// fields.
        /// </summary>
        private string GetUniquePointId() {
            string objectId = null;
            if (TaskDataHelper.WriterSettings.IsoVersion == IsoVersionMajorType.Version4) {
                var prefix = IsoXmlExtensions.GetElementName(typeof(IsoPoint));
                var objects = _fields.SelectMany(o => o.Points);
                int id = 0;
                if (!_prefixIdMap.TryGetValue(prefix, out id)) {
                    if (objects.Any() && TaskDataHelper.WriterSettings.Merge) {
                        id = objects.Select(o => int.Parse(o.Id.Substring(3))).Max();
                    }
                    _prefixIdMap.Add(prefix, id);
                }
                id++;
                _prefixIdMap[prefix] = id;
                objectId = prefix + id.ToString();
            }
            return objectId;
        }

        /// <summary>
        /// Used for non-version-4 output. An AB line becomes a two-point line, and a curve becomes
        /// a line through all its points. Other pattern kinds are not exported. Group names are
        /// dropped, and each line takes its pattern's name.
        /// </summary>
        private void SetFieldGuidance(IsoPartField isoPartField, IList<PatternGroup> list) {
            foreach (var group in list) {
                foreach (var pattern in group.Patterns) {
                    if (pattern is ABLine) {
                        var abLine = (ABLine)pattern;
                        isoPartField.AddLinestring(CreateIsoLineString(new Line {abLine.A, abLine.B}, IsoLinestringType.GuidancePath, pattern.Name));
                    }
                    else if (pattern is Curve) {
                        var curve = (Curve)pattern;
                        isoPartField.AddLinestring(CreateIsoLineString(new Line(curve.Points), IsoLinestringType.GuidancePath, pattern.Name));
                    }
                }
            }
        }

        /// <summary>
        /// Builds version 4 guidance groups whose ids are unique across all fields through the
        /// cross-field cache. The id is drawn before the patterns are checked, so a group that ends
        /// up with no patterns is dropped but still consumes its number. The resulting list, even
        /// an empty one, is passed to SetGuidance.
        /// </summary>
        private void SetFieldGuidanceVersion4(IsoPartField isoPartField, IList<PatternGroup> patternGroups) {
            var prefix = IsoXmlExtensions.GetElementName(typeof(IsoGuidanceGroup));
            if (_allGuidanceGroups == null) {
                _allGuidanceGroups = _fields.SelectMany(field => field.GuidanceGroups, (field, guidanceGroup) => guidanceGroup).ToList();
            }
            var isoGuidanceGroups = new List<IsoGuidanceGroup>();
            foreach (var group in patternGroups) {
                var isoGroup = NewGuidanceGroup();
                isoGroup.Id = GetUniqueId(prefix, _allGuidanceGroups);
                isoGroup.Name = group.Name;
                SetGuidanceGroupPatterns(isoGroup, group.Patterns);
                if (isoGroup.Patterns.Any()) {
                    isoGuidanceGroups.Add(isoGroup);
                    _allGuidanceGroups.Add(isoGroup);
                }
            }
            isoPartField.SetGuidance(isoGuidanceGroups);
        }

        /// <summary>
        /// Pattern ids are unique across all fields and groups. A pattern is kept only if
        /// FromPattern produced a Linestring, and a skipped pattern still consumes its id number.
        /// </summary>
        private void SetGuidanceGroupPatterns(IsoGuidanceGroup guidanceGroup, IList<Pattern> patterns) {
            var prefix = IsoXmlExtensions.GetElementName(typeof(IsoGuidancePattern));
            if (_allGuidancePatterns == null) {
                _allGuidancePatterns = _fields.SelectMany(isoField => isoField.GuidanceGroups, (isoField, isoGroup) => new { isoField, isoGroup }).
                    SelectMany(c => c.isoGroup.Patterns, (c, isoPattern) => isoPattern).ToList();
            }
            var isoPatterns = new List<IsoGuidancePattern>();
            foreach (var pattern in patterns) {
                var isoPattern = NewGuidancePattern();
                isoPattern.Id = GetUniqueId(prefix, _allGuidancePatterns);
                isoPattern.FromPattern(pattern);
                if (isoPattern.Linestring != null) {
                    isoPatterns.Add(isoPattern);
                    _allGuidancePatterns.Add(isoPattern);
                }
            }
            guidanceGroup.SetPatterns(isoPatterns);
        }

        /// <summary>
        /// Creates a new task on every call, with no reuse. It starts with initial status, a
        /// default data-log trigger and a planned time at the order's start. The responsible worker
        /// is the explicit one, else the first operator. Machines and implements are allocated only
        /// when ExportMachines is on. The prescription is attached last, just before the task is
        /// added to the list.
        /// </summary>
        internal void AddWorkOrder(WorkOrder workOrder) {
            var isoTask = NewTask();
            isoTask.Id = GetUniqueId(IsoXmlExtensions.GetElementName(typeof(IsoTask)), _tasks);
            isoTask.Name = workOrder.Name;
            isoTask.Status = IsoTaskStatusType.Initial;

            isoTask.AddDefaultDataLogTrigger();

            var isoTime = NewTime();
            isoTime.Start = workOrder.StartUtc;
            isoTime.Type = IsoTimeType.Planned;
            isoTask.AddTime(isoTime);

            if (workOrder.Field != null) {
                if (!_objectIdMap.ContainsKey(workOrder.Field)) {
                    AddPartField(workOrder.Field);
                }
                // These map lookups cannot miss: AddPartField maps the field, calls AddFarm for a
                // non-null farm, and AddFarm calls AddCustomer for a non-null client, whether on
                // this call or an earlier one.
                isoTask.FieldId = _objectIdMap[workOrder.Field].Id;
                isoTask.FarmId = workOrder.Field.Farm != null ? _objectIdMap[workOrder.Field.Farm].Id : null;
                isoTask.CustomerId = workOrder.Field.Farm?.Client != null ? _objectIdMap[workOrder.Field.Farm.Client].Id : null;
            }

            if (workOrder.ResponsibleOperator != null) {
                var isoResponsibleWorker = GetOrAddWorker(workOrder.ResponsibleOperator);
                isoTask.ResponsibleWorkerId = isoResponsibleWorker.Id;
            }

            foreach (var oper in workOrder.Operators) {
                var isoWorker = GetOrAddWorker(oper);

                // The first operator becomes responsible only when no explicit responsible
                // operator was given. Operators still get their own allocation either way.
                if (string.IsNullOrEmpty(isoTask.ResponsibleWorkerId)) {
                    isoTask.ResponsibleWorkerId = isoWorker.Id;
                }

                var isoWorkerAllocation = NewWorkerAllocation();
                isoWorkerAllocation.WorkerId = isoWorker.Id;

                var isoAllocationStamp = NewAllocationStamp();
                isoAllocationStamp.Start = workOrder.StartUtc;
                isoAllocationStamp.Type = IsoAllocationStampType.Planned;
                isoWorkerAllocation.Allocation = isoAllocationStamp;

                isoTask.AddWorker(isoWorkerAllocation);
            }

            if(TaskDataHelper.WriterSettings.ExportMachines) { 
                foreach (var vehicle in workOrder.Vehicles) {
                    var isoMachineDevice = GetOrAddDevice(vehicle);

                    var isoDeviceAllocation = NewDeviceAllocation();
                    // Devices come from GetOrAddDevice, which reuses one device per object or
                    // name. New devices carry its fixed ClientNAME value.
                    isoDeviceAllocation.ClientNAMEValue = isoMachineDevice.ClientNAME;
                    isoDeviceAllocation.DeviceId = isoMachineDevice.Id;

                    var isoAllocationStamp = NewAllocationStamp();
                    isoAllocationStamp.Start = workOrder.StartUtc;
                    isoAllocationStamp.Type = IsoAllocationStampType.Planned;
                    isoDeviceAllocation.Allocation = isoAllocationStamp;

                    isoTask.AddDevice(isoDeviceAllocation);
                }
            
                foreach (var implement in workOrder.Implements) {
                    var isoImplementDevice = GetOrAddDevice(implement);

                    var isoDeviceAllocation = NewDeviceAllocation();
                    isoDeviceAllocation.ClientNAMEValue = isoImplementDevice.ClientNAME;
                    isoDeviceAllocation.DeviceId = isoImplementDevice.Id;

                    var isoAllocationStamp = NewAllocationStamp();
                    isoAllocationStamp.Start = workOrder.StartUtc;
                    isoAllocationStamp.Type = IsoAllocationStampType.Planned;
                    isoDeviceAllocation.Allocation = isoAllocationStamp;

                    isoTask.AddDevice(isoDeviceAllocation);
                }
            }
            AddRxMapToTask(isoTask, workOrder.RxMap);
            _tasks.Add(isoTask);
        }

        /// <summary>
        /// Creates one new task per map. AddPartField is called every time, so the field's boundary
        /// and guidance are reapplied even when it was exported before.
        /// </summary>
        internal void AddRxMap(RxMap rxMap) {
            var isoTask = NewTask();
            isoTask.Id = GetUniqueId(IsoXmlExtensions.GetElementName(typeof(IsoTask)), _tasks);
            isoTask.Name = rxMap.Name;
            isoTask.Status = IsoTaskStatusType.Initial;

            isoTask.AddDefaultDataLogTrigger();

            if (rxMap.Field != null) {
                AddPartField(rxMap.Field);
                var field = rxMap?.Field;
                var farm = field?.Farm;
                var client = farm?.Client;
                isoTask.FieldId = field != null ? _objectIdMap[field]?.Id : null;
                isoTask.FarmId = farm != null ? _objectIdMap[farm]?.Id : null;
                isoTask.CustomerId = client != null ? _objectIdMap[client]?.Id : null;
            }

            AddRxMapToTask(isoTask, rxMap);
            _tasks.Add(isoTask);
        }

        /// <summary>
        /// Does nothing for a null task or map. The default and out-of-field zones are added first,
        /// and the zone budget is 255 minus the zones already on the task: if those two calls leave
        /// two zones, 253 remain. VerifyExportType may replace the configured format when the map
        /// needs more zones than that. A format value other than the three handled adds nothing
        /// beyond the default zones.
        /// </summary>
        private void AddRxMapToTask(IsoTask isoTask, RxMap rxMap) {
            if (isoTask == null || rxMap == null) {
                return;
            }

            AddRxMapDefaultZones(isoTask, rxMap);
            int maxZones = 255 - isoTask.TreatmentZones.Count();
            var exportType = VerifyExportType(TaskDataHelper.WriterSettings.RxFormat, rxMap, maxZones);
            switch (exportType) {
                case RxFormat.RxFormatPolygons:
                    AddRxMapAsPolygons(rxMap, isoTask);
                    break;
                case RxFormat.RxFormatGridType1:
                    AddRxMapAsGrid(rxMap, isoTask, IsoGridType.Type1);
                    break;
                case RxFormat.RxFormatGridType2:
                    AddRxMapAsGrid(rxMap, isoTask, IsoGridType.Type2);
                    break;
            }
        }

        private void AddRxMapDefaultZones(IsoTask isoTask, RxMap rxMap) {
            isoTask.AddDefaultTreatmentZone(rxMap.Channels);
            isoTask.AddOutOfFieldTreatmentZone(rxMap.Channels);
        }

        /// <summary>
        /// Estimates the zones each format needs. Polygon output needs one zone per distinct value
        /// per channel under version 4, summed over channels, or one per polygon otherwise. Grid
        /// type 1 needs one per distinct value vector. Exceeding maxZones switches to grid type 2,
        /// which stores raw values per cell and uses one zone. Two channels with 200 and 60
        /// distinct values need 260, more than 253, so the result is type 2. A polygon fallback
        /// lands on type 2, so the type 1 check only applies when type 1 was requested.
        /// </summary>
        private RxFormat VerifyExportType(RxFormat currentType, RxMap rxMap, int maxZones) {
            if (currentType == RxFormat.RxFormatPolygons) {
                if (TaskDataHelper.RepositoryVersion == IsoVersionMajorType.Version4) {
                    // Detemine Zone Count by Channel
                    // If each Channel has ZoneCount < maxZones, Export Polygons
                    // otherwise Export Grids Type 2
                    var valuesByChannel = new Dictionary<RxChannel, List<double>>();
                    foreach (var channel in rxMap.Channels) {
                        valuesByChannel.Add(channel, new List<double>());
                    }
                    foreach (var polygon in rxMap.Polygons) {
                        for (int i = 0; i < polygon.Values.Count; i++) {
                            var value = polygon.Values[i];
                            // Polygon values and channels are matched by position, so value i
                            // belongs to channel i.
                            var channel = rxMap.Channels[i];
                            if (!valuesByChannel[channel].Contains(value)) {
                                valuesByChannel[channel].Add(value);
                            }
                        }
                    }
                    int zoneCount = 0;
                    foreach (var list in valuesByChannel.Values) {
                        zoneCount += list.Count;
                    }
                    if (zoneCount > maxZones) {
                        currentType = RxFormat.RxFormatGridType2;
                    }
                } else if (rxMap.Polygons.Count > maxZones) {
                    currentType = RxFormat.RxFormatGridType2;
                }
            }

            if (currentType == RxFormat.RxFormatGridType1) {
                var allValues = new List<List<double>>();
                foreach (var polygon in rxMap.Polygons) {
                    allValues.Add(polygon.Values);
                }
                // Distinct compares whole value lists element by element, so [120, 40] and [40,
                // 120] count as two zones.
                if (allValues.Distinct(ValueListEqualityComparer<double>.Default).Count() > maxZones) {
                    currentType = RxFormat.RxFormatGridType2;
                }
            }

            return currentType;
        }

        /// <summary>
        /// Picks the first name made of the grid prefix and a five-digit counter starting at 00000
        /// that no task's grid already uses. The grid is returned unattached; the caller attaches
        /// it to its task.
        /// </summary>
        private IsoGrid NewGridFile() {
            var isoGrid = NewGrid();
            var existingFileNames = _tasks
                .Where(task => task.Grid != null)
                .Select(task => task.Grid.Filename);
            var count = 0;
            string filename = null;
            var prefix = IsoXmlExtensions.GetElementName(typeof(IsoGrid));
            do {
                filename = prefix + count.ToString("D5");
                count++;
            } while (existingFileNames.Contains(filename));
            isoGrid.Filename = filename;
            return isoGrid;
        }

        /// <summary>
        /// Rasterizes the map over the bounding box of its polygons, with dimensions and cell sizes
        /// from the writer's rasterization setup. values holds one entry per channel, row and
        /// column. The grid's origin is the box's bottom-left corner, with rows counted northward
        /// by CellSizeNorth and columns eastward by CellSizeEast. The cell data are filled
        /// according to the grid type before the grid is attached to the task.
        /// </summary>
        private void AddRxMapAsGrid(RxMap rxMap, IsoTask isoTask, IsoGridType isoGridType) {
            var setup = TaskDataHelper.WriterSettings.RasterizationSetup;
            var extents = PolygonUtilities.GetBoundingRect(rxMap.Polygons, p => p.Geometry);
            var xDim = 0;
            var yDim = 0;
            var latCellSize = 0.0;
            var lonCellSize = 0.0;
            PolygonUtilities.GetRasterSettings(extents, setup, out yDim, out xDim, out latCellSize, out lonCellSize);

            var values = PolygonUtilities.Rasterize(rxMap, extents.Left, extents.Bottom, yDim, xDim, latCellSize, lonCellSize);

            var isoGrid = NewGridFile();
            isoGrid.MinimumLatitude = extents.Bottom;
            isoGrid.MinimumLongitude = extents.Left;
            isoGrid.CellSizeNorth = latCellSize;
            isoGrid.CellSizeEast = lonCellSize;
            isoGrid.Columns = (ulong)xDim;
            isoGrid.Rows = (ulong)yDim;
            isoGrid.Type = isoGridType;

            if (isoGridType == IsoGridType.Type1) {
                AddRxMapAsGridType1(rxMap, isoTask, isoGrid, values);
            } else if (isoGridType == IsoGridType.Type2) {
                AddRxMapAsGridType2(rxMap, isoTask, isoGrid, values);
            }

            isoTask.Grid = isoGrid;
        }

        private void AddRxMapAsGridType1(RxMap rxMap, IsoTask isoTask, IsoGrid isoGrid, double?[,,] values) {
            // Requires the default zone code set by AddRxMapDefaultZones; Value throws if it is
            // null.
            var emptyZoneCode = isoTask.DefaultTreatmentZoneCode.Value;
            var zoneCodeByValues = new Dictionary<List<double>, byte>(ValueListEqualityComparer<double>.Default);
            for (int yIndex = 0; yIndex < (int)isoGrid.Rows; yIndex++) {
                for (int xIndex = 0; xIndex < (int)isoGrid.Columns; xIndex++) {
                    // Cells are written row by row, columns inner. A cell missing a value on any
                    // channel gets the default zone. The channel loop stops at the first missing
                    // value, leaving that cell's list incomplete but unused.
                    var valueMinusErrCodeFound = false;
                    var valueListMinusErrCode = new List<double>();
                    for (int i = 0; i < rxMap.Channels.Count && !valueMinusErrCodeFound; i++) {
                        var value = values[i, yIndex, xIndex];
                        if (!value.HasValue) {
                            valueMinusErrCodeFound = true;
                        }
                        valueListMinusErrCode.Add(value ?? double.NaN);
                    }
                    if (valueMinusErrCodeFound) {
                        isoGrid.AddZoneIdToGrid(emptyZoneCode);
                    } else {
                        byte treatmentZone = 0;
                        // The dictionary compares value lists by content, so every cell with the
                        // values [120, 40] reuses the zone created at its first occurrence, and
                        // only distinct vectors add zones.
                        if (!zoneCodeByValues.TryGetValue(valueListMinusErrCode, out treatmentZone)) {
                            treatmentZone = isoTask.AddTreatmentZone(rxMap.Channels, valueListMinusErrCode);
                            zoneCodeByValues.Add(valueListMinusErrCode, treatmentZone);
                        }
                        isoGrid.AddZoneIdToGrid(treatmentZone);
                    }
                }
            }
        }

        /// <summary>
        /// The whole grid shares one blank zone. Each cell writes one value per channel, in channel
        /// order, with missing values replaced by the channel's DefaultRate before ToXmlValue
        /// scaling. A 3 by 4 grid with two channels writes 24 values.
        /// </summary>
        private void AddRxMapAsGridType2(RxMap rxMap, IsoTask isoTask, IsoGrid isoGrid, double?[,,] values) {
            isoGrid.TreatmentZoneCode = isoTask.AddBlankTreatmentZone(rxMap.Channels);
            for (int yIndex = 0; yIndex < (int)isoGrid.Rows; yIndex++) {
                for (int xIndex = 0; xIndex < (int)isoGrid.Columns; xIndex++) {
                    for (int i = 0; i < rxMap.Channels.Count; i++) {
                        var channel = rxMap.Channels[i];
                        var value = values[i, yIndex, xIndex];
                        if (!value.HasValue) {
                            value = channel.DefaultRate;
                        }
                        isoGrid.AddValueToGrid(channel.ToXmlValue(value.Value));
                    }
                }
            }
        }

        /// <summary>
        /// Version 4 groups polygons into one zone per channel and value. Earlier versions get one
        /// zone per polygon, carrying all channel values.
        /// </summary>
        private void AddRxMapAsPolygons(RxMap rxMap, IsoTask isoTask) {
            if (TaskDataHelper.RepositoryVersion == IsoVersionMajorType.Version4) {
                AddRxMapAsPolygonsVersion4(isoTask, rxMap);
            }
            else {
                foreach (var polygon in rxMap.Polygons) {
                    isoTask.AddTreatmentZone(polygon, rxMap.Channels);
                }
            }
        }

        /// <summary>
        /// Groups polygons per channel by exact value, then adds one treatment zone for each
        /// channel and value, covering every polygon with that value. Three polygons whose first
        /// channel reads 100, 100 and 150 give two zones for that channel: 100 with two polygons
        /// and 150 with one.
        /// </summary>
        private void AddRxMapAsPolygonsVersion4(IsoTask isoTask, RxMap rxMap) {
            // Group the polygons by Channel and Value
            var valuesByChannel = new Dictionary<RxChannel, Dictionary<double, List<RxPolygon>>>();
            foreach (var channel in rxMap.Channels) {
                valuesByChannel.Add(channel, new Dictionary<double, List<RxPolygon>>());
            }
            foreach (var polygon in rxMap.Polygons) {
                for (int i = 0; i < polygon.Values.Count; i++) {
                    var value = polygon.Values[i];
                    var channel = rxMap.Channels[i];
                    var groupDict = valuesByChannel[channel];
                    if (groupDict.ContainsKey(value)) {
                        groupDict[value].Add(polygon);
                    } else {
                        groupDict.Add(value, new List<RxPolygon>());
                        groupDict[value].Add(polygon);
                    }
                }
            }

            // Every value entry holds at least one polygon as built above, so these filters only
            // skip channels that received no values.
            var channelPolyDictionaries = valuesByChannel.Where(d => d.Value.Count > 0);
            foreach (var channelPolyDictionary in channelPolyDictionaries) {
                var channel = channelPolyDictionary.Key;
                var polygonDict = channelPolyDictionary.Value;
                var valuePolyDictionaries = polygonDict.Where(d => d.Value.Count > 0);
                foreach (var valuePolyDictionary in valuePolyDictionaries) {
                    var channelValue = valuePolyDictionary.Key;
                    var polygons = valuePolyDictionary.Value;
                    isoTask.AddTreatmentZone(channel, channelValue, polygons);
                }
            }
        }

        /// <summary>
        /// Returns the id of a value presentation for the channel's format, optionally tied to a
        /// colour legend, or null when the channel has no format. Legends are cached per
        /// ColorLegend object. A newly built legend is swapped for an equal existing one, per
        /// IsoColourLegendComparer, before it gets an id. A legend with no ranges yields null, and
        /// that null is cached, so the presentation then has no legend.
        /// </summary>
        public string AddLegend(RxChannel rxChannel) {
            var legend = rxChannel.Legend; var format = rxChannel.Format;
            IsoValuePresentation isoVPN = null;
            if (format != null) {
                IsoColourLegend isoCLD = null;
                if (legend != null) {
                    if (!_legendMap.TryGetValue(legend, out isoCLD)) {
                        isoCLD = CreateColourLegend(rxChannel);
                        if (isoCLD != null) {
                            IsoColourLegendComparer legendComparer = new IsoColourLegendComparer();
                            IsoColourLegend match = _legends.Where(o => legendComparer.Equals(o, isoCLD)).FirstOrDefault();
                            if (match != null) {
                                isoCLD = match;
                            } else {
                                isoCLD.Id = GetUniqueId(IsoXmlExtensions.GetElementName(typeof(IsoColourLegend)), _legends);
                                _legends.Add(isoCLD);
                            }
                        }
                        _legendMap.Add(legend, isoCLD);
                    }
                }
                // Create or Get generic IsoValuePresentation
                isoVPN = AddValuePresentation(rxChannel.Format, isoCLD, rxChannel.DDIValueToUnitConversion());
            }

            if (isoVPN == null) {
                return null;
            }
            return isoVPN.Id;
        }

        /// <summary>
        /// Returns null when the legend has no ranges. Ranges are processed by ascending minimum,
        /// each one receiving the previous range's written maximum and the following range. This
        /// makes consecutive ranges contiguous in XML integer values.
        /// </summary>
        private IsoColourLegend CreateColourLegend(RxChannel rxChannel) {
            IsoColourLegend isoLegend = null;
            var legend = rxChannel.Legend;
            if (legend.Ranges.Any()) {
                isoLegend = NewColourLegend();
                if (legend.DefaultColor != null) {
                    isoLegend.DefaultColour = TaskDataColorPalette.FromColor(legend.DefaultColor.Value);
                }

                var orderedRanges = legend.Ranges.OrderBy(o => o.MinimumValue);
                long? lastMaximumValue = null;
                foreach (var rxRange in orderedRanges) {
                    // neighbors.Item2 is passed as the following range, so the last range gets no
                    // next neighbour.
                    var neighbors = orderedRanges.FindNeighbors(o => o == rxRange);
                    var isoRange = CreateColourRange(rxRange, rxChannel, lastMaximumValue, neighbors.Item2);
                    isoLegend.AddRange(isoRange);
                    lastMaximumValue = isoRange.MaximumValue;
                }
            }
            return isoLegend;
        }

        /// <summary>
        /// With a conversion that keeps values unchanged, ranges 0–10, 10–20 and 20–30 become 0–10,
        /// 11–20 and 21–30. The first range is mirrored around its midpoint against the next
        /// boundary. Each later minimum is set one above the previous maximum. Each maximum is the
        /// midpoint between this range's maximum and the next range's minimum. The last maximum is
        /// mirrored around its midpoint from the previous maximum. A lone range 10–20 widens to
        /// 0–30.
        /// </summary>
        private IsoColourRange CreateColourRange(ColorRange rxRange, RxChannel rxChannel, long? lastMax, ColorRange nextRange) {
            var isoMinRangeValue = rxChannel.ToXmlValue(rxRange.MinimumValue);
            var isoMaxRangeValue = rxChannel.ToXmlValue(rxRange.MaximumValue);
            var isoRangeValue = rxChannel.ToXmlValue((rxRange.MaximumValue + rxRange.MinimumValue) / 2);

            long? isoNextMaxVal = null;
            if (nextRange != null) {
                isoNextMaxVal = rxChannel.ToXmlValue((rxRange.MaximumValue + nextRange.MinimumValue) / 2);
            }

            var isoRange = NewColourRange();
            isoRange.MinimumValue = isoMinRangeValue;
            if (lastMax == null) {
                if (isoNextMaxVal != null) {
                    isoRange.MinimumValue = isoRangeValue - (isoNextMaxVal.Value - isoRangeValue);
                } else {
                    isoRange.MinimumValue = isoRange.MinimumValue - (isoMaxRangeValue - isoMinRangeValue);
                }
            } else if (isoRange.MinimumValue - lastMax.Value != 1) {
                isoRange.MinimumValue = lastMax.Value + 1;
            }

            if (isoNextMaxVal != null) {
                isoRange.MaximumValue = isoNextMaxVal.Value;
            } else if(lastMax != null) {
                isoRange.MaximumValue = isoRangeValue + (isoRangeValue - lastMax.Value);
            } else {
                isoRange.MaximumValue = isoMaxRangeValue + (isoMaxRangeValue - isoMinRangeValue);
            }

            isoRange.Colour = TaskDataColorPalette.FromColor(rxRange.Color);
            return isoRange;
        }

        /// <summary>
        /// Returns null for a null format. The result is cached per pair of format and legend. A
        /// newly built presentation is swapped for an equal existing one, per
        /// IsoValuePresentationComparer, before it gets an id. The conversion factor only affects
        /// the first build for a pair.
        /// </summary>
        private IsoValuePresentation AddValuePresentation(ValueFormat format, IsoColourLegend isoLegend = null, double ddiConversion = 1.0) {
            IsoValuePresentation isoVPN = null;
            if (format != null) {
                var mapKey = new Tuple<ValueFormat, IsoColourLegend>(format, isoLegend);
                if (!_formatLegendMap.TryGetValue(mapKey, out isoVPN)) {
                    isoVPN = CreateValuePresentation(format, isoLegend, ddiConversion);
                    if (isoVPN != null) {
                        IsoValuePresentationComparer comparer = new IsoValuePresentationComparer();
                        IsoValuePresentation match = _valuePresentations.Where(o => comparer.Equals(o, isoVPN)).FirstOrDefault();
                        if (match != null) {
                            isoVPN = match;
                        } else {
                            isoVPN.Id = GetUniqueId(IsoXmlExtensions.GetElementName(typeof(IsoValuePresentation)), _valuePresentations);
                            _valuePresentations.Add(isoVPN);
                        }
                    }
                    _formatLegendMap.Add(mapKey, isoVPN);
                }
            }
            return isoVPN;
        }

        /// <summary>
        /// Scale is multiplied by the DDI conversion. Offset and decimals are cast, which drops any
        /// fraction. The legend id is null when there is no legend.
        /// </summary>
        private IsoValuePresentation CreateValuePresentation(ValueFormat format, IsoColourLegend isoLegend, double ddiConversion = 1.0) {
            IsoValuePresentation isoVPN = null;
            if (format != null) {
                isoVPN = NewValuePresentation();
                isoVPN.Scale = format.Scale * ddiConversion;
                isoVPN.Offset = (long)format.Offset;
                isoVPN.Decimals = (byte)format.Decimals;
                isoVPN.UnitDescription = format.Suffix;
                isoVPN.ColourLegendId = isoLegend?.Id;
            }

            return isoVPN;
        }

        /// <summary>
        /// Reuses the mapped device, else one with the same name. A new device gets fixed
        /// ClientNAME, structure label and localization label strings, plus a single default device
        /// element. The direct cast on a map hit assumes the object was mapped to a device.
        /// </summary>
        internal IsoDevice GetOrAddDevice(BaseObject baseObject) {
            IsoDevice isoDevice = null;
            IsoIdXmlElement isoDevValue = null;
            if (_objectIdMap.TryGetValue(baseObject, out isoDevValue)) {
                isoDevice = (IsoDevice)isoDevValue;
            } else {
                // Device
                isoDevice = _devices.FirstOrDefault(c => c.Name == baseObject.Name);
                if (isoDevice == null) {
                    isoDevice = new IsoDevice();
                    isoDevice.Id = GetUniqueId(IsoXmlExtensions.GetElementName(typeof(IsoDevice)), _devices);
                    isoDevice.Name = baseObject.Name;
                    isoDevice.ClientNAME = "2000000000000000";
                    isoDevice.StructureLabel = "00000000000000";
                    isoDevice.LocalizationLabel = "FF000000000000";
                    isoDevice.AddDefaultElement(CreateDefaultDeviceElement(baseObject.Name));
                    _devices.Add(isoDevice);
                }
                _objectIdMap.Add(baseObject, isoDevice);
            }
            return isoDevice;
        }

        /// <summary>
        /// Ids are unique across the elements of all devices through the lazy cache. The element is
        /// always object 1 with element number 0 and parent 0, of Device type. An empty name falls
        /// back to "Standard".
        /// </summary>
        private IsoDeviceElement CreateDefaultDeviceElement(string name) {
            if (_allDeviceElements == null) {
                _allDeviceElements = _devices.SelectMany(device => device.DeviceElements, (device, deviceElement) => deviceElement).ToList();
            }

            IsoDeviceElement deviceElement = NewDeviceElement();
            deviceElement.Id = GetUniqueId(IsoXmlExtensions.GetElementName(typeof(IsoDeviceElement)), _allDeviceElements);
            deviceElement.ObjectId = 1;
            deviceElement.Type = IsoDeviceElementType.Device;
            deviceElement.Name = !string.IsNullOrEmpty(name) ? name : "Standard";
            deviceElement.ElementNumber = 0;
            deviceElement.ParentObjectId = 0;
            _allDeviceElements.Add(deviceElement);

            return deviceElement;
        }

        /// <summary>
        /// Initialization is optional and runs only after the whole repository, external files
        /// included, has been read, so devices can reach everything loaded.
        /// </summary>
        public void Load(XElement element, bool initialize) {
            ReadXml(element);
            if (initialize) {
                Initialize();
            }
        }

        private void Initialize() {
            foreach (var isoDevice in _devices) {
                isoDevice.Initialize();
            }
        }

        /// <summary>
        /// WriteXml(null) builds the root element and, through WriteChildren, creates and fills any
        /// new external files. Only then are the external documents and grid binaries written to
        /// outputFolder. Returns the main document wrapping Element, or null when no element was
        /// produced.
        /// </summary>
        public XDocument Save(string outputFolder) {
            WriteXml(null);
            WriteExternalFiles(outputFolder);
            WriteGridFiles(outputFolder);
            return Element != null ? (new XDocument(Element)) : null;
        }

        /// <summary>
        /// Searches devices in list order and returns the first element with a matching id, or null
        /// when none matches.
        /// </summary>
        public IsoDeviceElement GetDeviceElement(string elementId) {
            foreach (var device in _devices) {
                var deviceElement = device.DeviceElements.FirstOrDefault(e => e.Id == elementId);
                if (deviceElement != null) {
                    return deviceElement;
                }
            }
            return null;
        }
    }
}
