/*
 * Builds one SetupModel from an ADAPT catalog, its documents and reference layers by handing each
 * section to an injected sub-mapper or converter. Device elements referenced by equipment
 * configurations are left out before machines and implements are mapped, and the distinct models
 * and types of the mapped machines and implements are then gathered from the results. After the
 * model is filled, a second pass copies carrier chemical types onto matching chemicals, and only
 * then are the chemical and fertilizer type lists derived, so the order of these steps matters.
 */
using System.Collections.Generic;
using System.Linq;
using AgGateway.ADAPT.ApplicationDataModel.MITEVEX;
using AgGateway.ADAPT.ApplicationDataModel.ReferenceLayers;
using RallaRia.CommonDataFramework.AdaptMapper.Extensions;
using RallaRia.CommonDataFramework.AdaptMapper.Import.Converters;
using RallaRia.CommonDataFramework.ObjectModel.Setup;
using Machine = RallaRia.CommonDataFramework.ObjectModel.Setup.Machine;
using MachineModel = RallaRia.CommonDataFramework.ObjectModel.Setup.MachineModel;
using MachineType = RallaRia.CommonDataFramework.ObjectModel.Setup.MachineType;
using ProductType = RallaRia.CommonDataFramework.ObjectModel.Setup.ProductType;

namespace RallaRia.CommonDataFramework.AdaptMapper.Import.Mappers
{
    public class SetupModelMapper : ISetupModelMapper
    {
        /// <summary>
        /// Each model section comes from one of these collaborators; they are assigned only in the
        /// constructor and are not checked for null, so a null one fails only when its section is
        /// mapped.
        /// </summary>
        private readonly IClientMapper _clientMapper;
        private readonly IFarmMapper _farmMapper;
        private readonly IFieldMapper _fieldMapper;
        private readonly IBoundaryMapper _boundaryMapper;
        private readonly IBrandMapper _brandMapper;
        private readonly IOutOfBoxDataConverter _outOfBoxDataConverter;
        private readonly IGuidanceMapper _guidanceMapper;
        private readonly IImplementMapper _implementMapper;
        private readonly IMachineMapper _machineMapper;
        private readonly IOperatorMapper _operatorMapper;
        private readonly IVarietyLocatorMapper _varietyLocatorMapper;
        private readonly ITaskMapper _taskMapper;
        private readonly IProductsMapper _productsMapper;
        private readonly IJobMapper _jobMapper;

        /// <summary>
        /// Wires the default concrete implementation of every collaborator into the injecting
        /// constructor below.
        /// </summary>
        public SetupModelMapper()
            : this(new ClientMapper(),
                new FarmMapper(),
                new FieldMapper(),
                new BoundaryMapper(),
                new BrandMapper(),
                new OutOfBoxDataConverter(),
                new GuidanceMapper(),
                new ImplementMapper(),
                new MachineMapper(),
                new OperatorMapper(),
                new VarietyLocatorMapper(),
                new TaskMapper(),
                new ProductsMapper(),
                new JobMapper())
        {
        }

        public SetupModelMapper(
            IClientMapper clientMapper,
            IFarmMapper farmMapper,
            IFieldMapper fieldMapper,
            IBoundaryMapper boundaryMapper,
            IBrandMapper brandMapper,
            IOutOfBoxDataConverter outOfBoxDataConverter,
            IGuidanceMapper guidanceMapper,
            IImplementMapper implementMapper,
            IMachineMapper machineMapper,
            IOperatorMapper operatorMapper,
            IVarietyLocatorMapper varietyLocatorMapper,
            ITaskMapper taskMapper,
            IProductsMapper productsMapper,
            IJobMapper jobMapper)
        {
            _clientMapper = clientMapper;
            _farmMapper = farmMapper;
            _fieldMapper = fieldMapper;
            _boundaryMapper = boundaryMapper;
            _brandMapper = brandMapper;
            _outOfBoxDataConverter = outOfBoxDataConverter;
            _guidanceMapper = guidanceMapper;
            _implementMapper = implementMapper;
            _machineMapper = machineMapper;
            _operatorMapper = operatorMapper;
            _varietyLocatorMapper = varietyLocatorMapper;
            _taskMapper = taskMapper;
            _productsMapper = productsMapper;
            _jobMapper = jobMapper;
        }

        /// <summary>
        /// Single public entry point; the whole model is built in one call with no state kept
        /// between calls.
        /// </summary>
        public SetupModel Map(
            Catalog catalog,
            Documents documents,
            IEnumerable<ReferenceLayer> referenceLayers)
        {
            return CreateSetupModel(catalog, documents, referenceLayers);
        }

