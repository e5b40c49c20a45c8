/*
 * Builds Summary objects in code and writes them as TMX cards with TMXWriter. Each card is read
 * back through Program.Read with a TMXReader, and the tests compare names, guids, boundary
 * corners, landmark categories, product type and form, and rates and units. Like RavenReaderTests,
 * each test forces invariant culture and uses its own temp folder, which Dispose removes after
 * restoring the culture. The last test drives Program.Main end to end: "write" converts a Raven
 * job into a card, and "read" prints a summary, which is captured from the console. That test also
 * expects exit code 2 when Raven is named as the write target.
 */
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using Brimeto.Ag.FarmModel;
using Brimeto.Ag.FarmModel.Spatial;
using Brimeto.Ag.FarmModel.TMX;
using FarmModelHost;

namespace FarmModelHost.Tests
{
    public class TMXWriterTests : IDisposable
    {
        private readonly string _folder = Path.Combine(Path.GetTempPath(), "tmx-" + Guid.NewGuid().ToString("N"));
        private readonly CultureInfo _culture = CultureInfo.CurrentCulture;

        public TMXWriterTests()
        {
            CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
            Directory.CreateDirectory(_folder);
        }

        public void Dispose()
        {
            CultureInfo.CurrentCulture = _culture;
            Directory.Delete(_folder, true);
        }

        private static Point P(double lon, double lat)
        {
            // Altitude is set to 0 explicitly for every test point.
            return new Point { Longitude = lon, Latitude = lat, Altitude = 0 };
        }

        [Fact]
        public void WrittenCardReadsBack()
        {
            var client = new Client("c") { Name = "Smith" };
            var farm = new Farm("f") { Name = "Home", Client = client };
            var field = new Field("x") { Name = "North 40", Guid = Guid.NewGuid(), Farm = farm };
            // The ring repeats its first point at the end; index 2 is the corner at -92.99, 45.01
            // that is checked after reading.
            field.Boundary = new MultiPolygon { new Polygon { new Line { P(-93, 45), P(-92.99, 45), P(-92.99, 45.01), P(-93, 45) } } };
            field.Landmarks.Add(new Landmark("l1") { Name = "Stone", Type = LandmarkType.Rocks, Geometry = P(-92.995, 45.005) });
            field.Landmarks.Add(new Landmark("l2") { Name = "Pond", Type = LandmarkType.Lake, Geometry = P(-92.996, 45.006) });
            var summary = new Summary();
            summary.Clients.Add(client);
            summary.Farms.Add(farm);
            summary.Fields.Add(field);
            summary.Products.Add(new Chemical("p") { Name = "Glyphosate", Guid = Guid.NewGuid(), Type = ChemicalType.Herbicide, Form = ProductForm.Liquid });

            new TMXWriter().WriteFiles(summary, _folder);
            var read = Program.Read(new TMXReader(), _folder, null);

            var readField = read.Fields.Single();
            Assert.Equal("North 40", readField.Name);
            // Matching the guid shows the field's identity survives the card, not just its name.
            Assert.Equal(field.Guid, readField.Guid);
            Assert.Equal("Home", readField.Farm.Name);
            Assert.Equal("Smith", readField.Farm.Client.Name);
            // The boundary must come back as one polygon with one ring, and the points must keep
            // their order.
            var corner = readField.Boundary.Single().Single()[2];
            Assert.Equal(45.01, corner.Latitude, 6);
            Assert.Equal(-92.99, corner.Longitude, 6);
            // The card knows a few landmark categories; a lake is written as an obstacle.
            Assert.Equal(LandmarkType.Rocks, readField.Landmarks.Single(l => l.Name == "Stone").Type);
            Assert.Equal(LandmarkType.Obstacle, readField.Landmarks.Single(l => l.Name == "Pond").Type);
            var chemical = Assert.IsType<Chemical>(read.Products.Single());
            Assert.Equal("Glyphosate", chemical.Name);
            Assert.Equal(ChemicalType.Herbicide, chemical.Type);
            Assert.Equal(ProductForm.Liquid, chemical.Form);
        }

