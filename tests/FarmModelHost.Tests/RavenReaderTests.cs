/*
 * Writes Raven job folders, each an advanced.xml plus a tab-separated data file, into a per-test
 * temp folder. Each folder is read through Program.Read with a RavenReader, and the tests check
 * the client, farm, field, task, product, samples and sensor values that result. The constructor
 * switches the current culture to invariant; Dispose restores the saved culture and deletes the
 * folder. One test switches to de-DE to show that parsing ignores the culture's decimal separator.
 * WriteJob is internal static so TMXWriterTests can feed the same sprayer job through the host.
 * The remaining tests cover a harvest job, a folder without advanced.xml, and a TAB file name that
 * leads outside the job folder.
 */
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using Brimeto.Ag.FarmModel;
using Brimeto.Ag.FarmModel.Raven;
using FarmModelHost;

namespace FarmModelHost.Tests
{
    public class RavenReaderTests : IDisposable
    {
        /// <summary>
        /// xUnit creates a new instance for each test, so every test gets its own folder name.
        /// </summary>
        private readonly string _folder = Path.Combine(Path.GetTempPath(), "raven-" + Guid.NewGuid().ToString("N"));
        /// <summary>
        /// The culture is captured before the constructor replaces it, so Dispose can put it back.
        /// </summary>
        private readonly CultureInfo _culture = CultureInfo.CurrentCulture;

        public RavenReaderTests()
        {
            // Invariant culture makes both the tests' own number formatting and the reader run
            // without a comma decimal separator unless a test sets another culture.
            CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
            Directory.CreateDirectory(_folder);
        }

        public void Dispose()
        {
            CultureInfo.CurrentCulture = _culture;
            Directory.Delete(_folder, true);
        }

        /// <summary>
        /// A sprayer job: one section of 12 m, D2 (liquid set rate, in mm3/m2) then two columns
        /// the reader skips, read as the product ID and the on/off flag of that section.
        /// </summary>
        internal static void WriteJob(string folder, string tabFileName)
        {
            // tabFileName is inserted as given, which lets a caller point the job at a path
            // outside the folder.
            File.WriteAllText(Path.Combine(folder, "advanced.xml"),
                "<Job xmlns=\"https://api.ravenslingshot.com/schema/fmis.xsd\">" +
                "<JobName>Spray North</JobName><JobUUID>3f2c6a1e-1111-4a7b-9c1d-2e3f4a5b6c7d</JobUUID>" +
                "<StartDate>2024-05-01T10:00:00</StartDate><EndDate>2024-05-01T11:00:00</EndDate>" +
                "<Customer><Name>Smith</Name></Customer><Farm><Name>Home</Name></Farm>" +
                "<Field><Name>North 40</Name><Area>16.2</Area></Field>" +
                "<Implements><Implement><TABFileName>" + tabFileName + "</TABFileName>" +
                "<Segment ID=\"1\"><Product ID=\"1\"><Name>Glyphosate</Name><Ingredients><Ingredient><Name>Glyphosate</Name><Manufacturer>Acme</Manufacturer></Ingredient></Ingredients></Product>" +
                "<EquipmentSetup><EquipmentSection ID=\"1\"><ForwardOffset>0</ForwardOffset><LeftOffset>0</LeftOffset><Width>12</Width></EquipmentSection></EquipmentSetup></Segment>" +
                "<tabFormat><SegmentFormat><EquipmentSection ID=\"1\"><DDI>D2</DDI><DDI>D1</DDI><DDI>D6</DDI></EquipmentSection></SegmentFormat></tabFormat>" +
                "</Implement></Implements></Job>");

            var rows = new StringBuilder();
            // Row i is stamped 10:(5i):00 at latitude 45.0 + 0.0001i, so row 11 is 10:55:00 at
            // 45.0011; the 20000 column is the D2 set rate.
            for (int i = 0; i < 12; i++)
            {
                // The last row has the section off, so it carries no rate value.
                rows.AppendFormat(CultureInfo.InvariantCulture, "1\t2024-05-01T10:{0:00}:00\t{1:F6}\t-93.000000\t300\t0\t2.5\t20000\t1\t{2}\n", i * 5, 45.0 + i * 0.0001, i < 11 ? 1 : 0);
            }
            File.WriteAllText(Path.Combine(folder, "job.tab"), rows.ToString());
        }

        [Fact]
        public void HostReadsAdvancedXmlAndTabFile()
        {
            WriteJob(_folder, "job.tab");

            var summary = Program.Read(new RavenReader(), _folder, null);

            Assert.Equal("Smith", summary.Clients.Single().Name);
            Assert.Equal("Home", summary.Farms.Single().Name);
            Assert.Equal(16.2, summary.Fields.Single().TillableArea);
            var task = summary.Tasks.Single();
            Assert.Equal("Spray North", task.Name);
            Assert.Equal("North 40", task.Field.Name);
            var chemical = Assert.IsType<Chemical>(summary.Products.Single());
            Assert.Equal("Acme", chemical.Manufacturer);

            var dataset = task.Sessions.Single().DataSets.Single();
            var samples = dataset.Samples.ToList();
            Assert.Equal(12, samples.Count);
            // Samples keep file order: the twelfth sample is row 11, at latitude 45.0 + 11 ×
            // 0.0001 = 45.0011.
            Assert.Equal(45.0011, ((Brimeto.Ag.FarmModel.Spatial.Point)samples[11].Geometry).Latitude, 6);

            // The set rate becomes an applied-rate sensor in liters per square meter: 20000 mm3/m2
            // is 0.02 L/m2, recorded for the section with its product while the section is on.
            var rate = dataset.SensorUses.Single(s => s.Sensor.SensorType == SensorType.AppliedRate);
            Assert.Equal(Units.L_m2, rate.Sensor.Units);
            var rateValues = samples.SelectMany(s => s.SampleValues).Where(v => v.SensorUseValue.SensorUse == rate).ToList();
            // Eleven of the twelve rows have the section on, so the rate sensor has eleven values.
            Assert.Equal(11, rateValues.Count);
            Assert.All(rateValues, v => Assert.Equal(0.02, v.SensorUseValue.Value, 9));
            Assert.All(rateValues, v => Assert.Same(chemical, v.Product));
            Assert.All(rateValues, v => Assert.Equal(12, v.Section.Width));
            // The sensor uses come in a fixed order, with elevation first and speed third.
            Assert.Equal(SensorType.Elevation, dataset.SensorUses[0].Sensor.SensorType);
            Assert.Equal(SensorType.Speed, dataset.SensorUses[2].Sensor.SensorType);
        }

