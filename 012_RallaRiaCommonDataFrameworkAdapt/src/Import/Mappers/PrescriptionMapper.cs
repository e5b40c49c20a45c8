/*
 * Builds prescription layers for one ADAPT field from the catalog's prescriptions. The public Map
 * picks the prescriptions bound to the field and turns each one into a PrescriptionLayer. The unit
 * of the first product lookup becomes the layer's unit, and every grid cell's rate is brought into
 * that unit. The minimum and maximum rates are wrapped with the representation taken from the
 * loss-of-GPS rate. Geometry, bounding box, the fixed rates and the product go to the injected
 * mappers, and the product is routed by its ADAPT type.
 */
using System.Collections.Generic;
using System.Linq;
using AgGateway.ADAPT.ApplicationDataModel.MITEVEX;
using AgGateway.ADAPT.ApplicationDataModel.Logistics;
using AgGateway.ADAPT.ApplicationDataModel.Prescriptions;
using RallaRia.CommonDataFramework.AdaptMapper.Extensions;
using RallaRia.CommonDataFramework.AdaptMapper.Import.Representation;
using RallaRia.CommonDataFramework.ObjectModel.Setup;
using Field = AgGateway.ADAPT.ApplicationDataModel.Logistics.Field;
using PrescriptionLayer = RallaRia.CommonDataFramework.ObjectModel.Setup.PrescriptionLayer;
using RxRates = AgGateway.ADAPT.ApplicationDataModel.Prescriptions.RxRates;
using UnitOfMeasure = AgGateway.ADAPT.ApplicationDataModel.Common.UnitOfMeasure;

namespace RallaRia.CommonDataFramework.AdaptMapper.Import.Mappers
{
    public class PrescriptionMapper : IPrescriptionMapper
    {
        private readonly IVariableNumberMapper _variableNumberMapper;
        private readonly IChemicalMapper _chemicalMapper;
        private readonly IFertilizerMapper _fertilizerMapper;
        private readonly IMbrMapper _mbrMapper;
        private readonly IGeometryMapper _geometryMapper;
        private readonly ICropVarietyMapper _cropVarietyMapper;
        private readonly IRepresentationMapper _representationMapper;

        public PrescriptionMapper() : this(
            new VariableNumberMapper(),
            new ChemicalMapper(),
            new FertilizerMapper(),
            new MbrMapper(),
            new GeometryMapper(),
            new CropVarietyMapper(),
            new RepresentationMapper())
        {
        }

        public PrescriptionMapper(
            IVariableNumberMapper variableNumberMapper,
            IChemicalMapper chemicalMapper,
            IFertilizerMapper fertilizerMapper,
            IMbrMapper mbrMapper,
            IGeometryMapper geometryMapper,
            ICropVarietyMapper cropVarietyMapper,
            IRepresentationMapper representationMapper)
        {
            _variableNumberMapper = variableNumberMapper;
            _chemicalMapper = chemicalMapper;
            _fertilizerMapper = fertilizerMapper;
            _mbrMapper = mbrMapper;
            _geometryMapper = geometryMapper;
            _cropVarietyMapper = cropVarietyMapper;
            _representationMapper = representationMapper;
        }

        /// <summary>
        /// Returns null, not an empty list, when the catalog holds no prescriptions. Prescriptions
        /// are matched on the field's ReferenceId, so those for other fields are dropped. The
        /// result can hold null entries for prescriptions that have no product unit.
        /// </summary>
        public List<PrescriptionLayer> Map(Field adaptField, Catalog catalog)
        {
            if (catalog.Prescriptions == null) { return null; }

            return catalog.Prescriptions.Where(x => x.FieldId == adaptField.Id.ReferenceId)
                .Select(x => Map(x, catalog)).ToList();
        }

