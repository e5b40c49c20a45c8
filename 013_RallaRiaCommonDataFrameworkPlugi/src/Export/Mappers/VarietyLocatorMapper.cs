/*
 * Turns a VarietyLocator into a polygon shape layer with a DBF attribute table. Each exterior ring
 * of each polygon becomes one table row and one shape. The row gets the variety whose
 * ShapeLookupId matches the ring, plus client, farm and field names and ids. Interior rings are
 * attached to every exterior that the ring calculator says contains them. Geometries that are not
 * polygons are skipped.
 */
using System.Linq;
using RallaRia.CommonDataFramework.ObjectModel.Setup;
using RallaRia.CommonDataFramework.ObjectModel.Utilities.Spatial;
using RallaRia.CommonDataFramework.Plugins.ShapeFileIO.Models;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.GS4_4600Plugin.Export.Mappers
{
    public class VarietyLocatorMapper : IVarietyLocatorMapper
    {
        /// <summary>
        /// Used only to decide which interior rings belong inside an exterior; the default
        /// constructor supplies a RingCalculator.
        /// </summary>
        private readonly IRingCalculator _ringCalculator;

        /// <summary>
        /// Every column name fits the dBase field-name limit of 10 characters; PRDCT_ERID, for
        /// example, is exactly 10.
        /// </summary>
        private const string ColumnProductErid = "PRDCT_ERID";
        private const string ColumnProductName = "PRDCT_NAME";
        private const string ColumnInputType = "INPUT_TYPE";
        private const string ColumnCropId = "CROP_ID";
        private const string ColumnClient = "CLIENT";
        private const string ColumnClientErid = "CLNT_ERID";
        private const string ColumnFarm = "FARM";
        private const string ColumnFarmErid = "FARM_ERID";
        private const string ColumnField = "FIELD";
        private const string ColumnFieldErid = "FIELD_ERID";
        private const string ColumnYear = "YEAR";

        public VarietyLocatorMapper()
            : this(new RingCalculator())
        {
        }

        public VarietyLocatorMapper(IRingCalculator ringCalculator)
        {
            _ringCalculator = ringCalculator;
        }

        public IShapeLayer Map(VarietyLocator varietyLocator)
        {
            var shapeFile = new ShapeFile
            {
                Shapes = new System.Collections.Generic.List<ShapeModel>(),
                Type = ShapeType.Polygon
            };
            var shapeLayer = new ShapeLayer
            {
                ShapeFile = shapeFile,
                Table = new DbfTable()
            };

            // Columns are defined once, in a fixed order, before any row is added.
            AddColumnsToDbf(shapeLayer.Table);

            // A null Mbr gives an empty BoundingBox instead of throwing.
            shapeFile.MinimumBoundingBox = MapMbr(varietyLocator.Mbr);

            // Despite the local name, this object only resolves client, farm and field names and
            // ids. The containment tests go through _ringCalculator.
            var ringCalculator = new VarietyLocatorClientFarmFieldMapper();

            foreach (var geometry in varietyLocator.GeometryCollection)
            {
                var polygon = geometry.Shape as Polygon;
                if (polygon != null)
                {
                    foreach (var exterior in polygon.Exteriors)
                    {
                        // First throws InvalidOperationException if no variety has this exterior's
                        // Id. If several do, the first one is used.
                        var variety = varietyLocator.Varieties.First(v => v.ShapeLookupId == exterior.Id);

                        var row = shapeLayer.Table.AddRow();
                        // Format "B" writes 32 hex digits with hyphens inside braces, which is 38
                        // characters and matches the column width of 38.
                        row[ColumnProductErid] = variety.Variety.Id.ToString(
                        // ReSharper disable once StringLiteralTypo
                                                                             "B");
                        row[ColumnProductName] = variety.Variety.Name;
                        row[ColumnInputType] = 1.0; //Input type 1 = seed
                        row[ColumnCropId] = (double)variety.Variety.Crop.Id;
                        // The result depends only on TaggedEntity, so every row gets the same
                        // client, farm and field values.
                        var nameIdPairs = ringCalculator.GetClientFarmFieldPairs(varietyLocator.TaggedEntity);
                        row[ColumnClient] = nameIdPairs.ClientName;
                        row[ColumnClientErid] = nameIdPairs.ClientId;
                        row[ColumnFarm] = nameIdPairs.FarmName;
                        row[ColumnFarmErid] = nameIdPairs.FarmId;
                        row[ColumnField] = nameIdPairs.FieldName;
                        row[ColumnFieldErid] = nameIdPairs.FieldId;
                        // The year comes from the local clock at export time, not from the
                        // locator's data.
                        row[ColumnYear] = (double)System.DateTime.Now.Year;

                        var shapeModel = new ShapeModel
                        {
                            Parts = new System.Collections.Generic.List<PartModel>(),
                            ShapeType = ShapeType.Polygon,
                            Box = MapMbr(varietyLocator.Mbr)
                        };
                        // The shape is added right after its row, so table row n and shape n
                        // describe the same exterior.
                        shapeFile.Shapes.Add(shapeModel);

                        // The exterior is always the first part of the shape.
                        AddMultiPointToShapeModel(exterior, shapeModel, true);

                        // Every interior of the polygon is tested against this exterior. An
                        // interior found in two exteriors is added to both, and one found in none
                        // is dropped.
                        foreach (var potentialInterior in polygon.Interiors)
                        {
                            if (_ringCalculator.DoesExteriorContainInterior(exterior, potentialInterior))
                            {
                                AddMultiPointToShapeModel(potentialInterior, shapeModel, false);
                            }
                        }
                    }
                }
            }

            return shapeLayer;
        }

        /// <summary>
        /// North and East become MaxPoint, and South and West become MinPoint. Each uses the raw
        /// SourceValue, with no unit conversion.
        /// </summary>
        private BoundingBox MapMbr(MBR mbr)
        {
            if (mbr == null)
            {
                return new BoundingBox();
            }

            return new BoundingBox
            {
                MaxPoint = new PointModel
                {
                    Latitude = mbr.North.SourceValue,
                    Longitude = mbr.East.SourceValue
                },
                MinPoint = new PointModel
                {
                    Latitude = mbr.South.SourceValue,
                    Longitude = mbr.West.SourceValue
                }
            };
        }

        /// <summary>
        /// Copies the points in their given order into a new part, marked as exterior or interior.
        /// Ring closure and winding are left as they are.
        /// </summary>
        private void AddMultiPointToShapeModel(MultiPoint multiPoint, ShapeModel shapeModel, bool isExterior)
        {
            var part = new PartModel
            {
                Points = new System.Collections.Generic.List<PointModel>(),
                IsExterior = isExterior
            };
            foreach (var point in multiPoint.Points)
            {
                part.Points.Add(new PointModel { Latitude = point.Latitude, Longitude = point.Longitude });
            }
            shapeModel.Parts.Add(part);
        }

        private void AddColumnsToDbf(ITable table)
        {
            // 'C' marks a character column and 'N' a numeric one; the number is the column width.
            table.Columns.Add(ColumnProductErid, 'C', 38);
            table.Columns.Add(ColumnProductName, 'C', 20);
            table.Columns.Add(ColumnInputType, 'N', 4);
            table.Columns.Add(ColumnCropId, 'N', 4);
            table.Columns.Add(ColumnClient, 'C', 20);
            table.Columns.Add(ColumnClientErid, 'C', 38);
            table.Columns.Add(ColumnFarm, 'C', 20);
            table.Columns.Add(ColumnFarmErid, 'C', 38);
            table.Columns.Add(ColumnField, 'C', 38);
            table.Columns.Add(ColumnFieldErid, 'C', 38);
            table.Columns.Add(ColumnYear, 'N', 4);
        }
    }
}