        [Fact]
        public void JobReadsAlikeWhereTheDecimalSeparatorIsAComma()
        {
            WriteJob(_folder, "job.tab");
            // de-DE uses a comma as the decimal separator while the files use periods, yet the
            // area 16.2 and latitude 45.0011 must come out the same.
            CultureInfo.CurrentCulture = new CultureInfo("de-DE");

            var summary = Program.Read(new RavenReader(), _folder, null);

            Assert.Equal(16.2, summary.Fields.Single().TillableArea);
            var samples = summary.Tasks.Single().Sessions.Single().DataSets.Single().Samples.ToList();
            Assert.Equal(45.0011, ((Brimeto.Ag.FarmModel.Spatial.Point)samples[11].Geometry).Latitude, 6);
        }

        [Fact]
        public void HarvestJobRecordsYieldForItsCommodity()
        {
            // Here the DDIs sit under EquipmentData instead of an EquipmentSection, and the
            // product is a crop; the test expects a Harvest task with Corn as a Commodity.
            File.WriteAllText(Path.Combine(_folder, "advanced.xml"),
                "<Job xmlns=\"https://api.ravenslingshot.com/schema/fmis.xsd\">" +
                "<JobName>Harvest North</JobName><StartDate>2024-09-01T10:00:00</StartDate><EndDate>2024-09-01T11:00:00</EndDate>" +
                "<Customer><Name>Smith</Name></Customer><Farm><Name>Home</Name></Farm><Field><Name>North 40</Name></Field>" +
                "<Implements><Implement><TABFileName>job.tab</TABFileName>" +
                "<Segment ID=\"1\"><Product ID=\"1\"><Name>Corn</Name><Ingredients><Ingredient><Name>Corn</Name></Ingredient></Ingredients></Product>" +
                "<EquipmentSetup><EquipmentSection ID=\"1\"><ForwardOffset>0</ForwardOffset><LeftOffset>0</LeftOffset><Width>9</Width></EquipmentSection></EquipmentSetup></Segment>" +
                "<tabFormat><SegmentFormat><EquipmentData><DDI>D87</DDI><DDI>D90</DDI><DDI>D99</DDI><DDI>D121</DDI></EquipmentData></SegmentFormat></tabFormat>" +
                "</Implement></Implements></Job>");
            // Yield, mass, moisture and density, then the section's on/off flag.
            File.WriteAllText(Path.Combine(_folder, "job.tab"), "1\t2024-09-01T10:00:00\t45.0\t-93.0\t300\t0\t2.5\t10000000\t5\t150000\t700000\t1\n");

            var summary = Program.Read(new RavenReader(), _folder, null);

            var task = summary.Tasks.Single();
            Assert.Equal(TaskType.Harvest, task.Type);
            var commodity = Assert.IsType<Commodity>(summary.Products.Single());
            Assert.Equal("Corn", commodity.Name);
            // Only the yield value carries a section, so selecting the single value with a section
            // isolates it.
            var yield = task.Sessions.Single().DataSets.Single().Samples.Single().SampleValues.Single(v => v.Section != null);
            // The yield column holds 10000000 and the expected sensor value is 10.
            Assert.Equal(10, yield.SensorUseValue.Value, 9);
            Assert.Same(commodity, yield.Product);
        }

        [Fact]
        public void FolderWithoutAdvancedXmlIsNotRead()
        {
            // Without advanced.xml, the job.tab file alone makes ValidateFolder find no files and
            // Program.Read return null.
            File.WriteAllText(Path.Combine(_folder, "job.tab"), "");

            var reader = new RavenReader();
            Assert.Empty(reader.ValidateFolder(_folder).Files);
            Assert.Null(Program.Read(new RavenReader(), _folder, null));
        }

        [Fact]
        public void TabFileOutsideTheJobFolderIsRejected()
        {
            // The job lives in a subfolder, and its TAB file name climbs one level up with
            // "../job.tab".
            var job = Directory.CreateDirectory(Path.Combine(_folder, "job")).FullName;
            WriteJob(job, "../job.tab");
            // A real file is placed at that outside path, so the failure comes from where the file
            // is, not from a missing file.
            File.Copy(Path.Combine(job, "advanced.xml"), Path.Combine(_folder, "job.tab"));

            var folderReader = new RavenReader().ValidateFolder(job);
            Assert.Throws<InvalidDataException>(() => folderReader.ReadFiles(new Summary()));
        }
    }
}
