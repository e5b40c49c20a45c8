/*
 * Writes each variety locator layer to disk as a shapefile and a matching WGS 84 projection file.
 * Export walks the layers and skips any that lack geometry or varieties. Each remaining layer is
 * mapped to a shape layer by the injected mapper and passed to the injected shapefile writer. The
 * parameterless constructor wires in default implementations of both.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using RallaRia.CommonDataFramework.ObjectModel.Setup;
using RallaRia.CommonDataFramework.Plugins.Protobuf.GS4_4600Plugin.Export.Mappers;
using RallaRia.CommonDataFramework.Plugins.ShapeFileIO.Export;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.GS4_4600Plugin.Export
{
    public class VarietyLocatorExporter : IVarietyLocatorExporter
    {
        private readonly IShapeFileWriter _shapeFileWriter;
        private readonly IVarietyLocatorMapper _varietyLocatorMapper;

        public VarietyLocatorExporter() : this(new ShapeFileWriter(), new VarietyLocatorMapper())
        {
        }

        public VarietyLocatorExporter(IShapeFileWriter shapeFileWriter, IVarietyLocatorMapper varietyLocatorMapper)
        {
            _shapeFileWriter = shapeFileWriter;
            _varietyLocatorMapper = varietyLocatorMapper;
        }

        public void Export(List<VarietyLocator> varietyLocatorLayers, string exportDirectory)
        {
            foreach (var varietyLocatorLayer in varietyLocatorLayers)
            {
                // A null layer produces no files, and so does a layer whose geometry collection or
                // variety list is null or empty.
                if (varietyLocatorLayer == null || varietyLocatorLayer.GeometryCollection == null ||
                    !varietyLocatorLayer.GeometryCollection.Any() || varietyLocatorLayer.Varieties == null ||
                    !varietyLocatorLayer.Varieties.Any())
                {
                    continue;
                }

                var shapeLayer = _varietyLocatorMapper.Map(varietyLocatorLayer);
                // The base file name is the Id's hash code as eight lowercase hex digits, so the
                // .shp and .prj files share one stem. For example, a hash of 255 gives "000000ff".
                var fileName = varietyLocatorLayer.Id.GetHashCode().ToString("X8").ToLower();

                var path = Path.Combine(exportDirectory, fileName);

                // If the mapper returns null or a layer without a table, neither file is written
                // for that layer.
                if (shapeLayer != null && shapeLayer.Table != null)
                {
                    _shapeFileWriter.Write(path + ".shp", shapeLayer);
                    WritePrjFile(path + ".prj");
                }
            }
        }

        /// <summary>
        /// Writes a fixed WKT geographic coordinate system for WGS 84 in degrees. StreamWriter
        /// opened on a path replaces any existing file there.
        /// </summary>
        private void WritePrjFile(string filePath)
        {
            using (var writer = new StreamWriter(filePath))
            {
                writer.Write(
                    "GEOGCS[\"GCS_WGS_1984\",DATUM[\"D_WGS_1984\",SPHEROID[\"WGS_1984\",6378137.0,298.257223563]]," +
                    "PRIMEM[\"Greenwich\",0.0],UNIT[\"Degree\",0.0174532925199433]]");
                writer.Flush();
                writer.Close();
            }
        }
    }
}
