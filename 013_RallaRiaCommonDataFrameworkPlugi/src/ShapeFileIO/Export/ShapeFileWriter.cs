/*
 * Builds the .dbf field list from the table columns before opening the writer, then walks the
 * shapes by index. Each shape is paired with the table row at the same index. Each shape's parts
 * are turned into polygons, in part order, to form one multipolygon per record.
 */
using System.Collections.Generic;
using System.Linq;
using NetTopologySuite.Features;
using NetTopologySuite.Geometries;
using NetTopologySuite.IO.Esri.Dbf.Fields;
using NetTopologySuite.IO.Esri.Shapefiles.Writers;
using RallaRia.CommonDataFramework.Plugins.ShapeFileIO.Models;

namespace RallaRia.CommonDataFramework.Plugins.ShapeFileIO.Export
{
    /// <summary>
    /// Writes polygon layers through the NetTopologySuite shapefile writer: each shape becomes one
    /// record, each exterior part a polygon with the interior parts that follow it as holes, and
    /// each table row the record's attributes. Existing files at the path are replaced.
    /// </summary>
    public class ShapeFileWriter : IShapeFileWriter
    {
        private readonly GeometryFactory _geometryFactory = new GeometryFactory();

        public void Write(string shpPath, IShapeLayer layer)
        {
            // Column order sets field order in the .dbf file.
            var fields = layer.Table.Columns.Select(CreateField).ToArray();
            var options = new ShapefileWriterOptions(NetTopologySuite.IO.Esri.ShapeType.Polygon, fields);

            // The using block disposes the writer even when a write throws.
            using (var writer = new ShapefilePolygonWriter(shpPath, options))
            {
                var shapes = layer.ShapeFile.Shapes;
                for (var index = 0; index < shapes.Count; index++)
                {
                    var attributes = new AttributesTable();
                    // Rows and shapes are paired only by index. With 3 shapes and 2 rows, the
                    // third record gets an empty attribute table; rows past the last shape are
                    // never written.
                    if (index < layer.Table.Rows.Count)
                    {
                        foreach (var column in layer.Table.Columns)
                        {
                            // DbfRow gives null for a column that was never set, so that value
                            // goes in as null.
                            attributes.Add(column.Name, layer.Table.Rows[index][column.Name]);
                        }
                    }

                    writer.Write(new Feature(CreateGeometry(shapes[index]), attributes));
                }
            }
        }

        private static DbfField CreateField(DbfColumn column)
        {
            // Only 'N' becomes a numeric field, with zero decimals; any other type letter, 'C'
            // included, becomes a character field of the same width.
            if (column.Type == 'N')
            {
                return new DbfNumericDoubleField(column.Name, column.Width, 0);
            }

            return new DbfCharacterField(column.Name, column.Width);
        }

        private Geometry CreateGeometry(ShapeModel shape)
        {
            var polygons = new List<Polygon>();
            LinearRing shell = null;
            var holes = new List<LinearRing>();
            foreach (var part in shape.Parts)
            {
                // Longitude is X and latitude is Y.
                var ring = _geometryFactory.CreateLinearRing(CloseRing(part.Points.Select(p => new Coordinate(p.Longitude, p.Latitude)).ToList()));
                // An exterior part closes off the previous polygon and starts a new one. Parts E1,
                // H1, H2, E2 give E1 with holes H1 and H2, then E2 alone. Interior parts that come
                // before the first exterior part are cleared here and dropped.
                if (part.IsExterior)
                {
                    if (shell != null)
                    {
                        polygons.Add(_geometryFactory.CreatePolygon(shell, holes.ToArray()));
                    }

                    shell = ring;
                    holes.Clear();
                }
                else
                {
                    holes.Add(ring);
                }
            }

            // The last shell is added only after the loop; a shape with no exterior part gives an
            // empty multipolygon.
            if (shell != null)
            {
                polygons.Add(_geometryFactory.CreatePolygon(shell, holes.ToArray()));
            }

            return _geometryFactory.CreateMultiPolygon(polygons.ToArray());
        }

        /// <summary>
        /// A ring must end on its first point; an open ring is closed here.
        /// </summary>
        private static Coordinate[] CloseRing(List<Coordinate> coordinates)
        {
            // Equals2D compares only X and Y; an empty list stays empty, and the added point is a
            // copy of the first.
            if (coordinates.Count > 0 && !coordinates[0].Equals2D(coordinates[coordinates.Count - 1]))
            {
                coordinates.Add(coordinates[0].Copy());
            }

            return coordinates.ToArray();
        }
    }
}
