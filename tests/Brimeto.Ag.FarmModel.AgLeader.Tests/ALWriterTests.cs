/*
 * Writer tests for Ag Leader setup files. ALWriter writes a Summary, or prescriptions alone, as an
 * .agsetup file. The tests then check the result in one of two ways: by reading it back through
 * ALReader as an export, or by loading the archive with AgLVArchive and inspecting its objects.
 * Each test sets Context on the writer and uses its own TempFolder.
 */
using System;
using System.IO;
using System.Linq;
using AgLeader.VersaComponent;
using AgLeader.VersaComponent.BaseTypes;
using Brimeto.Ag.FarmModel.Guidance;
using Brimeto.Ag.FarmModel.Spatial;

namespace Brimeto.Ag.FarmModel.AgLeader.Tests
{
    public class ALWriterTests
    {
        [Fact]
        public void WrittenSetupReadsBack()
        {
            using var folder = new TempFolder();
            using var summary = new Summary();
            var client = new Client("c1") { Name = "Grower" };
            var farm = new Farm("f1") { Name = "Home Farm", Client = client };
            var field = new Field("fd1") { Name = "North", Farm = farm, MappableArea = 12 };
            // The boundary ring is a closed rectangle of five points; the last point repeats the
            // first.
            var ring = new Line(new[] { new Point(-93, 42), new Point(-92.99, 42), new Point(-92.99, 42.01), new Point(-93, 42.01), new Point(-93, 42) });
            field.Boundary = new MultiPolygon { new Polygon { ring } };
            // The AB line runs north along longitude -93, from latitude 42 to 42.01.
            var line = new ABLine(Guid.NewGuid().ToString()) { Name = "AB 1", A = new Point(-93, 42), B = new Point(-93, 42.01) };
            field.GuidanceGroups.Add(new PatternGroup(Guid.NewGuid().ToString(), new Pattern[] { line }) { Name = "Lines" });
            summary.Clients.Add(client);
            summary.Farms.Add(farm);
            summary.Fields.Add(field);
            summary.Operators.Add(new Operator("o1") { Name = "Pat", LicenseNumber = "L-7" });
            summary.Products.Add(new Chemical("p1") { Name = "Weed Away", EPANumber = "123-45", Type = ChemicalType.Herbicide });

            var output = Path.Combine(folder.Path, "out");
            // Writing into a new "out" subfolder keeps the Single check below free of other files.
            new ALWriter { Context = "InCommand" }.WriteFiles(summary, output);

            // The display exports the setup it holds, so the written setup is read as an export.
            var setup = Assert.Single(Directory.GetFiles(output, "*.agsetup"));
            var export = Path.Combine(folder.Path, "export");
            Directory.CreateDirectory(export);
            // The .agdata name makes ValidateFolder pick the copy up as an export.
            File.Copy(setup, Path.Combine(export, "setup.agdata"));
            var folderReader = new ALReader().ValidateFolder(export);
            // The reader is given a different Context from the one the writer used.
            folderReader.Context = "JaldaVik";
            using var read = new Summary();
            Assert.True(folderReader.ReadFiles(read));

            var readField = read.Fields.Single();
            Assert.Equal("North", readField.Name);
            Assert.Equal("Home Farm", readField.Farm.Name);
            Assert.Equal("Grower", readField.Farm.Client.Name);
            // The count of 5 includes the closing point, so the ring is written and read back
            // whole.
            Assert.Equal(5, readField.Boundary.Single().Single().Count);
            var group = readField.GuidanceGroups.Single();
            Assert.Equal("Lines", group.Name);
            var readLine = Assert.IsType<ABLine>(group.Patterns.Single());
            Assert.Equal("AB 1", readLine.Name);
            Assert.Equal(42.01, readLine.B.Latitude);
            // The operator's licence number and the chemical's EPA number both survive the round
            // trip.
            Assert.Equal("L-7", read.Operators.Single().LicenseNumber);
            var chemical = Assert.IsType<Chemical>(read.Products.Single());
            Assert.Equal("123-45", chemical.EPANumber);
        }

        [Fact]
        public void SeedCountedInSeedsIsWrittenAsPlanted()
        {
            using var folder = new TempFolder();
            using var summary = new Summary();
            // The seed's units are a count of seeds, and its crop exists only on the seed, not in
            // the summary.
            summary.Products.Add(new Seed("s1") { Name = "Hybrid 1", Units = Units.count, Crop = new Crop("corn") { Name = "Corn" } });

            new ALWriter { Context = "Integra" }.WriteFiles(summary, folder.Path);

            using var file = File.OpenRead(Assert.Single(Directory.GetFiles(folder.Path, "*.agsetup")));
            var product = Assert.Single(AgLVArchive.Load(file).Objects.OfType<AgLVObjMgmtProduct>());
            // A seed counted in seeds is written with the Planted group type.
            Assert.Equal(AgLVProductGroupType.Planted, product.GroupType);
        }

        [Fact]
        public void PrescriptionsWrittenAloneKeepTheirFieldFarmAndClient()
        {
            using var folder = new TempFolder();
            var farm = new Farm("f1") { Name = "Home Farm", Client = new Client("c1") { Name = "Grower" } };
            // The field, farm and client are reachable only through the prescription; none of them
            // is in any summary.
            var rx = new RxMap { Name = "Rx", Field = new Field("fd1") { Name = "North", Farm = farm } };
            rx.Channels.Add(new RxChannel { Name = "Rate", Product = new Chemical("p1") { Name = "Weed Away", Units = Units.L }, DefaultRate = 15 });
            var ring = new Line(new[] { new Point(-93, 42), new Point(-92.999, 42), new Point(-92.999, 42.001), new Point(-93, 42.001), new Point(-93, 42) });
            // The one polygon has a rate of 10, while the channel's default rate is 15.
            rx.Polygons.Add(new RxPolygon { Geometry = new Polygon { ring }, Values = { 10 } });

            new ALWriter { Context = "Integra" }.WritePrescriptions(new[] { rx }, folder.Path, true);

            using var file = File.OpenRead(Assert.Single(Directory.GetFiles(folder.Path, "*.agsetup")));
            var archive = AgLVArchive.Load(file);
            var prescription = Assert.Single(archive.PrescriptionFiles);
            // The channel's default rate becomes the prescription's default target rate.
            Assert.Equal(15, prescription.DefaultTargetRateValue);
            var field = Assert.Single(archive.Objects.OfType<AgLVObjMgmtField>());
            Assert.Equal("North", field.Name);
            // The prescription refers to the written field by its ObjectID.
            Assert.Equal(field.ObjectID, prescription.FieldID);
            Assert.Equal("Home Farm", Assert.Single(archive.Objects.OfType<AgLVObjMgmtFarm>()).Name);
        }
    }
}