        [Fact]
        public void TreeLandmarkReadsBackAsAnObstacle()
        {
            var field = new Field("x") { Name = "North 40", Guid = Guid.NewGuid() };
            field.Landmarks.Add(new Landmark("l") { Name = "Oak", Type = LandmarkType.Trees, Geometry = P(-92.995, 45.005) });
            var summary = new Summary();
            summary.Fields.Add(field);

            new TMXWriter().WriteFiles(summary, _folder);
            var read = Program.Read(new TMXReader(), _folder, null);

            // Trees, like a lake, has no category of its own on the card and comes back as an
            // obstacle.
            Assert.Equal(LandmarkType.Obstacle, read.Fields.Single().Landmarks.Single().Type);
        }

        [Fact]
        public void GallonsPerAcreMaterialRateReadsBack()
        {
            // Rates are held per square metre: 0.01 l/m2 is written as 100 l/ha.
            var summary = new Summary();
            // Gal_Acre is only the display unit; DefaultRate stays a per-square-metre value.
            summary.Products.Add(new Chemical("p") { Name = "Glyphosate", Guid = Guid.NewGuid(), Type = ChemicalType.Herbicide, Form = ProductForm.Liquid, Units = Units.Gal_Acre, DefaultRate = 0.01 });

            new TMXWriter().WriteFiles(summary, _folder);
            var read = Program.Read(new TMXReader(), _folder, null);

            // The rate must survive the litres-per-hectare conversion both ways to nine decimal
            // places.
            Assert.Equal(0.01, read.Products.Single().DefaultRate, 9);
        }

        [Fact]
        public void PoundAndAnhydrousMaterialsReadBackInPoundsNotBushels()
        {
            var summary = new Summary();
            summary.Products.Add(new Fertilizer("p") { Name = "Potash", Guid = Guid.NewGuid(), Form = ProductForm.Solid, Units = Units.lb_ac });
            summary.Products.Add(new Fertilizer("n") { Name = "NH3", Guid = Guid.NewGuid(), Form = ProductForm.Anhydrous, Units = Units.ANHYD_LBS_AC });

            new TMXWriter().WriteFiles(summary, _folder);
            var read = Program.Read(new TMXReader(), _folder, null);

            // A pounds-per-acre solid comes back as Lb, and an anhydrous product as
            // NITROGEN_POUNDS.
            Assert.Equal(Units.Lb, read.Products.Single(p => p.Name == "Potash").Units);
            Assert.Equal(Units.NITROGEN_POUNDS, read.Products.Single(p => p.Name == "NH3").Units);
        }

        [Fact]
        public void HostWritesARavenJobAsACardThatReadsBack()
        {
            var raven = Directory.CreateDirectory(Path.Combine(_folder, "raven")).FullName;
            // The sprayer job from RavenReaderTests is reused as the input for the command-line
            // conversion.
            RavenReaderTests.WriteJob(raven, "job.tab");
            var card = Path.Combine(_folder, "card");

            // The arguments are a command, a source folder, an output format and a target folder;
            // 0 means the card was written.
            Assert.Equal(0, Program.Main(new[] { "write", raven, "tmx", card }));

            var read = Program.Read(new TMXReader(), card, null);
            Assert.Equal("North 40", read.Fields.Single().Name);
            Assert.Equal("Glyphosate", read.Products.Single().Name);

            // read tries every registered reader; those that refuse the card print nothing.
            var output = new StringWriter();
            // The original writer is kept and restored in finally, so a failing assertion cannot
            // leave later tests writing into this StringWriter.
            var console = Console.Out;
            Console.SetOut(output);
            try
            {
                Assert.Equal(0, Program.Main(new[] { "read", card }));
            }
            finally
            {
                Console.SetOut(console);
            }
            // The output must begin with the TMX reader's block, show the one field by name, and
            // contain no Raven block.
            Assert.StartsWith("TMX:", output.ToString());
            Assert.Contains("fields: 1 (North 40)", output.ToString());
            Assert.DoesNotContain("Raven:", output.ToString());
            // Naming Raven as the write target returns 2 instead of writing a card.
            Assert.Equal(2, Program.Main(new[] { "write", raven, "Raven", card }));
        }
    }
}
