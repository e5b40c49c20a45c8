/*
 * Tests build a Summary in memory, write it with TaskDataWriter into a temp folder, and then read
 * it back with TaskDataReader or load TASKDATA/TASKDATA.XML with LINQ to XML. They cover a
 * prescription map that comes back as a work order, and the quantity DDI written for a solid
 * product. They also cover the version 3 form of landmarks and guidance lines, one writer reused
 * for two exports, and a work order on a field without a farm. Rectangle builds the closed ring
 * used for boundaries, zones and landmarks.
 */
using System.IO;
using System.Linq;
using Brimeto.Ag.FarmModel.Spatial;

namespace Brimeto.Ag.FarmModel.TaskData.Tests
{
    public class TaskDataWriterTests
    {
        private static Polygon Rectangle(double west, double south, double east, double north)
        {
            // Five points in longitude-latitude order go east, north, west and back to the first,
            // so the ring is counter-clockwise and closed.
            return new Polygon { new Line(new[] { new Point(west, south), new Point(east, south), new Point(east, north), new Point(west, north), new Point(west, south) }) };
        }

        [Fact]
        public void WrittenPrescriptionGridReadsBack()
        {
            using var folder = new TempFolder();
            using var summary = new Summary();
            var client = new Client("c1") { Name = "Grower" };
            var farm = new Farm("f1") { Name = "Home Farm", Client = client };
            var field = new Field("fd1") { Name = "North", Farm = farm };
            // The field is a 0.01° square, and the two Rx zones below split it at -92.995 into
            // halves that together cover it.
            field.Boundary = new MultiPolygon { Rectangle(-93, 42, -92.99, 42.01) };
            summary.Clients.Add(client);
            summary.Farms.Add(farm);
            summary.Fields.Add(field);
            var product = new Product("p1") { Name = "Potash", Units = Units.Kg, Form = ProductForm.Solid };
            summary.Products.Add(product);
            var rxMap = new RxMap { Name = "Potash Rx", Field = field };
            // Rates are in kg/m²: the default is 0.01, and the zones are 0.02 and 0.03.
            rxMap.Channels.Add(new RxChannel { Name = "Potash", Product = product, Units = Units.Kg_m2, DefaultRate = 0.01 });
            rxMap.Polygons.Add(new RxPolygon { Geometry = Rectangle(-93, 42, -92.995, 42.01), Values = { 0.02 } });
            rxMap.Polygons.Add(new RxPolygon { Geometry = Rectangle(-92.995, 42, -92.99, 42.01), Values = { 0.03 } });
            summary.RxMaps.Add(rxMap);

            IWriter writer = new TaskDataWriter { Context = "FMIS", Application = "Farm", ApplicationVersion = "1" };
            // The writer creates the TASKDATA subfolder under the given path.
            writer.WriteFiles(summary, folder.Path);

            // An ISO compliant export is named in capitals.
            Assert.True(File.Exists(Path.Combine(folder.Path, "TASKDATA", "TASKDATA.XML")));
            IReader reader = new TaskDataReader();
            var folderReader = reader.ValidateFolder(folder.Path);
            using var read = new Summary();
            Assert.True(folderReader.ReadFiles(read));

            Assert.Equal("North", read.Fields.Single().Name);
            Assert.Equal("Home Farm", read.Fields.Single().Farm.Name);
            // The prescription comes back as the single work order's RxMap, on the same field.
            var workOrder = read.WorkOrders.Single();
            Assert.Equal("North", workOrder.Field.Name);
            var map = workOrder.RxMap;
            var channel = map.Channels.Single();
            Assert.Equal(Units.Kg_m2, channel.Units);
            Assert.Equal("Potash", channel.Product.Name);
            // The read-back zones need not match the two written polygons one to one, so only the
            // distinct rates, rounded to 6 decimals, are compared; the 0.01 default is not among
            // them.
            var rates = map.Polygons.Select(p => System.Math.Round(p.Values.Single(), 6)).Distinct().OrderBy(v => v).ToList();
            Assert.Equal(new[] { 0.02, 0.03 }, rates);
        }

        [Fact]
        public void SolidProductIsWrittenWithTheMassContentQuantity()
        {
            using var folder = new TempFolder();
            using var summary = new Summary();
            summary.Products.Add(new Product("p1") { Name = "Potash", Units = Units.Kg, Form = ProductForm.Solid });

            // A summary holding only a product is enough for the writer to produce TASKDATA.XML.
            new TaskDataWriter { Context = "FMIS" }.WriteFiles(summary, folder.Path);

            // 004B is the actual mass content, 0048 the volume content.
            var xml = System.Xml.Linq.XDocument.Load(Path.Combine(folder.Path, "TASKDATA", "TASKDATA.XML")).Root;
            // E on the PDT holds the product's quantity DDI.
            Assert.Equal("004B", (string)xml.Element("PDT").Attribute("E"));
        }

