/*
 * Tests export prescription maps to shapefiles with RxUtilities.ExportPrescriptions and read them
 * back with ShapeFileReader. They check the file names, the ring geometry, and the channel values,
 * which come out in US units or in metric per-hectare units. Each test instance works in its own
 * temp folder, which the constructor creates and Dispose deletes with everything in it. Map builds
 * the shared input: one client, farm and field, two channels, and two side-by-side squares whose
 * nitrogen rates differ. One test writes its own point shapefile with ShapeFileBuilder and patches
 * its bytes to check how the reader handles a null shape between records.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Brimeto.Ag.FarmModel.Shared.Prescriptions;
using Brimeto.Ag.FarmModel.Shared.ShapeFile;
using Brimeto.Ag.FarmModel.Spatial;

namespace Brimeto.Ag.FarmModel.Shared.Tests
{
    /// <summary>
    /// Exports prescription maps to shapefiles and reads them back with ShapeFileReader.
    /// </summary>
    public class RxUtilitiesTests : IDisposable
    {
        /// <summary>
        /// A new GUID per instance keeps folders apart, since xUnit makes a fresh class instance
        /// for each test; Assert.Single on the exported files relies on each test starting empty.
        /// </summary>
        private readonly string folder = Path.Combine(Path.GetTempPath(), "rx-" + Guid.NewGuid().ToString("N"));

        public RxUtilitiesTests()
        {
            Directory.CreateDirectory(folder);
        }

        public void Dispose()
        {
            // The recursive delete removes the exported .shp, .shx and other files together with
            // the folder.
            Directory.Delete(folder, true);
        }

        /// <summary>
        /// A map of two clockwise squares with a nitrogen (kg/m²) and a water (L/m²) channel.
        /// </summary>
        private static RxMap Map(string clientName)
        {
            var client = new Client("c") { Name = clientName };
            var field = new Field("f") { Name = "North 40", Farm = new Farm("fa") { Name = "Home Farm", Client = client } };
            var map = new RxMap { Name = "Spring N", Field = field };
            map.Channels.Add(new RxChannel { Name = "N", Units = Units.Kg_m2 });
            map.Channels.Add(new RxChannel { Name = "Water", Units = Units.L_m2 });
            for (int i = 0; i < 2; i++)
            {
                // The squares sit side by side: i = 0 spans longitude -93.6 to -93.59 and i = 1
                // spans -93.59 to -93.58, both from latitude 42.0 to 42.01.
                double west = -93.6 + i * 0.01;
                // The four corners go up, right and down, so the ring is clockwise and left open;
                // the reader returns it with five points.
                var ring = new Line(new[] { new Point(west, 42.0), new Point(west, 42.01), new Point(west + 0.01, 42.01), new Point(west + 0.01, 42.0) });
                var polygon = new RxPolygon { Geometry = new Polygon(new[] { ring }) };
                // Values follow channel order: nitrogen is 0.01 kg/m² for the first square and
                // 0.02 kg/m² for the second, and water is 0.02 L/m² for both.
                polygon.Values.Add(0.01 * (i + 1));
                polygon.Values.Add(0.02);
                map.Polygons.Add(polygon);
            }
            return map;
        }

        [Fact]
        public void ExportedPrescriptionReadsBackWithShapeFileReader()
        {
            // With the last argument false the values come out in US units, as the assertions
            // below check; the metric tests pass true.
            RxUtilities.ExportPrescriptions(new[] { Map("Jane Doe") }, folder, false);

            string shp = Assert.Single(Directory.GetFiles(folder, "*.shp"));
            // The name joins the client, farm, field and map names with underscores, after their
            // spaces are dropped.
            Assert.Equal("JaneDoe_HomeFarm_North40_SpringN.shp", Path.GetFileName(shp));
            Assert.True(File.Exists(Path.ChangeExtension(shp, ".shx")));
            using (var reader = new ShapeFileReader(shp))
            {
                for (int i = 0; i < 2; i++)
                {
                    // Each record reads as a MultiPolygon holding a single polygon with a single
                    // ring.
                    var polygon = Assert.Single(Assert.IsType<MultiPolygon>(reader.Read()));
                    var ring = Assert.Single(polygon);
                    Assert.Equal(5, ring.Count);
                    // The western edge of square i and the shared northern edge show that the
                    // records keep their order and coordinates.
                    Assert.Equal(-93.6 + i * 0.01, ring.Min(p => p.Longitude), 9);
                    Assert.Equal(42.01, ring.Max(p => p.Latitude), 9);
                    var values = reader.GetValues();
                    // US units: kg/m² to lb/ac for nitrogen, L/m² to gal/ac for the liquid channel.
                    Assert.Equal(Math.Round(0.01 * (i + 1) * 2.20462 * 4046.86, 3), (double)values["N"], 3);
                    // Water is 0.02 × 0.264172 × 4046.86, about 21.381 gal/ac, in both squares.
                    // Nitrogen above is about 89.218 lb/ac for i = 0 and twice that for i = 1.
                    Assert.Equal(Math.Round(0.02 * 0.264172 * 4046.86, 3), (double)values["Water"], 3);
                }
                // Reading past the second record gives null.
                Assert.Null(reader.Read());
            }
        }

        [Fact]
        public void NullShapeInTheMiddleIsSkippedAndTheRecordsAfterItAreRead()
        {
            string shp = Path.Combine(folder, "points.shp");
            using (var builder = new ShapeFileBuilder(shp, new List<DBaseColumn> { new DBaseColumn("Id", DBaseType.Numeric, 5, 0, 0) }, ShapeType.Point))
            {
                for (int i = 0; i < 3; i++)
                {
                    // Three points sit at longitude 0, 1 and 2, and each stores its index as Id.
                    builder.Write(new Point(i, 42.0), new Dictionary<string, object> { ["Id"] = i });
                }
            }
            // The second point record (bytes 128-155) becomes a null shape: content length 2 words, type 0, no X and Y.
            var bytes = File.ReadAllBytes(shp).ToList();
            // Point content is a 4-byte shape type plus two 8-byte doubles. Removing 140-155 drops
            // X and Y from the second record and moves the third record up by 16 bytes.
            bytes.RemoveRange(140, 16);
            // Byte 135 is the low byte of the big-endian content length in the record header; 2
            // words are the 4 bytes of shape type that are left.
            bytes[135] = 2;
            // Byte 136 is the low byte of the little-endian shape type, so the point type becomes
            // 0.
            bytes[136] = 0;
            File.WriteAllBytes(shp, bytes.ToArray());

            using (var reader = new ShapeFileReader(shp))
            {
                Assert.Equal(0, Assert.IsType<Point>(reader.Read()).Longitude);
                // The reader passes over the null record and returns the third point, at longitude
                // 2.
                Assert.Equal(2, Assert.IsType<Point>(reader.Read()).Longitude);
                // Attribute values stay matched to the returned point: Id 2, not the skipped
                // record's 1.
                Assert.Equal(2.0, Convert.ToDouble(reader.GetValues()["Id"]));
                Assert.Null(reader.Read());
            }
        }

        [Fact]
        public void ChannelNameWithAccentedLettersReadsBack()
        {
            var map = Map("Jane Doe");
            // Index 1 is the water channel, so the renamed column carries 0.02 L/m².
            map.Channels[1].Name = "Dünger";
            RxUtilities.ExportPrescriptions(new[] { map }, folder, true);

            using (var reader = new ShapeFileReader(Assert.Single(Directory.GetFiles(folder, "*.shp"))))
            {
                reader.Read();
                // In metric that is 0.02 × 10000 = 200 L/ha, read back under the accented column
                // name.
                Assert.Equal(200.0, (double)reader.GetValues()["Dünger"], 3);
            }
        }

        [Fact]
        public void NamesAreCleanedCutAndMadeUniqueAndMetricValuesArePerHectare()
        {
            // Both exports go into the same folder with the same names, so the second must not
            // overwrite the first.
            RxUtilities.ExportPrescriptions(new[] { Map("A:very*long client name") }, folder, true);
            RxUtilities.ExportPrescriptions(new[] { Map("A:very*long client name") }, folder, true);

            // The client part ends as A_very_longcli: the colon and asterisk become underscores,
            // the spaces are dropped, and the result is cut to 14 characters. The farm, field and
            // map parts stay whole.
            string first = Path.Combine(folder, "A_very_longcli_HomeFarm_North40_SpringN.shp");
            Assert.True(File.Exists(first));
            // The second export gets (1) before the extension.
            Assert.True(File.Exists(Path.Combine(folder, "A_very_longcli_HomeFarm_North40_SpringN(1).shp")));
            using (var reader = new ShapeFileReader(first))
            {
                reader.Read();
                // Metric values are per hectare: 0.01 kg/m² × 10000 m²/ha = 100 kg/ha, and water
                // at 0.02 L/m² gives 200 L/ha.
                Assert.Equal(100.0, (double)reader.GetValues()["N"], 3);
                Assert.Equal(200.0, (double)reader.GetValues()["Water"], 3);
            }
        }
    }
}
