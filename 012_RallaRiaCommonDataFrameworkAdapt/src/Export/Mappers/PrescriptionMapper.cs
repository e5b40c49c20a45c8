/*
 * Converts prescription layers into ADAPT raster grid prescriptions and adds each new one to the
 * catalog. The public Map drops nulls. For each layer it either returns a prescription already in
 * the catalog with a matching id or builds a new one from the layer's first raster grid shape. A
 * new prescription takes its cell sizes from the minimum bounding rectangle, its per-cell rates
 * from the grid, and its product, crop zone and field references from the catalog through the
 * injected mappers. One product lookup list is shared between rate building and the prescription,
 * and it fills only as the lazily produced rates are enumerated.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using AgGateway.ADAPT.ApplicationDataModel.MITEVEX;
using AgGateway.ADAPT.ApplicationDataModel.Common;
using AgGateway.ADAPT.ApplicationDataModel.Logistics;
using AgGateway.ADAPT.ApplicationDataModel.Prescriptions;
using AgGateway.ADAPT.ApplicationDataModel.Products;
using AgGateway.ADAPT.ApplicationDataModel.Representations;
using AgGateway.ADAPT.Representation.RepresentationSystem;
using AgGateway.ADAPT.Representation.RepresentationSystem.ExtensionMethods;
using RallaRia.CommonDataFramework.AdaptMapper.Extensions;
using RallaRia.CommonDataFramework.ObjectModel.Setup;
using RallaRia.CommonDataFramework.ObjectModel.Setup.Gis;
using Field = AgGateway.ADAPT.ApplicationDataModel.Logistics.Field;
using Product = AgGateway.ADAPT.ApplicationDataModel.Products.Product;
using CropVariety = RallaRia.CommonDataFramework.ObjectModel.Setup.CropVariety;

namespace RallaRia.CommonDataFramework.AdaptMapper.Export.Mappers
{
    public class PrescriptionMapper : IPrescriptionMapper
    {
        private readonly IUniqueIdMapper _uniqueIdMapper;
        private readonly ICropProtectionProductMapper _cropProtectionProductMapper;
        private readonly IFertilizerProductMapper _fertilizerProductMapper;
        private readonly INumericRepresentationValueMapper _numericRepresentationValueMapper;
        private readonly IBoundingBoxMapper _boundingBoxMapper;
        /// <summary>
        /// Turns one cell's target value and a product lookup's reference id into an RxRates entry.
        /// </summary>
        private readonly IRxRatesRateMapper _rxRatesRateMapper;
        private readonly ICropVarietyMapper _cropVarietyMapper;

        /// <summary>
        /// Wires up the default concrete mappers; the other constructor lets callers pass in their
        /// own.
        /// </summary>
        public PrescriptionMapper()
            : this(new UniqueIdMapper(),
                new CropProtectionProductMapper(),
                new FertilizerProductMapper(),
                new NumericRepresentationValueMapper(),
                new BoundingBoxMapper(),
                new RxRatesMapper(),
                new CropVarietyMapper())
        { }

        public PrescriptionMapper(IUniqueIdMapper uniqueIdMapper,
            ICropProtectionProductMapper cropProtectionProductMapper,
            IFertilizerProductMapper fertilizerProductMapper,
            INumericRepresentationValueMapper numericRepresentationValueMapper,
            IBoundingBoxMapper boundingBoxMapper,
            IRxRatesRateMapper rxRatesRateMapper, 
            ICropVarietyMapper cropVarietyMapper)
        {
            _uniqueIdMapper = uniqueIdMapper;
            _cropProtectionProductMapper = cropProtectionProductMapper;
            _fertilizerProductMapper = fertilizerProductMapper;
            _numericRepresentationValueMapper = numericRepresentationValueMapper;
            _boundingBoxMapper = boundingBoxMapper;
            _rxRatesRateMapper = rxRatesRateMapper;
            _cropVarietyMapper = cropVarietyMapper;
        }

        /// <summary>
        /// Returns an empty list, not null, for a null input. Layers that map to null (null
        /// entries, or layers whose first shape is not a raster grid) are dropped, so the result
        /// can be shorter than the input.
        /// </summary>
        public List<Prescription> Map(List<PrescriptionLayer> prescriptions, Field field, Catalog catalog)
        {
            if (prescriptions == null)
                return new List<Prescription>();

            return prescriptions.Select(x => Map(x, field, catalog)).Where(x => x != null).ToList();
        }

        private Prescription Map(PrescriptionLayer prescriptionLayer, Field field, Catalog catalog)
        {
            if (prescriptionLayer == null)
                return null;

            // A layer whose id already appears among the catalog's prescriptions is returned as
            // that existing object rather than rebuilt and added again. Single requires exactly
            // one entry to match the id string.
            if (catalog.Prescriptions.Select(x => x.Id.FindRallaRiaId()).Contains(prescriptionLayer.Id))
            {
                return catalog.Prescriptions.Single(x => x.Id.IsMatchingId(prescriptionLayer.Id.ToString()));
            }

            // Only the first geometry is used. First throws when GeometryCollection is empty, and
            // a first shape that is not a raster grid makes the layer map to null.
            var rasterGrid = prescriptionLayer.GeometryCollection.First().Shape as RasterGrid;

            if (rasterGrid == null)
                return null;

            // Both sizes are null when the layer has no bounding rectangle.
            var cellHeight = GetCellHeight(prescriptionLayer, rasterGrid);
            var cellWidth = GetCellWidth(prescriptionLayer, rasterGrid);

            // The list starts empty and GetRates adds the distinct product/unit lookups to it. The
            // same instance becomes RxProductLookups, so each rate refers to a lookup in this list
            // by its reference id.
            var productLookups = new List<RxProductLookup>();
            // GetRates is an iterator, so nothing runs here. The grid is walked, and
            // productLookups filled, only when rates.ToList() runs inside the initializer below.
            var rates = GetRates(rasterGrid, productLookups, catalog);

            var prescription = new RasterGridPrescription
                {
                    Description = prescriptionLayer.Name,
                    FieldId = field.Id.ReferenceId,
                    CropZoneId = FindCropZoneId(field, catalog),
                    OperationType = DetermineOperationType(prescriptionLayer),
                    ProductIds = FindAndMapProducts(prescriptionLayer, catalog),
                    LossOfGpsRate = _numericRepresentationValueMapper.Map(prescriptionLayer.LossOfGPSRate),
                    OutOfFieldRate = _numericRepresentationValueMapper.Map(prescriptionLayer.OutOfFieldRate),
                    ColumnCount = rasterGrid.NumberOfColumns,
                    RowCount = rasterGrid.NumberOfRows,
                    BoundingBox = _boundingBoxMapper.Map(prescriptionLayer.Mbr),
                    CellHeight = cellHeight,
                    CellWidth = cellWidth,
                    Origin = rasterGrid.Origin != null ? rasterGrid.Origin.ToAdaptPoint() : null,
                    Rates = rates.ToList(),
                    RxProductLookups = productLookups
                };

            // Records the source layer id on the prescription as a unique id, then adds the
            // prescription to the catalog's prescription collection.
            prescription.Id.UniqueIds.Add(_uniqueIdMapper.Map<Guid>(prescriptionLayer.Id));
            catalog.AddToCollection(prescription, typeof(Prescription));

            return prescription;
        }

        /// <summary>
        /// Yields one RxRates per cell in row-major order; for a 2-row, 3-column grid that is
        /// (r0,c0), (r0,c1), (r0,c2), (r1,c0) and so on. The grid is held as columns, so a cell is
        /// read as column j, cell i. A null enumerable grid yields nothing.
        /// </summary>
        private IEnumerable<RxRates> GetRates(RasterGrid rastergrid, List<RxProductLookup> productLookups, Catalog catalog)
        {
            if (rastergrid.EnumerableRasterGrid == null)
                yield break;

            var rasterGridColumns = rastergrid.EnumerableRasterGrid.ToList();

            for (var i = 0; i < rastergrid.NumberOfRows; i++)
                for (var j = 0; j < rastergrid.NumberOfColumns; j++)
                {
                    // An empty cell still yields an entry with an empty RxRate list, so the flat
                    // Rates list keeps one position per cell. For a non-empty cell only the first
                    // value is used.
                    if (!rasterGridColumns[j].Cells[i].Values.Any())
                    {
                        yield return new RxRates{RxRate = new List<RxRate>()};
                        continue;
                    }

                    var productLookup = GetProductLookup(rasterGridColumns[j].Cells[i], productLookups, catalog);
                    
                    yield return _rxRatesRateMapper.Map(rasterGridColumns[j].Cells[i].Values.First().TargetValue, productLookup.Id.ReferenceId);
                }
        }

        /// <summary>
        /// Builds a key from two parts: the catalog product whose RallaRia id equals the cell's
        /// ProductId (a null product id when none matches) and the first value's target unit code.
        /// It then reuses any lookup with the same pair. For example, cells for one product in
        /// kg/ha and in l/ha create two lookups, while a second kg/ha cell for that product gets
        /// the first lookup back.
        /// </summary>
        private RxProductLookup GetProductLookup(RasterGridCell rasterGridCell, List<RxProductLookup> productLookups, Catalog catalog)
        {
            var product = catalog.Products.FirstOrDefault(x => x.Id.FindRallaRiaId() == rasterGridCell.ProductId);

            var productLookup = new RxProductLookup
            {
                ProductId = product == null ? (int?)null : product.Id.ReferenceId,
                UnitOfMeasure = new UnitOfMeasure
                {
                    Code = rasterGridCell.Values.First().TargetUnitOfMeasure.DomainID
                },
            };

            // Product ids are compared as nullable values, so cells with no catalog product share
            // one lookup per unit code.
            var existingProductLookup = productLookups.FirstOrDefault(x => x.ProductId == productLookup.ProductId &&
                                                                          x.UnitOfMeasure.Code ==
                                                                          productLookup.UnitOfMeasure.Code);

            if (existingProductLookup != null)
                return existingProductLookup;

            productLookups.Add(productLookup);

            return productLookup;
        }

        /// <summary>
        /// Width in meters: both ends of the bounding rectangle's north edge are projected to UTM,
        /// and the easting difference is divided by the column count. For example, eastings 500100
        /// and 500000 over 10 columns give 10 m. Returns null when there is no bounding rectangle.
        /// </summary>
        private NumericRepresentationValue GetCellWidth(PrescriptionLayer prescriptionLayer, RasterGrid rastergrid)
        {
            if (prescriptionLayer.Mbr == null)
                return null;

            var swPoint = new Point(prescriptionLayer.Mbr.East.SourceValue, prescriptionLayer.Mbr.North.SourceValue).ToUtmPoint();
            var wPoint = new Point(prescriptionLayer.Mbr.West.SourceValue, prescriptionLayer.Mbr.North.SourceValue).ToUtmPoint();

            var calculatedCellWidthInMeters = (swPoint.Easting - wPoint.Easting)/rastergrid.NumberOfColumns;

            var metersRepresentation =
                RepresentationInstanceList.vrLatitude.ToModelRepresentation();

            // The numeric value and its user-provided unit both carry the code "m".
            var metersUnitOfMeasure = new UnitOfMeasure { Code = "m" };
            var metersNumericValue = new NumericValue(metersUnitOfMeasure, calculatedCellWidthInMeters);

            return new NumericRepresentationValue(metersRepresentation, metersNumericValue) { UserProvidedUnitOfMeasure = metersUnitOfMeasure };
        }

        /// <summary>
        /// Height in meters: the south and north ends of the east edge are projected to UTM, and
        /// the northing difference is divided by the row count. For example, northings 4000200 and
        /// 4000000 over 20 rows give 10 m. Returns null when there is no bounding rectangle.
        /// </summary>
        private static NumericRepresentationValue GetCellHeight(PrescriptionLayer prescriptionLayer, RasterGrid rastergrid)
        {
            if (prescriptionLayer.Mbr == null)
                return null;

            var seCoordinate = new Point(prescriptionLayer.Mbr.East.SourceValue, prescriptionLayer.Mbr.South.SourceValue).ToUtmPoint();
            var neCoordinate = new Point(prescriptionLayer.Mbr.East.SourceValue, prescriptionLayer.Mbr.North.SourceValue).ToUtmPoint();

            var calculatedCellHeightInMeters = (neCoordinate.Northing - seCoordinate.Northing)/rastergrid.NumberOfRows;

            var metersRepresentation =
                RepresentationInstanceList.vrLatitude.ToModelRepresentation();

            var metersUnitOfMeasure = new UnitOfMeasure {Code = "m"};
            var metersNumericValue = new NumericValue(metersUnitOfMeasure, calculatedCellHeightInMeters);

            return new NumericRepresentationValue(metersRepresentation, metersNumericValue) { UserProvidedUnitOfMeasure = metersUnitOfMeasure };
        }

        /// <summary>
        /// A chemical maps to crop protection and a fertilizer to fertilizing. A null product, or
        /// any other product type including a crop variety, gives Unknown.
        /// </summary>
        private OperationTypeEnum DetermineOperationType(PrescriptionLayer prescriptionLayer)
        {
            if (prescriptionLayer.Product == null)
                return OperationTypeEnum.Unknown;

            if (prescriptionLayer.Product is Chemical)
                return OperationTypeEnum.CropProtection;

            if (prescriptionLayer.Product is Fertilizer)
                return OperationTypeEnum.Fertilizing;

            return OperationTypeEnum.Unknown;
        }

        /// <summary>
        /// Finds the single crop zone whose FieldId equals this field's reference id. Returns null
        /// when none exists; SingleOrDefault throws if more than one does.
        /// </summary>
        private static int? FindCropZoneId(Field field, Catalog catalog)
        {
            var cropZone = catalog.CropZones.SingleOrDefault(x => x.FieldId == field.Id.ReferenceId);

            if (cropZone == null)
                return null;

            return cropZone.Id.ReferenceId;
        }

        /// <summary>
        /// Maps the layer's product through the mapper for its runtime type (chemical, fertilizer
        /// or crop variety). Returns a list holding that product's reference id, so the list has at
        /// most one element. The list is empty when the product is null, of another type, or when
        /// the mapper returns null.
        /// </summary>
        private List<int> FindAndMapProducts(PrescriptionLayer prescriptionLayer, Catalog catalog)
        {
            Product product = null;

            if (prescriptionLayer.Product is Chemical)
                product = _cropProtectionProductMapper.Map(catalog, prescriptionLayer.Product as Chemical);

            if (prescriptionLayer.Product is Fertilizer)
                product = _fertilizerProductMapper.Map(catalog, prescriptionLayer.Product as Fertilizer);

            if (prescriptionLayer.Product is CropVariety)
                product = _cropVarietyMapper.Map(catalog, prescriptionLayer.Product as CropVariety);

            if (product == null)
                return new List<int>();

            return new List<int>{ product.Id.ReferenceId };
        }
    }
}
