/*
 * Converts a framework object model into a single ADAPT ApplicationDataModel. Export first builds
 * a catalog and a documents container whose collections all start empty. The injected mappers then
 * fill them in place: the catalog and work orders come from the setup model, then logged data from
 * the documentation, and last the reference layers. The catalog is shared by every mapper, so the
 * order of these calls decides which mapper adds an object to it first.
 */
using System.Collections.Generic;
using AgGateway.ADAPT.ApplicationDataModel.MITEVEX;
using AgGateway.ADAPT.ApplicationDataModel.Documents;
using RallaRia.CommonDataFramework.AdaptMapper.Export.Mappers;
using RallaRia.CommonDataFramework.ObjectModel;

namespace RallaRia.CommonDataFramework.AdaptMapper.Export
{
    public class Exporter : IExporter
    {
        private readonly ILoggedDataMapper _loggedDataMapper;
        private readonly ICatalogMapper _catalogMapper;
        private readonly IReferenceLayerMapper _referenceLayerMapper;
        private readonly IWorkOrderMapper _workOrderMapper;

        /// <summary>
        /// The parameterless constructor wires in the concrete mappers. The second constructor lets
        /// callers or tests inject their own, which are stored as given with no null checks.
        /// </summary>
        public Exporter()
            : this(new LoggedDataMapper(), new CatalogMapper(), new ReferenceLayerMapper(), new WorkOrderMapper()) { }

        public Exporter(ILoggedDataMapper loggedDataMapper, ICatalogMapper catalogMapper,
            IReferenceLayerMapper referenceLayerMapper, IWorkOrderMapper workOrderMapper)
        {
            _loggedDataMapper = loggedDataMapper;
            _catalogMapper = catalogMapper;
            _referenceLayerMapper = referenceLayerMapper;
            _workOrderMapper = workOrderMapper;
        }

        /// <summary>
        /// Profile also serves as the catalog description. Without a setup model, only logged data
        /// and reference layers are mapped. Tasks are mapped under Context.Setup, while jobs use
        /// the work order mapper's default context.
        /// </summary>
        public AgGateway.ADAPT.ApplicationDataModel.MITEVEX.ApplicationDataModel Export(IObjectModel objectModel)
        {
            var catalog = CreateCatalog(objectModel.Profile);
            var documents = CreateDocuments();
            if (objectModel.SetupModel != null)
            {
                _catalogMapper.Map(objectModel.SetupModel, objectModel.Profile, catalog);
                _workOrderMapper.Map(objectModel.SetupModel.Tasks, catalog, documents, Context.Setup);
                _workOrderMapper.Map(objectModel.SetupModel.Jobs, catalog, documents);
            }
            // The result is a deferred sequence. Setup objects from every session reach the
            // catalog during this call. Each LoggedData, and whatever its mapping adds to the
            // catalog or documents, is created only when the sequence is enumerated.
            documents.LoggedData = _loggedDataMapper.Map(objectModel.Documentation, catalog, documents);

            var adaptAppDataModel = new AgGateway.ADAPT.ApplicationDataModel.MITEVEX.ApplicationDataModel
            {
                Documents = documents,
                Catalog = catalog,
                ReferenceLayers = _referenceLayerMapper.Map(objectModel.SetupModel, catalog)
            };

            return adaptAppDataModel;
        }

        /// <summary>
        /// LoggedData is left unset here because Export assigns it after the work orders are
        /// mapped.
        /// </summary>
        private static Documents CreateDocuments()
        {
            return new Documents
            {
                WorkItems = new List<WorkItem>(),
                WorkItemOperations = new List<WorkItemOperation>(),
                WorkOrders = new List<WorkOrder>()
            };
        }

        /// <summary>
        /// Every collection starts as an empty list because mappers read and append to them
        /// directly. FarmMapper, for example, enumerates catalog.Farms before adding to it, which
        /// would throw on a null list. A null profile gives the description "Default".
        /// </summary>
        private static Catalog CreateCatalog(string profile)
        {
            var catalog = new Catalog
            {
                Brands = new List<AgGateway.ADAPT.ApplicationDataModel.Logistics.Brand>(),
                GuidanceGroups = new List<AgGateway.ADAPT.ApplicationDataModel.Guidance.GuidanceGroup>(),
                GuidancePatterns = new List<AgGateway.ADAPT.ApplicationDataModel.Guidance.GuidancePattern>(),
                Connectors = new List<AgGateway.ADAPT.ApplicationDataModel.Equipment.Connector>(),
                Crops = new List<AgGateway.ADAPT.ApplicationDataModel.Products.Crop>(),
                CropZones = new List<AgGateway.ADAPT.ApplicationDataModel.Logistics.CropZone>(),
                Description = profile ?? "Default",
                EquipmentConfigurations = new List<AgGateway.ADAPT.ApplicationDataModel.Equipment.EquipmentConfiguration>(),
                Farms = new List<AgGateway.ADAPT.ApplicationDataModel.Logistics.Farm>(),
                Fields = new List<AgGateway.ADAPT.ApplicationDataModel.Logistics.Field>(),
                FieldBoundaries = new List<AgGateway.ADAPT.ApplicationDataModel.FieldBoundaries.FieldBoundary>(),
                Growers = new List<AgGateway.ADAPT.ApplicationDataModel.Logistics.Grower>(),
                DeviceElementConfigurations = new List<AgGateway.ADAPT.ApplicationDataModel.Equipment.DeviceElementConfiguration>(),
                DeviceElements = new List<AgGateway.ADAPT.ApplicationDataModel.Equipment.DeviceElement>(),
                DeviceModels = new List<AgGateway.ADAPT.ApplicationDataModel.Equipment.DeviceModel>(),
                Ingredients = new List<AgGateway.ADAPT.ApplicationDataModel.Products.Ingredient>(),
                Persons = new List<AgGateway.ADAPT.ApplicationDataModel.Logistics.Person>(),
                PersonRoles = new List<AgGateway.ADAPT.ApplicationDataModel.Logistics.PersonRole>(),
                Prescriptions = new List<AgGateway.ADAPT.ApplicationDataModel.Prescriptions.Prescription>(),
                Products = new List<AgGateway.ADAPT.ApplicationDataModel.Products.Product>(),
                TimeScopes = new List<AgGateway.ADAPT.ApplicationDataModel.Common.TimeScope>(),
                HitchPoints = new List<AgGateway.ADAPT.ApplicationDataModel.Equipment.HitchPoint>(),
                Manufacturers = new List<AgGateway.ADAPT.ApplicationDataModel.Logistics.Manufacturer>(),
                ContactInfo = new List<AgGateway.ADAPT.ApplicationDataModel.Logistics.ContactInfo>()
            };
            return catalog;
        }
    }
}
