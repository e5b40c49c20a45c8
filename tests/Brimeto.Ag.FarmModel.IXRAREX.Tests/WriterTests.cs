using System.Collections.Generic;
using System.IO;
using System.Linq;
using Brimeto.Ag.FarmModel.Guidance;
using Brimeto.Ag.FarmModel.Spatial;
using CyleTo2;
using static Brimeto.Ag.FarmModel.IXRAREX.Tests.ReaderTests;

namespace Brimeto.Ag.FarmModel.IXRAREX.Tests
{
    public class WriterTests
    {
        private static Polygon Box(double south, double west, double north, double east)
        {
            return new Polygon { Ring(south, west, north, east) };
        }

        private static Line Ring(double south, double west, double north, double east)
        {
            return new Line
            {
                new Point { Latitude = south, Longitude = west }, new Point { Latitude = north, Longitude = west },
                new Point { Latitude = north, Longitude = east }, new Point { Latitude = south, Longitude = east },
                new Point { Latitude = south, Longitude = west },
            };
        }

        private static (Summary Summary, Field Field, Product Product) NewSummary()
        {
            var summary = new Summary();
            var client = new Client("c") { Name = "Smith", XREF = "not a SUID" };
            var farm = new Farm("f") { Name = "Home", XREF = Id(5), Client = client };
            var field = new Field("n") { Name = "North", XREF = Id(6), Farm = farm };
            var product = new Fertilizer("p") { Name = "UAN", XREF = Id(4), Form = ProductForm.Liquid };
            summary.Clients.Add(client);
            summary.Farms.Add(farm);
            summary.Fields.Add(field);
            summary.Products.Add(product);
            return (summary, field, product);
        }

        private static RxMap Prescription(Field field, Product product, params (Polygon Geometry, double Rate)[] zones)
        {
            var rx = new RxMap { Name = "Spring N", Field = field };
            rx.Channels.Add(new RxChannel { Product = product, DefaultRate = 90 });
            rx.Polygons.AddRange(zones.Select(z => new RxPolygon { Geometry = z.Geometry, Values = new List<double> { z.Rate } }));
            return rx;
        }

        [Fact]
        public void SetupCardIsWrittenWithResourcesFieldsAndPrescriptions()
        {
            using var folder = new TempFolder();
            var (summary, field, product) = NewSummary();
            field.Boundary = new MultiPolygon { Box(0, 0, 10, 10) };
            field.GuidanceGroups.Add(new PatternGroup("g", new Pattern[] { new ABLine("ab") { Name = "AB 1", A = new Point { Latitude = 1, Longitude = 2 }, B = new Point { Latitude = 3, Longitude = 4 } } }));
            field.Landmarks.Add(new Landmark("l") { Name = "Pond", Type = LandmarkType.Lake, Geometry = Box(4, 4, 5, 5) });
            summary.RxMaps.Add(Prescription(field, product, (Box(0, 0, 5, 5), 80), (Box(5, 0, 10, 5), 100)));

            BehindLicence.WriteFiles(new IXRAREXWriter(), summary, folder.Path);
            var card = CNHV2CardFile.Load(folder.Path);

            var grower = card.GrowerCollection.Single();
            Assert.Equal("Smith", grower.Name);
            // A cross reference that is no SUID is replaced, and the new SUID written back to it.
            Assert.Equal(grower.SUID, summary.Clients.Single().XREF);
            Assert.True(V2_SUID.IsSUIDValid(grower.SUID));
            var farm = card.FarmCollection.Single();
            Assert.Equal(Id(5), farm.SUID);
            Assert.Equal(grower.SUID, farm.GrowerSUID);
            var written = farm.FieldCollection.Single();
            Assert.Equal(("North", Id(6)), (written.Name, written.SUID));
            Assert.Equal(5, written.Boundary.BoundaryPolygonCollection.Single().SpatialPolygon.SpatialPointCollection.Count);
            var ab = written.GuidanceCollection.Single();
            Assert.Equal((CNHV2SwathType.csCNHV2STABLine, 2), (ab.SwathType, ab.SpatialPointCollection.Count));
            Assert.Equal(CNHV2BoundaryObstacleType.csCNHV2BOTLake, written.ObstacleCollection.Single().ObstacleSubType);
            var uan = card.ProductCollection.Single();
            Assert.Equal((CNHV2ProductForm.csCNHV2PFLiquid, CNHV2ProductUsage.csCNHV2PUFertilizer), (uan.Form, uan.Usage));
            var rx = written.PrescriptionCollection.Single();
            Assert.Equal((CNHV2PrescriptionType.csCNHV2PTPoly, Id(4)), (rx.PrescriptionType, rx.ProductSUID));
            Assert.Equal(new[] { 80d, 100d }, rx.AttributeCollection.Select(a => a.Value));
        }

        [Fact]
        public void NoSummaryAndNoPendingPrescriptionsWriteAnEmptyCard()
        {
            using var folder = new TempFolder();
            BehindLicence.WriteFiles(new IXRAREXWriter(), null, folder.Path);

            var card = CNHV2CardFile.Load(folder.Path);
            Assert.Empty(card.FarmCollection);
            Assert.Empty(card.ProductCollection);
        }

        [Fact]
        public void PrescriptionWithAHoleIsWrittenAsAGridThatReadsBackCellByCell()
        {
            using var folder = new TempFolder();
            var (summary, field, product) = NewSummary();
            var west = Box(0, 0, 0.002, 0.001);
            west.Add(Ring(0.0005, 0.0004, 0.0007, 0.0006));
            summary.RxMaps.Add(Prescription(field, product, (west, 10), (Box(0, 0.001, 0.002, 0.002), 30)));
            BehindLicence.WriteFiles(new IXRAREXWriter(), summary, folder.Path);

            var card = new BehindLicence.Card(folder.Path);
            card.OpenCard();
            var farm = card.FarmCollection.Single();
            var written = farm.FieldCollection.Single();
            var rx = written.PrescriptionCollection.Single();
            Assert.Equal(CNHV2PrescriptionType.csCNHV2PTGrid, rx.PrescriptionType);
            var entry = new IXRAREXRxFile(card, farm, written, rx);
            card.CloseCard();
            var reader = new IXRAREXFolderReader { Card = card };
            reader.Files.Add(entry);
            using var read = new Summary();
            reader.ReadFiles(read);

            // Each cell reads back where it was written: west at 10, east at 30, the hole without a rate.
            var cells = read.WorkOrders.Single().RxMap.Polygons;
            double RateAt(double latitude, double longitude) => cells.Single(c =>
                c.Geometry[0].Min(p => p.Latitude) <= latitude && latitude < c.Geometry[0].Max(p => p.Latitude) &&
                c.Geometry[0].Min(p => p.Longitude) <= longitude && longitude < c.Geometry[0].Max(p => p.Longitude)).Values.Single();
            Assert.Equal(10, RateAt(0.0015, 0.0003));
            Assert.Equal(30, RateAt(0.0003, 0.0015));
            Assert.Equal(0, RateAt(0.0006, 0.0005));
        }
    }
}
