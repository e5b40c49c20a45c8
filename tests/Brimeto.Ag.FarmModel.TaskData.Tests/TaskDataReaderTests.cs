/*
 * Tests build an ISO 11783 TaskData folder on disk and read it with TaskDataReader into a Summary.
 * The folder holds TASKDATA.XML and, where needed, a time log header with its binary file. The
 * shared XML describes a customer, a farm, a partfield, a sprayer with rate, width and work-state
 * process data, and one task that logs against them. Tests patch that XML by string replacement to
 * add device elements or to move a logged value to another element. WriteTimeLog writes records in
 * exactly the layout the TIM header declares, so the two must change together. Other tests check
 * how products take their unit and form from DDIs, and that folders without a usable TaskData file
 * are refused.
 */
using System;
using System.IO;
using System.Linq;

namespace Brimeto.Ag.FarmModel.TaskData.Tests
{
    public class TaskDataReaderTests
    {
        /// <summary>
        /// Elements are linked by their A ids: the partfield points to customer and farm, the task
        /// to customer, farm and partfield, and DAN and TLG tie the task to the device and the
        /// TLG00001 log. Each DOR under DET-1 names a DPD by its object id, so rate, width and work
        /// state belong to the sprayer element.
        /// </summary>
        private const string TaskDataXml = @"<?xml version=""1.0"" encoding=""utf-8""?>
<ISO11783_TaskData VersionMajor=""3"" VersionMinor=""0"" DataTransferOrigin=""2"">
  <CTR A=""CTR1"" B=""Grower"" />
  <FRM A=""FRM1"" B=""Home Farm"" I=""CTR1"" />
  <PFD A=""PFD1"" C=""North"" D=""10000"" E=""CTR1"" F=""FRM1"" />
  <DVC A=""DVC-1"" B=""Sprayer"" D=""A00C86000C200000"" E=""77"" F=""FF000000006C6C"" G=""FF000000006E6C"">
    <DET A=""DET-1"" B=""1"" C=""1"" D=""Sprayer"" E=""0"" F=""0"">
      <DOR A=""2"" />
      <DOR A=""3"" />
      <DOR A=""4"" />
    </DET>
    <DPD A=""2"" B=""0002"" C=""1"" D=""8"" E=""Actual Rate"" />
    <DPD A=""3"" B=""0043"" C=""1"" D=""8"" E=""Actual Width"" />
    <DPD A=""4"" B=""008D"" C=""1"" D=""8"" E=""Work State"" />
  </DVC>
  <TSK A=""TSK1"" B=""Spraying"" C=""CTR1"" D=""FRM1"" E=""PFD1"" G=""4"">
    <DAN A=""DVC-1"" />
    <TLG A=""TLG00001"" C=""1"" />
  </TSK>
</ISO11783_TaskData>";

