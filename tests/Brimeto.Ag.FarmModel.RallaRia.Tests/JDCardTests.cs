using System;
using System.IO;
using System.Linq;
using Brimeto.Ag.FarmModel;
using Brimeto.Ag.FarmModel.RallaRia;
using Brimeto.Ag.FarmModel.Spatial;
using RallaRia.EIC.ModelsImpl;
using RallaRia.EIC.SpatialTools;

namespace Brimeto.Ag.FarmModel.RallaRia.Tests
{
    public class JDCardTests : IDisposable
    {
        private readonly string _folder = Path.Combine(Path.GetTempPath(), "jdcard-" + Guid.NewGuid().ToString("N"));

        public JDCardTests()
        {
            Directory.CreateDirectory(_folder);
        }

        public void Dispose()
        {
            Directory.Delete(_folder, true);
        }

        private static Summary MakeSummary()
        {
            var summary = new Summary();
            var client = new Client("c1") { Name = "Grower A" };
            var farm = new Farm("f1") { Name = "Home Farm", Client = client };
            var ring = new Line(new[] { new Point(-93.0, 42.0), new Point(-92.99, 42.0), new Point(-92.99, 42.01), new Point(-93.0, 42.0) });
            var field = new Field("fd1") { Name = "North 40", Farm = farm, TillableArea = 16.2, Boundary = new MultiPolygon { new Polygon { ring } } };
            var corn = new Crop("corn") { Name = "Corn", MasterCrop = MasterCrop.Corn };
            var odd = new Crop("odd") { Name = "Kumquat" };
            summary.Clients.Add(client);
            summary.Farms.Add(farm);
            summary.Fields.Add(field);
            summary.Crops.Add(corn);
            summary.Crops.Add(odd);
            summary.Operators.Add(new Operator("o1") { Name = "Pat" });
            summary.Products.Add(new Chemical("ch1") { Name = "Weed Away", Type = ChemicalType.Herbicide, Form = ProductForm.Liquid });
            return summary;
        }

        [Fact]
        public void WrittenCardIsReadBackWithItsResources()
        {
            var summary = MakeSummary();
            new JDWriter().WriteFiles(summary, _folder);

            var reader = new JDReader().ValidateFolder(_folder);
            reader.Context = "JaldaVik";
            var read = new Summary();
            reader.ReadFiles(read);

            Assert.Equal("Grower A", read.Clients.Single().Name);
            Assert.Equal("Home Farm", read.Farms.Single().Name);
            var field = read.Fields.Single();
            Assert.Equal("North 40", field.Name);
            Assert.Equal("Grower A", field.Farm.Client.Name);
            Assert.Equal(16.2, field.TillableArea.Value, 6);
            Assert.Equal(4, field.Boundary.Single().Single().Count);
            Assert.Equal(42.01, field.Boundary.Single().Single()[2].Latitude, 9);
            Assert.Equal("Pat", read.Operators.Single().Name);
            Assert.Contains(read.Products, p => p.Name == "Weed Away");
        }

        [Fact]
        public void ResourcesAreReadOnlyInTheJaldaVikContext()
        {
            new JDWriter().WriteFiles(MakeSummary(), _folder);

            var reader = new JDReader().ValidateFolder(_folder);
            var read = new Summary();
            reader.ReadFiles(read);

            Assert.Empty(read.Clients);
            Assert.Empty(read.Fields);
        }

        [Fact]
        public void CropWithoutAGreenStarCropIsSkippedWithAWarning()
        {
            var summary = MakeSummary();
            new JDWriter().WriteFiles(summary, _folder);

            var warning = Assert.Single(summary.LogMessages);
            Assert.Equal(StatusCode.Warning, warning.StatusCode);
            Assert.Contains("'Kumquat' was skipped", warning.Message);
        }

        [Fact]
        public void InterchangeCardGoesToTheAdaptReader()
        {
            Directory.CreateDirectory(Path.Combine(_folder, "JD-Data"));

            // The ADAPT reader loads the card plug-in from ADAPT/Plugins, whose licence check refuses.
            var error = Assert.ThrowsAny<Exception>(() => new JDReader().ValidateFolder(_folder));

            Assert.Contains("Plugin.Initialize()", error.Message);
        }

        private static Polygon Square(double west, double south, double size)
        {
            return new Polygon { new Line(new[] { new Point(west, south), new Point(west + size, south), new Point(west + size, south + size), new Point(west, south + size), new Point(west, south) }) };
        }

        [Fact]
        public void EveryPolygonOfAFieldBoundaryIsWritten()
        {
            var summary = MakeSummary();
            summary.Fields.Single().Boundary = new MultiPolygon { Square(-93.0, 42.0, 0.001), Square(-92.99, 42.0, 0.001) };
            new JDWriter().WriteFiles(summary, _folder);

            var reader = new JDReader().ValidateFolder(_folder);
            reader.Context = "JaldaVik";
            var read = new Summary();
            reader.ReadFiles(read);

            var west = read.Fields.Single().Boundary.Select(p => Math.Round(p.Single().Min(pt => pt.Longitude), 6));
            Assert.Equal(new[] { -93.0, -92.99 }, west);
        }

        [Fact]
        public void PrescriptionCellsHoldTheIndexOfTheirRate()
        {
            var product = new Chemical("ch1") { Name = "Weed Away", Type = ChemicalType.Herbicide, Form = ProductForm.Liquid, Guid = Guid.NewGuid() };
            var rx = new RxMap { Name = "Rx", Field = new Field("fd1") { Name = "North 40", Guid = Guid.NewGuid() } };
            rx.Channels.Add(new RxChannel { Name = "Rate", Product = product, DefaultRate = 15, Units = Units.L_m2 });
            rx.Polygons.Add(new RxPolygon { Geometry = Square(-93.0, 42.0, 0.001), Values = { 10 } });
            rx.Polygons.Add(new RxPolygon { Geometry = Square(-92.999, 42.0, 0.001), Values = { 20 } });

            new JDWriter().WritePrescriptions(new[] { rx }, _folder, true);

            var layer = new CardFile(Path.Combine(_folder, "GS3_2630"), "Default").Load().PrescriptionLayers.Single();
            Assert.Equal(new[] { 10d, 20d }, layer.Data.RxRates.OrderBy(r => r));
            Assert.Equal(15, layer.Data.OutOfFieldRxRate.Rate);
            var cells = ((DefRasterGridLayer)layer.RasterLayer).Values.Single().Values.ToList();
            Assert.Contains(layer.Data.RxRates.IndexOf(10), cells);
            Assert.Contains(layer.Data.RxRates.IndexOf(20), cells);
        }

        [Fact]
        public void PrescriptionOfAWorkOrderThatIsAlsoInTheSummaryIsWrittenOnce()
        {
            var summary = MakeSummary();
            var field = summary.Fields.Single();
            var rx = new RxMap { Name = "Rx", Field = field };
            rx.Channels.Add(new RxChannel { Name = "Rate", Product = summary.Products.Single(), DefaultRate = 15, Units = Units.L_m2 });
            rx.Polygons.Add(new RxPolygon { Geometry = Square(-93.0, 42.0, 0.001), Values = { 10 } });
            summary.RxMaps.Add(rx);
            summary.WorkOrders.Add(new WorkOrder { Name = "Spray", Field = field, RxMap = rx });

            new JDWriter().WriteFiles(summary, _folder);

            Assert.Single(new CardFile(Path.Combine(_folder, "GS3_2630"), "Default").Load().PrescriptionLayers);
        }
    }
}
