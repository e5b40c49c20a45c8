/*
 * Fills one ADAPT Catalog from a framework setup model by handing each setup collection to its own
 * mapper in a fixed order, and each mapper adds its results to the shared catalog. The mappers'
 * return values are discarded, so the catalog is the only output. Brands are mapped first.
 * BrandMapper and the crop protection mapper look up existing brands in the catalog, not in mapper
 * state. So a product that names an already mapped brand reuses that catalog entry, even though
 * the default constructor gives each mapper its own BrandMapper instance.
 */
using AgGateway.ADAPT.ApplicationDataModel.MITEVEX;
using RallaRia.CommonDataFramework.AdaptMapper.Export.Converters;
using RallaRia.CommonDataFramework.ObjectModel.Setup;
namespace RallaRia.CommonDataFramework.AdaptMapper.Export.Mappers
{
    public class CatalogMapper : ICatalogMapper
    {
        /// <summary>
        /// Each field holds one collaborator set once in the constructor. None is null-checked, so
        /// a null argument fails only when Map reaches it.
        /// </summary>
        private readonly IBrandMapper _brandMapper;
        private readonly ICropMapper _cropMapper;
        private readonly IFarmMapper _farmMapper;
        private readonly IFieldBoundaryMapper _fieldBoundaryMapper;
        private readonly IFieldMapper _fieldMapper;
        private readonly IGrowerMapper _growerMapper;
        private readonly IGuidanceGroupMapper _guidanceGroupMapper;
        private readonly IImplementMapper _implementMapper;
        private readonly IImplementModelMapper _implementModelMapper;
        private readonly IMachineMapper _machineMapper;
        private readonly IMachineModelMapper _machineModelMapper;
        private readonly IOutOfBoxConverter _outOfBoxConverter;
        private readonly ICropProtectionProductMapper _cropProtectionProductMapper;
        private readonly IFertilizerProductMapper _fertilizerProductMapper;
        private readonly ICropVarietyMapper _cropVarietyMapper;
        private readonly IProductMixMapper _productMixMapper;
        private readonly IPersonMapper _personMapper;
        /// <summary>
        /// Builds every collaborator with its parameterless constructor; the second constructor
        /// lets callers supply each mapper themselves.
        /// </summary>
        public CatalogMapper()
            : this(new BrandMapper(), new CropMapper(), new FarmMapper(),
                new FieldBoundaryMapper(), new FieldMapper(), new GrowerMapper(),
                new GuidanceGroupMapper(), new ImplementMapper(), new ImplementModelMapper(),
                new MachineMapper(), new MachineModelMapper(), new OutOfBoxConverter(),
                new CropProtectionProductMapper(), new FertilizerProductMapper(), new CropVarietyMapper(), new ProductMixMapper(), new PersonMapper())
        {
        }
        public CatalogMapper(IBrandMapper brandMapper,
            ICropMapper cropMapper,
            IFarmMapper farmMapper,
            IFieldBoundaryMapper fieldBoundaryMapper,
            IFieldMapper fieldMapper,
            IGrowerMapper growerMapper,
            IGuidanceGroupMapper guidanceGroupMapper,
            IImplementMapper implementMapper,
            IImplementModelMapper implementModelMapper,
            IMachineMapper machineMapper,
            IMachineModelMapper machineModelMapper,
            IOutOfBoxConverter outOfBoxConverter,
            ICropProtectionProductMapper cropProtectionProductMapper,
            IFertilizerProductMapper fertilizerProductMapper,
            ICropVarietyMapper cropVarietyMapper,
            IProductMixMapper productMixMapper,
            IPersonMapper personMapper)
        {
            _brandMapper = brandMapper;
            _cropMapper = cropMapper;
            _farmMapper = farmMapper;
            _fieldBoundaryMapper = fieldBoundaryMapper;
            _fieldMapper = fieldMapper;
            _growerMapper = growerMapper;
            _guidanceGroupMapper = guidanceGroupMapper;
            _implementMapper = implementMapper;
            _implementModelMapper = implementModelMapper;
            _machineMapper = machineMapper;
            _machineModelMapper = machineModelMapper;
            _outOfBoxConverter = outOfBoxConverter;
            _cropProtectionProductMapper = cropProtectionProductMapper;
            _fertilizerProductMapper = fertilizerProductMapper;
            _cropVarietyMapper = cropVarietyMapper;
            _productMixMapper = productMixMapper;
            _personMapper = personMapper;
        }
        /// <summary>
        /// setupModel itself must not be null. Each collection except Products is passed straight
        /// through; BrandMapper, for one, returns an empty list for a null collection.
        /// </summary>
        public void Map(ISetupModel setupModel, string profile, Catalog catalog)
        {
            _brandMapper.Map(setupModel.Brands, catalog);
            _growerMapper.Map(setupModel.Clients, catalog);
            _cropMapper.Map(setupModel.Crops, catalog);
            _farmMapper.Map(setupModel.Farms, catalog);
            _fieldMapper.Map(setupModel.Fields, catalog);
            _fieldBoundaryMapper.Map(setupModel.Boundaries, catalog);
            _guidanceGroupMapper.Map(setupModel.Guidance, catalog);
            _implementMapper.Map(setupModel.Implements, catalog, Context.Setup);
            _implementModelMapper.Map(setupModel.ImplementModels, catalog);
            _machineMapper.Map(setupModel.Machines, catalog);
            _machineModelMapper.Map(setupModel.MachineModels, catalog);
            // The converter receives only the machine types, not the catalog.
            _outOfBoxConverter.ConvertMachineTypes(setupModel.MachineTypes);
            _personMapper.Map(setupModel.Operators, catalog);
            // A null profile becomes the description "Default"; an empty string is kept as it is.
            catalog.Description = profile ?? "Default";

            // A null Products container skips all four product mappers. A null Chemicals list
            // inside it still reaches CropProtectionProductMapper, which returns an empty list.
            if (setupModel.Products != null)
            {
                // Product mappers run after the setup mappers above, so brands already added from
                // setupModel.Brands are found in the catalog when chemicals refer to them.
                _cropProtectionProductMapper.Map(catalog, setupModel.Products.Chemicals);
                _fertilizerProductMapper.Map(catalog, setupModel.Products.Fertilizers);
                _cropVarietyMapper.Map(catalog, setupModel.Products.CropVarieties);
                _productMixMapper.Map(catalog, setupModel.Products.ProductMixes);
            }
        }
    }
}