        /// <summary>
        /// Empty attributes mark values that come from each binary record: the TIM start time, and
        /// the PTN north, east and position status. The three DLVs are indexed 0, 1 and 2 in file
        /// order, and each names the DDI and device element it logs.
        /// </summary>
        private const string TimeLogXml = @"<?xml version=""1.0"" encoding=""utf-8""?>
<TIM A="""" D=""4"">
  <PTN A="""" B="""" D="""" />
  <DLV A=""0002"" B="""" C=""DET-1"" />
  <DLV A=""0043"" B="""" C=""DET-1"" />
  <DLV A=""008D"" B="""" C=""DET-1"" />
</TIM>";

        /// <summary>
        /// Writes the binary time log: per record the time (ms of day, days since 1980), the
        /// position and the three values by their mask index.
        /// </summary>
        private static void WriteTimeLog(string path, int records)
        {
            // Fields are written in the order the header declares them, and BinaryWriter writes
            // them little-endian.
            using var writer = new BinaryWriter(File.Create(path));
            for (int i = 0; i < records; i++)
            {
                // 36000000 ms is 10:00:00, and each record adds one second, so record 29 is at
                // 10:00:29, the session end asserted below. Day 16000 after 1980-01-01 is
                // 2023-10-22.
                writer.Write(36000000 + i * 1000);
                writer.Write((short)16000);
                // Coordinates are stored as int degrees × 10^7. Latitude moves 0.00002° north per
                // record, so the last record is at 42.00058.
                writer.Write((int)((42.0 + i * 0.00002) * 10000000));
                writer.Write((int)(-93.0 * 10000000));
                // The position status byte is written because PTN declares D. The next byte is the
                // count of values that follow, 3.
                writer.Write((byte)4);
                writer.Write((byte)3);
                // Index 0 is the 0002 rate DLV, with the value 1500000.
                writer.Write((byte)0);
                writer.Write(1500000);
                // Index 1 is the 0043 width DLV, with 12000 mm; it reads back as the 12 m sample
                // width.
                writer.Write((byte)1);
                writer.Write(12000);
                // Index 2 is the 008D work-state DLV, with the value 1.
                writer.Write((byte)2);
                writer.Write(1);
            }
        }

        [Fact]
        public void LoggedTaskReadsIntoSessionSamples()
        {
            using var folder = new TempFolder();
            var taskData = Path.Combine(folder.Path, "TASKDATA");
            Directory.CreateDirectory(taskData);
            File.WriteAllText(Path.Combine(taskData, "TASKDATA.XML"), TaskDataXml);
            File.WriteAllText(Path.Combine(taskData, "TLG00001.xml"), TimeLogXml);
            WriteTimeLog(Path.Combine(taskData, "TLG00001.bin"), 30);

            var reader = new TaskDataReader();
            // With UTC as the default local time, the logged 10:00:29 converts to UTC unchanged,
            // which the EndUTC assertion relies on.
            reader.UserSettings.DefaultLocalTime = TimeZoneInfo.Utc;
            var folderReader = ((IReader)reader).ValidateFolder(folder.Path);
            using var summary = new Summary();
            Assert.True(folderReader.ReadFiles(summary));

            var task = summary.Tasks.Single();
            Assert.Equal("North", task.Field.Name);
            // The sprayer's device class gives the task type.
            Assert.Equal(TaskType.Spraying, task.Type);
            var session = task.Sessions.Single();
            Assert.Equal(new DateTime(2023, 10, 22, 10, 0, 29, DateTimeKind.Utc), session.EndUTC);
            var dataSet = session.DataSets.Single();
            // There is one sample per binary record.
            Assert.Equal(30, dataSet.Samples.Count);
            var sample = dataSet.Samples.Last();
            Assert.Equal(12, sample.Width, 6);
            // The last sample carries the last record's position.
            Assert.Equal(42.00058, ((Spatial.Point)sample.Geometry).Latitude, 6);
            var rate = sample.SampleValues.Single(v => v.SensorUseValue.SensorUse.Sensor.SensorType == SensorType.AppliedRate);
            // 1500000 x 0.01 mm3/m2 is 0.015 l/m2.
            Assert.Equal(0.015, rate.SensorUseValue.Value, 9);
            Assert.Equal(Units.L_m2, rate.SensorUseValue.SensorUse.Sensor.Units);
        }

        [Fact]
        public void BoomCoveringACentreFunctionGivesTheBoomWidth()
        {
            // A 6 m centre function and, after it, a 12 m boom that logs its width, both centred:
            // the boom covers the centre function, so the pass is 12 m wide, not 18.
            using var folder = new TempFolder();
            var taskData = Path.Combine(folder.Path, "TASKDATA");
            Directory.CreateDirectory(taskData);
            // The replacement goes in before the first DPD. It adds a centre element with object
            // id 5 and a boom with id 7, both type 2 under parent object 1. It also adds a DPT
            // with id 6 that gives the centre element a 0046 value of 6000 mm.
            File.WriteAllText(Path.Combine(taskData, "TASKDATA.XML"), TaskDataXml.Replace(@"    <DPD A=""2""", @"    <DET A=""DET-2"" B=""5"" C=""2"" D=""Centre"" E=""1"" F=""1"">
      <DOR A=""6"" />
    </DET>
    <DET A=""DET-3"" B=""7"" C=""2"" D=""Boom"" E=""2"" F=""1"">
      <DOR A=""3"" />
    </DET>
    <DPT A=""6"" B=""0046"" C=""6000"" D=""Maximum Width"" />
    <DPD A=""2"""));
            // The width DLV now points at DET-3. The logged 12 m width therefore belongs to the
            // boom, and the centre element has only its fixed 6 m property.
            File.WriteAllText(Path.Combine(taskData, "TLG00001.xml"), TimeLogXml.Replace(@"A=""0043"" B="""" C=""DET-1""", @"A=""0043"" B="""" C=""DET-3"""));
            WriteTimeLog(Path.Combine(taskData, "TLG00001.bin"), 30);

            var reader = new TaskDataReader();
            reader.UserSettings.DefaultLocalTime = TimeZoneInfo.Utc;
            using var summary = new Summary();
            Assert.True(((IReader)reader).ValidateFolder(folder.Path).ReadFiles(summary));

            var sample = summary.Tasks.Single().Sessions.Single().DataSets.Single().Samples.Last();
            Assert.Equal(12, sample.Width, 6);
        }

        [Fact]
        public void PlannedVolumeRateMakesALiquidProductAndCountRateASeed()
        {
            // Products without a quantity DDI take their kind from the zones' rate DDIs: 0001 is
            // volume per area, 000B count per area.
            using var folder = new TempFolder();
            var taskData = Path.Combine(folder.Path, "TASKDATA");
            Directory.CreateDirectory(taskData);
            // Each zone's PDV refers to its product through the C id, and neither PDT has an E
            // attribute.
            File.WriteAllText(Path.Combine(taskData, "TASKDATA.XML"), @"<?xml version=""1.0"" encoding=""utf-8""?>
<ISO11783_TaskData VersionMajor=""3"" VersionMinor=""0"" DataTransferOrigin=""1"">
  <PDT A=""PDT1"" B=""Urea Liquid"" />
  <PDT A=""PDT2"" B=""Corn Seed"" />
  <TSK A=""TSK1"" B=""Plan"" G=""1"">
    <TZN A=""1"" B=""Zone 1""><PDV A=""0001"" B=""100000"" C=""PDT1"" /></TZN>
    <TZN A=""2"" B=""Zone 2""><PDV A=""000B"" B=""8000000"" C=""PDT2"" /></TZN>
  </TSK>
</ISO11783_TaskData>");

            using var summary = new Summary();
            Assert.True(((IReader)new TaskDataReader()).ValidateFolder(folder.Path).ReadFiles(summary));

            var liquid = summary.Products.Single(p => p.Name == "Urea Liquid");
            // The volume rate gives litres as the unit and a liquid form.
            Assert.Equal(Units.L, liquid.Units);
            Assert.Equal(ProductForm.Liquid, liquid.Form);
            // The count rate makes the product the Seed subtype.
            Assert.IsType<Seed>(summary.Products.Single(p => p.Name == "Corn Seed"));
        }

        [Fact]
        public void ProductWithMassContentQuantityReadsAsSolid()
        {
            // Quantity DDI 004B is the actual mass content.
            using var folder = new TempFolder();
            var taskData = Path.Combine(folder.Path, "TASKDATA");
            Directory.CreateDirectory(taskData);
            // This is version 4, and the product sets its quantity DDI in E.
            File.WriteAllText(Path.Combine(taskData, "TASKDATA.XML"), @"<?xml version=""1.0"" encoding=""utf-8""?>
<ISO11783_TaskData VersionMajor=""4"" VersionMinor=""0"" DataTransferOrigin=""1"">
  <PDT A=""PDT1"" B=""Potash"" E=""004B"" />
  <TSK A=""TSK1"" B=""Plan"" G=""1"">
    <TZN A=""1"" B=""Zone 1""><PDV A=""0006"" B=""20000"" C=""PDT1"" /></TZN>
  </TSK>
</ISO11783_TaskData>");

            using var summary = new Summary();
            Assert.True(((IReader)new TaskDataReader()).ValidateFolder(folder.Path).ReadFiles(summary));

            var potash = summary.Products.Single();
            // Mass content gives kilograms and a solid form.
            Assert.Equal(Units.Kg, potash.Units);
            Assert.Equal(ProductForm.Solid, potash.Form);
        }

        [Fact]
        public void FolderWithoutTaskDataIsRefused()
        {
            using var folder = new TempFolder();
            // With no file at all the reader throws a plain Exception, the exact type
            // Assert.Throws needs, with the "missing" message.
            var missing = Assert.Throws<Exception>(() => new TaskDataReader().ValidateFolder(folder.Path));
            Assert.Equal("TaskData.xml file is missing.", missing.Message);

            // A lower-case taskdata.xml directly in the folder is found, since the message changes
            // from missing to empty, and an empty file is refused.
            File.WriteAllText(Path.Combine(folder.Path, "taskdata.xml"), string.Empty);
            var empty = Assert.Throws<Exception>(() => new TaskDataReader().ValidateFolder(folder.Path));
            Assert.Equal("TaskData.xml file is empty.", empty.Message);
        }
    }
}