        private PrescriptionLayer Map(Prescription prescription, Catalog catalog)
        {
            // The direct cast throws InvalidCastException for any prescription that is not a
            // RasterGridPrescription.
            var rasterGridPrescription = (RasterGridPrescription)prescription;
            var representation = GetRepresentation(rasterGridPrescription);

            // The first product lookup's unit is the common unit for the whole layer, and rates
            // from the other lookups are converted into it.
            var prescriptionUnit = prescription.RxProductLookups != null && prescription.RxProductLookups.Any()
                ? prescription.RxProductLookups.First().UnitOfMeasure
                : null;

            // Without a unit no rate can be expressed, so the prescription yields a null layer.
            if (prescriptionUnit == null)
            {
                return null;
            }

            // Stays empty when the grid has no rates, which makes the minimum and maximum null.
            var rates = new List<double>();
            if (rasterGridPrescription.Rates != null)
            {
                rates = ConvertRatesToSameUnits(rasterGridPrescription.Rates, prescription.RxProductLookups, prescriptionUnit).ToList();
            }

            // Example: cell rates 10, missing, 10 give rates [10, 0, 10]. Rates then stores the
            // distinct values [10, 0], while MinimumRate is 0 and MaximumRate is 10, because
            // placeholder zeros take part in the extremes. Source and target unit are both the
            // prescription unit because the rates were converted beforehand.
            var vlRx = new PrescriptionLayer
            {
                Id                     = prescription.Id.FindRallaRiaId(),
                GeometryCollection     = _geometryMapper.Map(rasterGridPrescription),
                LossOfGPSRate          = _variableNumberMapper.Map(rasterGridPrescription.LossOfGpsRate),
                LastModified           = System.DateTime.Today,
                Mbr                    = _mbrMapper.Map(rasterGridPrescription.BoundingBox),
                MaximmumRate           = GetMaximumRate(rates, representation, prescriptionUnit),
                MinimumRate            = GetMinimumRate(rates, representation, prescriptionUnit),
                Name                   = prescription.Description,
                OutOfFieldRate         = _variableNumberMapper.Map(rasterGridPrescription.OutOfFieldRate),
                Product                = GetProduct(catalog, rasterGridPrescription),
                Rates                  = rates.Distinct().ToList(),
                SignalType             = new RallaRia.Representation.RepresentationSystem.DefinedTypeValue(
                                            RallaRia.Representation.RepresentationSystem.RepresentationInstanceList.dtSignalType,
                                            RallaRia.Representation.RepresentationSystem.DefinedTypeEnumerationInstanceList.dtiSignalTypeUnknown),
                SourceUnitOfMeasure    = prescriptionUnit.Code,
                TargetUnitOfMeasure    = prescriptionUnit.Code,
                VariableRepresentation = representation?.DomainId
            };

            return vlRx;
        }

        /// <summary>
        /// The representation comes only from the loss-of-GPS rate. When that rate is absent, the
        /// layer gets no VariableRepresentation and no minimum or maximum rate.
        /// </summary>
        private RallaRia.Representation.RepresentationSystem.VariableRepresentation GetRepresentation(RasterGridPrescription rasterGridPrescription)
        {
            if (rasterGridPrescription.LossOfGpsRate == null) { return null; }

            return _representationMapper.Map(rasterGridPrescription.LossOfGpsRate.Representation);
        }

        /// <summary>
        /// Smallest converted rate, including any 0 placeholders, tagged with the representation
        /// and the framework unit looked up by the prescription unit's code. Null when there are no
        /// rates or no representation.
        /// </summary>
        private RallaRia.Representation.RepresentationSystem.VariableNumber GetMinimumRate(List<double> rates, RallaRia.Representation.RepresentationSystem.VariableRepresentation representation, UnitOfMeasure unitOfMeasure)
        {
            if (rates == null || !rates.Any() || representation == null) { return null; }
            var minimumRate = rates.Min();

            return new RallaRia.Representation.RepresentationSystem.VariableNumber(representation, RallaRia.Representation.UnitSystem.UnitSystemManager.Instance.UnitOfMeasures[unitOfMeasure.Code], minimumRate);
        }

