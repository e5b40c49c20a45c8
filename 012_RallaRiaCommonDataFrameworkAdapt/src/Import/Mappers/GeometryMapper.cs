/*
 * Turns ADAPT shapes, guidance curves, prescriptions and reference layers into the framework's
 * Geometry objects. Polygon shapes become framework polygons, with their rings converted by the
 * multipoint mapper. AB curves become multipoints. Raster prescriptions and raster reference
 * layers each become a single RasterGrid geometry whose columns hold cells. The grid builders read
 * ADAPT data that is stored row by row and produce a list of columns, so cells are always
 * addressed as column first, then row.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using AgGateway.ADAPT.ApplicationDataModel.MITEVEX;
using AgGateway.ADAPT.ApplicationDataModel.Guidance;
using AgGateway.ADAPT.ApplicationDataModel.Logistics;
using AgGateway.ADAPT.ApplicationDataModel.Prescriptions;
using AgGateway.ADAPT.ApplicationDataModel.ReferenceLayers;
using AgGateway.ADAPT.ApplicationDataModel.Shapes;
using RallaRia.CommonDataFramework.AdaptMapper.Extensions;
using RallaRia.CommonDataFramework.AdaptMapper.Import.Converters;
using RallaRia.CommonDataFramework.AdaptMapper.Import.Representation;
using RallaRia.CommonDataFramework.ObjectModel.Setup;
using RallaRia.Representation.RepresentationSystem;
using Polygon = AgGateway.ADAPT.ApplicationDataModel.Shapes.Polygon;
using MultiPoint = RallaRia.CommonDataFramework.ObjectModel.Setup.MultiPoint;
using Product = AgGateway.ADAPT.ApplicationDataModel.Products.Product;

namespace RallaRia.CommonDataFramework.AdaptMapper.Import.Mappers
{
    public class GeometryMapper : IGeometryMapper
    {
        private readonly IMultipointMapper _multipointMapper;
        private readonly IPointMapper _pointMapper;
        private readonly IRepresentationMapper _representationMapper;

        public GeometryMapper()
            : this(new MultipointMapper(), new PointMapper(), new RepresentationMapper())
        {
        }

        public GeometryMapper(IMultipointMapper multipointMapper, IPointMapper pointMapper,
            IRepresentationMapper representationMapper)
        {
            _multipointMapper = multipointMapper;
            _pointMapper = pointMapper;
            _representationMapper = representationMapper;
        }

        #region Field

        /// <summary>
        /// A lookup whose Shape is not a MultiPolygon casts to null, so the inner Map returns null.
        /// The ?? then skips it silently instead of failing AddRange.
        /// </summary>
        public List<Geometry> Map(List<ShapeLookup> shapeLookups)
        {
            var geometries = new List<Geometry>();
            foreach (var shapeLookup in shapeLookups)
            {
                geometries.AddRange(Map(shapeLookup.Shape as MultiPolygon) ?? new List<Geometry>());
            }
            return geometries;
        }

        #endregion

        #region Headland

        /// <summary>
        /// Returns null when the multipolygon or its Polygons list is null. A null polygon inside
        /// the list becomes a null entry in the result.
        /// </summary>
        public List<Geometry> Map(MultiPolygon multiPolygon, GpsSource gpsSource = null)
        {
            return multiPolygon?.Polygons?.Select(p => Map(p, gpsSource)).ToList();
        }

        private Geometry Map(Polygon polygon, GpsSource gpsSource = null)
        {
            if (polygon == null) return null;
            // All interior rings are mapped together as one collection. The single exterior ring
            // is wrapped in a one-element list to fit the Exteriors shape.
            return new Geometry
            {
                GeometryType = ShapeTypeConverter.ConvertShapeType(polygon.Type),
                Shape = new ObjectModel.Setup.Polygon
                {
                    Interiors = _multipointMapper.Map(polygon.InteriorRings, gpsSource),
                    Exteriors = new List<MultiPoint>()
                    {
                        _multipointMapper.Map(polygon.ExteriorRing, gpsSource)
                    }
                }
            };
        }

        #endregion

        #region AbLine

        public List<Geometry> Map(List<AbCurve> abCurves)
        {
            return abCurves.Select(Map).ToList();
        }

        private Geometry Map(AbCurve abCurve)
        {
            // Only the first shape of the curve is used, and First throws if Shape is empty. Null
            // Points become an empty point list.
            return new Geometry
            {
                GeometryType = GeometryType.MultiPoint,
                Shape = new MultiPoint
                {
                    Id = abCurve.Shape.First().Id,
                    Points = _pointMapper.Map(abCurve.Shape.First().Points ?? new List<AgGateway.ADAPT.ApplicationDataModel.Shapes.Point>())
                }
            };
        }

        #endregion
		
		#region RasterGrid Application

        public List<Geometry> Map(RasterGridPrescription rasterGridPrescription)
        {
            // A prescription always yields exactly one geometry, built by the ToGeometry extension
            // from the filled grid.
            var geometries = new List<Geometry>
            {
                new RasterGrid
                {
                    Grid = CreateRasterGrid(rasterGridPrescription),
                    NumberOfRows = rasterGridPrescription.RowCount,
                    NumberOfColumns = rasterGridPrescription.ColumnCount,
                    Origin = _pointMapper.Map(rasterGridPrescription.Origin)
                }.ToGeometry()
            };
            return geometries;
        }

        #endregion

        public List<Geometry> Map(RasterReferenceLayer rasterReferenceLayer, Catalog catalog)
        {
            var geometries = new List<Geometry>();
            var products = catalog.Products;

            var geometry = new Geometry
            {
                Shape = new RasterGrid
                {
                    NumberOfRows = rasterReferenceLayer.RowCount,
                    NumberOfColumns = rasterReferenceLayer.ColumnCount,
                    Origin = _pointMapper.Map(rasterReferenceLayer.Origin)
                },
                GeometryType = GeometryType.RasterGrid
            };
            // Without string raster values the grid keeps its row and column counts and origin,
            // but Grid itself is never set.
            if (rasterReferenceLayer.StringRasterValues != null)
            {
                ((RasterGrid)geometry.Shape).Grid = CreateRasterGrid(rasterReferenceLayer, 0, products);
            }

            geometries.Add(geometry);
            return geometries;
        }
        
        /// <summary>
        /// Starts from an empty ColumnCount by RowCount grid. Each cell's ProductId is filled from
        /// the product whose ReferenceId equals the cell's numeric string. Values are indexed
        /// [column, row], matching the column-then-row layout of the result. A null or empty string
        /// leaves that cell's ProductId unset. A non-numeric string makes Convert.ToInt32 throw
        /// FormatException. Zero matching products, or more than one, makes Single throw.
        /// </summary>
        private static List<RasterGridColumn> CreateRasterGrid(RasterReferenceLayer rasterReferenceLayer, int stringRasterValueIndex, List<Product> products)
        {
            var rasterGridColumns = CreateColumnsAndRows(rasterReferenceLayer);
            for (var row = 0; row < rasterReferenceLayer.RowCount; row++)
            {
                for (var column = 0; column < rasterReferenceLayer.ColumnCount; column++)
                {
                    var cropVarietyRefId = rasterReferenceLayer.StringRasterValues[stringRasterValueIndex].Values[column, row];
                    if (string.IsNullOrEmpty(cropVarietyRefId)) continue;

                    rasterGridColumns[column].Cells[row].ProductId =
                        products.Single(x => x.Id.ReferenceId == Convert.ToInt32(cropVarietyRefId)).Id.FindRallaRiaId();
                }
            }
            return rasterGridColumns;
        }

        #region Prescription

        #region Application

        /// <summary>
        /// Each column gets its index as Id, and each column holds RowCount cells.
        /// </summary>
        private List<RasterGridColumn> CreateRasterGrid(RasterGridPrescription rasterGridPrescription)
        {
            var rasterGridColumns = new List<RasterGridColumn>();
            for (var column = 0; column < rasterGridPrescription.ColumnCount; column++)
            {
                var rasterGridColumn = new RasterGridColumn
                {
                    Cells = new List<RasterGridCell>(),
                    Id = column
                };

                for (var row = 0; row < rasterGridPrescription.RowCount; row++)
                {
                    var rasterGridCell = new RasterGridCell();

                    // Rates is a flat list laid out row by row. For example, with 3 columns, row 2
                    // column 1 reads Rates[1 + 2 * 3] = Rates[7].
                    var cellIndex = column + row * rasterGridPrescription.ColumnCount;

                    // A cell with no rates still gets an empty Values list and is added, so every
                    // column keeps RowCount cells and row positions stay aligned.
                    if (rasterGridPrescription.Rates[cellIndex].RxRate == null ||
                        !rasterGridPrescription.Rates[cellIndex].RxRate.Any())
                    {
                        rasterGridCell.Values = new List<VariableNumber>();
                        rasterGridColumn.Cells.Add(rasterGridCell);
                        continue;
                    }

                    // Only the first rate of the cell is used. The domain comes from the
                    // loss-of-GPS representation, which is mapped again for every cell. The unit
                    // comes from the first product lookup, and First throws if there are no
                    // lookups.
                    var rate = rasterGridPrescription.Rates[cellIndex].RxRate.First().Rate;
                    var lossOfGpsRepresentation = _representationMapper.Map(rasterGridPrescription.LossOfGpsRate.Representation);

                    rasterGridCell.Values = new List<VariableNumber>()
                    {
                        new VariableNumber(lossOfGpsRepresentation.DomainId,
                            rasterGridPrescription.RxProductLookups.First().UnitOfMeasure.Code, rate)
                    };

                    rasterGridColumn.Cells.Add(rasterGridCell);
                }

                rasterGridColumns.Add(rasterGridColumn);
            }
            return rasterGridColumns;
        }

        #endregion

        /// <summary>
        /// Builds ColumnCount columns of RowCount empty cells. Unlike the prescription path, no
        /// column Id is set here.
        /// </summary>
        private static List<RasterGridColumn> CreateColumnsAndRows(RasterReferenceLayer rasterReferenceLayer)
        {
            var gridRasterGridColumns = new List<RasterGridColumn>();
            for (var i = 0; i < rasterReferenceLayer.ColumnCount; i++)
            {
                var currentRasterGridColumn = new RasterGridColumn {Cells = new List<RasterGridCell>()};
                for (var j = 0; j < rasterReferenceLayer.RowCount; j++)
                {
                    currentRasterGridColumn.Cells.Add(new RasterGridCell());
                }
                gridRasterGridColumns.Add(currentRasterGridColumn);
            }

            return gridRasterGridColumns;
        }

        #endregion
    }
}