        [Fact]
        public void FieldLandmarksKeepTheirVersion3Types()
        {
            using var folder = new TempFolder();
            using var summary = new Summary();
            var client = new Client("c1") { Name = "Grower" };
            var farm = new Farm("f1") { Name = "Home Farm", Client = client };
            var field = new Field("fd1") { Name = "North", Farm = farm };
            field.Boundary = new MultiPolygon { Rectangle(-93, 42, -92.99, 42.01) };
            // There is one landmark of each kind: a building polygon, a fence line, an obstacle
            // line and a field-access point.
            field.Landmarks.Add(new Landmark("l1") { Name = "Shed", Type = LandmarkType.Building, Geometry = Rectangle(-92.999, 42.001, -92.998, 42.002) });
            field.Landmarks.Add(new Landmark("l2") { Name = "East fence", Type = LandmarkType.Fence, Geometry = new Line(new[] { new Point(-92.99, 42), new Point(-92.99, 42.01) }) });
            field.Landmarks.Add(new Landmark("l3") { Name = "Rock", Type = LandmarkType.Obstacle, Geometry = new Line(new[] { new Point(-92.995, 42.005), new Point(-92.994, 42.005) }) });
            field.Landmarks.Add(new Landmark("l4") { Name = "Gate", Type = LandmarkType.FieldAccess, Geometry = new Point(-93, 42.005) });
            summary.Clients.Add(client);
            summary.Farms.Add(farm);
            summary.Fields.Add(field);

            new TaskDataWriter { Context = "FMIS" }.WriteFiles(summary, folder.Path);
            var folderReader = new TaskDataReader().ValidateFolder(folder.Path);
            using var read = new Summary();
            // The return value is not checked here; only the landmarks are.
            folderReader.ReadFiles(read);

            // Version 3 has no obstacle line and no field access point: they are written as a
            // flag line and an other point.
            var landmarks = read.Fields.Single().Landmarks.ToDictionary(l => l.Name, l => l.Type);
            Assert.Equal(LandmarkType.Building, landmarks["Shed"]);
            Assert.Equal(LandmarkType.Fence, landmarks["East fence"]);
            Assert.Equal(LandmarkType.Flag, landmarks["Rock"]);
            Assert.Equal(LandmarkType.Generic, landmarks["Gate"]);
            // All four landmarks come back, and ToDictionary above would have thrown on a repeated
            // name.
            Assert.Equal(4, landmarks.Count);
        }

        [Fact]
        public void FieldGuidanceLineReadsBackOnce()
        {
            using var folder = new TempFolder();
            using var summary = new Summary();
            // The field has no farm or boundary; only its guidance group goes into the export.
            var field = new Field("fd1") { Name = "North" };
            field.GuidanceGroups.Add(new Guidance.PatternGroup("g1", new[] { new Guidance.ABLine("ab1") { Name = "AB 1", A = new Point(-93, 42), B = new Point(-93, 42.01) } }));
            summary.Fields.Add(field);

            // Version 3 writes the line as a guidance path line string of the field.
            new TaskDataWriter { Context = "FMIS" }.WriteFiles(summary, folder.Path);
            using var read = new Summary();
            new TaskDataReader().ValidateFolder(folder.Path).ReadFiles(read);

            // Single on both the group and the pattern checks that the line is not read back
            // twice.
            var pattern = Assert.IsType<Guidance.ABLine>(read.Fields.Single().GuidanceGroups.Single().Patterns.Single());
            Assert.Equal("AB 1", pattern.Name);
        }

        [Fact]
        public void OneWriterWritesEachExportAlone()
        {
            using var first = new TempFolder();
            using var second = new TempFolder();
            using var north = new Summary();
            north.Fields.Add(new Field("fd1") { Name = "North" });
            using var south = new Summary();
            south.Fields.Add(new Field("fd2") { Name = "South" });

            // The same writer instance writes two unrelated summaries into two folders.
            var writer = new TaskDataWriter { Context = "FMIS" };
            writer.WriteFiles(north, first.Path);
            writer.WriteFiles(south, second.Path);

            using var read = new Summary();
            // Reading the second folder must give only South, so nothing from the first export
            // carries over.
            new TaskDataReader().ValidateFolder(second.Path).ReadFiles(read);
            Assert.Equal("South", read.Fields.Single().Name);
        }

        [Fact]
        public void WorkOrderOnFieldWithoutFarmIsWritten()
        {
            using var folder = new TempFolder();
            using var summary = new Summary();
            var field = new Field("fd1") { Name = "North" };
            summary.Fields.Add(field);
            // The field has no farm, and the work order must still point to a partfield.
            summary.WorkOrders.Add(new WorkOrder { Name = "Spring", Field = field, StartUtc = new System.DateTime(2024, 4, 1) });

            new TaskDataWriter { Context = "FMIS" }.WriteFiles(summary, folder.Path);

            var xml = System.Xml.Linq.XDocument.Load(Path.Combine(folder.Path, "TASKDATA", "TASKDATA.XML")).Root;
            // The task's E attribute, its partfield reference, equals the PFD id, so the field was
            // written as a partfield even without a farm.
            Assert.Equal((string)xml.Element("PFD").Attribute("A"), (string)xml.Element("TSK").Attribute("E"));
        }
    }
}