        /// <summary>
        /// Same as GetMinimumRate, using the largest rate.
        /// </summary>
        private RallaRia.Representation.RepresentationSystem.VariableNumber GetMaximumRate(List<double> rates, RallaRia.Representation.RepresentationSystem.VariableRepresentation representation, UnitOfMeasure unitOfMeasure)
        {
            if (rates == null || !rates.Any() || representation == null) { return null; }
            var maximumRate = rates.Max();

            return new RallaRia.Representation.RepresentationSystem.VariableNumber(representation, RallaRia.Representation.UnitSystem.UnitSystemManager.Instance.UnitOfMeasures[unitOfMeasure.Code], maximumRate);
        }

        /// <summary>
        /// Yields one value per grid cell in input order, lazily, and the caller's ToList forces
        /// the whole pass. Only the first RxRate entry of each cell is read, and its product lookup
        /// decides the source unit.
        /// </summary>
        private IEnumerable<double> ConvertRatesToSameUnits(IEnumerable<RxRates> rxRates, List<RxProductLookup> rxProductLookups, UnitOfMeasure baseUnitOfMeasure)
        {
            var uomConverter = RallaRia.Representation.RepresentationSystem.UnitOfMeasureConverter.Create(null);

            foreach (var rxRate in rxRates)
            {
                // Missing or empty cells emit 0 rather than being skipped, so the cell count is
                // kept.
                if (rxRate == null || rxRate.RxRate == null || !rxRate.RxRate.Any()) { yield return 0; continue; }

                // Retrieve relevant prod rate lookup
                var rxProductLookup = rxProductLookups.FirstOrDefault(x => x.Id.ReferenceId == rxRate.RxRate.First().RxProductLookupId);

                // A rate that points at no known lookup also becomes 0.
                if (rxProductLookup == null) { yield return 0; continue; }

                var rxRateUom = rxProductLookup.UnitOfMeasure;

                // When the lookup has no unit, the rate is passed through unchanged, treated as
                // already being in the base unit.
                if (rxRateUom == null) { yield return rxRate.RxRate.First().Rate; continue; }

                // Both units are resolved by code in the framework's unit registry, then the rate
                // is converted from the lookup's unit to the base unit.
                var newRate = uomConverter.Convert(RallaRia.Representation.UnitSystem.UnitSystemManager.Instance.UnitOfMeasures[rxRateUom.Code], RallaRia.Representation.UnitSystem.UnitSystemManager.Instance.UnitOfMeasures[baseUnitOfMeasure.Code], rxRate.RxRate.First().Rate);

                yield return newRate;
            }
        }

        private Product GetProduct(Catalog catalog, RasterGridPrescription prescription)
        {
            // Only the prescription's first product id is considered. SingleOrDefault throws if
            // several catalog products share that id. When none matches, the null product fails
            // every type check below and the layer gets no product.
            var matchingProduct = catalog.Products.SingleOrDefault(x => x.Id.ReferenceId == prescription.ProductIds.FirstOrDefault());

            // Crop protection and fertilizer products are mapped with the carrier flag off, crop
            // varieties use their own mapper, and any other type yields null.
            if (matchingProduct is AgGateway.ADAPT.ApplicationDataModel.Products.CropProtectionProduct) { return _chemicalMapper.Map(catalog, matchingProduct as AgGateway.ADAPT.ApplicationDataModel.Products.CropProtectionProduct, false); }

            if (matchingProduct is AgGateway.ADAPT.ApplicationDataModel.Products.FertilizerProduct) { return _fertilizerMapper.Map(catalog, matchingProduct as AgGateway.ADAPT.ApplicationDataModel.Products.FertilizerProduct, false); }

            if (matchingProduct is AgGateway.ADAPT.ApplicationDataModel.Products.CropVariety) { return _cropVarietyMapper.Map(catalog, matchingProduct as AgGateway.ADAPT.ApplicationDataModel.Products.CropVariety); }

            return null;
        }
    }
}