        private SetupModel CreateSetupModel(
            Catalog catalog,
            Documents documents,
            IEnumerable<ReferenceLayer> referenceLayers)
        {
            // Fields are mapped before the initializer so the same list instance feeds both Fields
            // and Guidance.
            List<Field> fields = _fieldMapper.Map(catalog, catalog.Fields);

            // Gathers the DeviceElementId of every device element configuration reached through
            // all equipment configurations of all groups; elements with these ids are excluded
            // from both the machine and the implement lists.
            List<int> frameEquipmentIds = catalog.EquipmentConfigurationGroups
                .SelectMany(x => x.EquipmentConfigurations)
                .ToList()
                .GetDeviceElementConfigurations(catalog)
                .Select(x => x.DeviceElementId)
                .ToList();

            List<Implement> implements = MapImplements(catalog, frameEquipmentIds);
            List<Machine> machines = MapMachines(catalog, frameEquipmentIds);

            // Derived lists drop null entries and keep the first entry per key: models by Id,
            // types by Name. For example, three implements whose models have Ids 7, 7 and none
            // give one ImplementModel. A null mapper result yields an empty list here, whereas
            // null Crops stays null.
            var setupModel = new SetupModel
            {
                Boundaries = _boundaryMapper.Map(catalog, catalog.FieldBoundaries),
                Brands = _brandMapper.Map(catalog.Brands),
                Clients = _clientMapper.Map(catalog.Growers),
                Crops = catalog.Crops != null
                    ? catalog.Crops.Select(_outOfBoxDataConverter.ConvertCrop).ToList()
                    : null,
                Farms = _farmMapper.Map(catalog, catalog.Farms),
                Fields = fields,
                Guidance = _guidanceMapper.Map(catalog, fields),
                Implements = implements,

                ImplementModels = implements != null
                    ? implements
                        .Select(x => x.ImplementModel)
                        .Where(x => x != null)
                        .DistinctBy(x => x.Id)
                        .ToList()
                    : new List<ImplementModel>(),

                ImplementTypes = implements != null
                    ? implements
                        .Select(x => x.ImplementType)
                        .Where(x => x != null)
                        .DistinctBy(x => x.Name)
                        .ToList()
                    : new List<ImplementType>(),

                Jobs = _jobMapper.Map(catalog, documents, documents.WorkOrders),
                Machines = machines,

                MachineModels = machines != null
                    ? machines
                        .Select(x => x.MachineModel)
                        .Where(x => x != null)
                        .DistinctBy(x => x.Id)
                        .ToList()
                    : new List<MachineModel>(),

                MachineTypes = machines != null
                    ? machines
                        .Select(x => x.MachineType)
                        .Where(x => x != null)
                        .DistinctBy(x => x.Name)
                        .ToList()
                    : new List<MachineType>(),

                Operators = _operatorMapper.Map(catalog.Persons),
                Products = _productsMapper.Map(catalog),
                Tasks = _taskMapper.Map(documents, catalog, documents.WorkOrders),
                VarietyLocator = _varietyLocatorMapper.Map(catalog, referenceLayers)
            };

            // Carrier types must be applied before GetChemicalTypes reads the chemicals, otherwise
            // the chemical type list would reflect the types from before the carrier pass. All
            // three calls read setupModel.Products, so the products mapper must have returned a
            // value.
            SetCarrierProductTypes(setupModel);
            setupModel.ChemicalTypes = GetChemicalTypes(setupModel);
            setupModel.FertilizerTypes = GetFertilizerTypes(setupModel);

            return setupModel;
        }

        private List<Machine> MapMachines(Catalog catalog, IEnumerable<int> frameEquipmentIds)
        {
            // Keeps elements typed as Machine whose id is not a configuration element id; an
            // element with id 5 that appears in frameEquipmentIds is dropped even if it is a
            // Machine. Contains scans the id list for each element.
            var machines = catalog.DeviceElements
                .Where(x => !frameEquipmentIds.Contains(x.Id.ReferenceId) &&
                            x.DeviceElementType == AgGateway.ADAPT.ApplicationDataModel.Equipment.DeviceElementTypeEnum.Machine)
                .ToList();

            return _machineMapper.Map(catalog, machines);
        }

        /// <summary>
        /// Same filter as MapMachines but for elements typed as Implement, so an element can reach
        /// at most one of the two lists.
        /// </summary>
        private List<Implement> MapImplements(Catalog catalog, IEnumerable<int> frameEquipmentIds)
        {
            var implements = catalog.DeviceElements
                .Where(x => !frameEquipmentIds.Contains(x.Id.ReferenceId) &&
                            x.DeviceElementType == AgGateway.ADAPT.ApplicationDataModel.Equipment.DeviceElementTypeEnum.Implement)
                .ToList();

            return _implementMapper.Map(catalog, implements);
        }

        /// <summary>
        /// Takes each chemical's ChemicalType and keeps the first per Id, in the order of the
        /// chemicals.
        /// </summary>
        private static List<ProductType> GetChemicalTypes(SetupModel setupModel)
        {
            return setupModel.Products.Chemicals.Select(x => x.ChemicalType).DistinctBy(x => x.Id).ToList();
        }

        /// <summary>
        /// Same as GetChemicalTypes, applied to fertilizers and their FertilizerType.
        /// </summary>
        private static List<ProductType> GetFertilizerTypes(SetupModel setupModel)
        {
            return setupModel.Products.Fertilizers.Select(x => x.FertilizerType).DistinctBy(x => x.Id).ToList();
        }

        /// <summary>
        /// For each product mix with a carrier, finds the chemical whose Id equals the carrier
        /// product's Id and overwrites its ChemicalType with the one on the carrier's product.
        /// Mixes without a carrier and carriers with no matching chemical are skipped. The carriers
        /// are copied into a list first.
        /// </summary>
        private static void SetCarrierProductTypes(SetupModel setupModel)
        {
            foreach (ProductMixComponent carrier in setupModel.Products.ProductMixes.Select(x => x.Carrier).ToList())
            {
                if (carrier != null)
                {
                    // SingleOrDefault throws if two chemicals share the carrier's product Id.
                    Chemical chemical =
                        setupModel.Products.Chemicals.SingleOrDefault(x => x.Id == carrier.Product.Id);

                    if (chemical != null)
                    {
                        // The cast throws InvalidCastException when the carrier's product is not a
                        // Chemical, even though a chemical with the same Id was found.
                        chemical.ChemicalType = ((Chemical) carrier.Product).ChemicalType;
                    }
                }
            }
        }
    }
}
