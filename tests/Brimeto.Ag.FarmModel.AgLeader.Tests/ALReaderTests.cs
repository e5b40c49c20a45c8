/*
 * Reader tests for Ag Leader exports. Each test writes a harvest export with HarvestLog into its
 * own TempFolder, in some tests edits the archive with AgLVArchive, and then reads it into a
 * Summary. Most reads go through ALReader.ValidateFolder and ReadFiles, but one test builds an
 * ALLogFile directly. ReadSamples and Value flatten the single task's session into samples and
 * pick one sensor's value from a sample, so assertions can check samples by index and sensor type.
 */
using System;
using System.IO;
using System.Linq;
using AgLeader.VersaComponent;
using AgLeader.VersaComponent.BaseTypes;

namespace Brimeto.Ag.FarmModel.AgLeader.Tests
{
    public class ALReaderTests
    {
        /// <summary>
        /// Single assumes the read produced exactly one task with one session; any other count
        /// throws.
        /// </summary>
        private static Sample[] ReadSamples(Summary summary)
        {
            return summary.Tasks.Single().Sessions.Single().DataSets.SelectMany(d => d.Samples).ToArray();
        }

        private static double? Value(Sample sample, SensorType type)
        {
            // Gives the first value whose sensor has the type, or null when the sample has none.
            // The tests rely on that null to show a missing flow.
            return sample.SampleValues.FirstOrDefault(v => v.SensorUseValue.SensorUse.Sensor.SensorType == type)?.SensorUseValue.Value;
        }

        [Fact]
        public void ReadsHarvestLogWithTwoPassesAndDataDelay()
        {
            using var folder = new TempFolder();
            HarvestLog.Write(folder.Path, dataDelaySeconds: 1);

            var folderReader = new ALReader().ValidateFolder(folder.Path);
            var logFile = Assert.IsType<ALLogFile>(Assert.Single(folderReader.Files));
            Assert.Equal("North", logFile.Properties["Field"]);
            using var summary = new Summary();
            Assert.True(folderReader.ReadFiles(summary));

            var task = summary.Tasks.Single();
            Assert.Equal("North", task.Field.Name);
            Assert.Equal("Home Farm", task.Field.Farm.Name);
            var productUse = task.Sessions.Single().Products.Single();
            Assert.Equal("Corn", productUse.Product.Name);
            // The 1000 comes from the load message value that HarvestLog writes into the stream.
            Assert.Equal(1000, productUse.QuantityTotals.Reported);

            // Sample 9 has no data sample one second later, so it is left out; each active sample
            // carries the flow logged one sample later, and the inactive pass carries none.
            var samples = ReadSamples(summary);
            Assert.Equal(9, samples.Length);
            Assert.Equal(HarvestLog.Start, samples[0].CreatedUTC);
            // With a one-second delay, sample i carries the flow 10 * (i + 1). Sample 0 carries
            // 10, sample 3 carries 40 from sample 4, and sample 6 carries 70.
            Assert.Equal(10, Value(samples[0], SensorType.GrainFlow));
            Assert.Equal(40, Value(samples[3], SensorType.GrainFlow));
            Assert.Null(Value(samples[4], SensorType.GrainFlow));
            Assert.Equal(0, Value(samples[4], SensorType.Engaged));
            Assert.Equal(70, Value(samples[6], SensorType.GrainFlow));
        }

        [Fact]
        public void OverriddenDelaysDropStartAndStopSamplesOfEachActivePass()
        {
            using var folder = new TempFolder();
            HarvestLog.Write(folder.Path, dataDelaySeconds: 0);

            var folderReader = new ALReader().ValidateFolder(folder.Path);
            // UserSettings has to be cast to ALReaderSettings, and the override has to be set
            // before ReadFiles, which applies it.
            var dynamics = ((ALReaderSettings)folderReader.UserSettings).CombineDynamicsSetup;
            dynamics.Override = true;
            dynamics.YieldDelay = 1;
            dynamics.StartDelay = 1;
            dynamics.StopDelay = 1;
            using var summary = new Summary();
            folderReader.ReadFiles(summary);

            // Passes 0-3, 4-5 and 6-9 (9 has no delayed data): the first and last sample of each
            // active pass are dropped, the inactive pass stays whole.
            var seconds = ReadSamples(summary).Select(s => (s.CreatedUTC - HarvestLog.Start).TotalSeconds);
            // Tracing the drops: pass 0-3 keeps seconds 1 and 2, pass 4-5 keeps 4 and 5, and pass
            // 6-8 drops 6 and 8, keeping only 7.
            Assert.Equal(new double[] { 1, 2, 4, 5, 7 }, seconds);
        }

        [Fact]
        public void ApplicationStreamWithoutLinkedProductReadsTheEmptyIdProduct()
        {
            using var folder = new TempFolder();
            var path = HarvestLog.Write(folder.Path, dataDelaySeconds: 0);
            AgLVArchive archive;
            using (var file = File.OpenRead(path))
            {
                // The read stream is closed when the using block ends, before archive.Save writes
                // to the same path.
                archive = AgLVArchive.Load(file);
            }
            var stream = archive.LogFiles.Single().LogGroupList.Single().LogContextList.Single().LogDataStreamList.Single();
            stream.OperationType = AgLVOperationType.Applying;
            stream.LinkedObjects.Remove(AgLVLogDataStreamObjectType.Product);
            // The stream now has no product link, and this product is the only one with the empty
            // Guid as its ID.
            archive.Objects.Add(new AgLVObjMgmtProductApplied { Name = "Unlinked", ObjectID = Guid.Empty });
            archive.Save(path);

            using var alFileReader = new AgLVFileReader(File.OpenRead(path));
            // The field link is kept, and ALLogFile is built from it directly instead of through
            // ValidateFolder.
            var fieldId = stream.LinkedObjects[AgLVLogDataStreamObjectType.Field];
            using var summary = new Summary();
            new ALLogFile(path, alFileReader, fieldId, AgLVOperationType.Applying).Read(alFileReader, summary, new ALReaderSettings());

            var productUse = summary.Tasks.Single().Sessions.Single().Products.Single();
            Assert.Equal("Unlinked", productUse.Product.Name);
            // The stream's AreaCovered of 5000 reads back as 0.5, that is 5000 divided by 10000.
            Assert.Equal(0.5, productUse.AreaTotals.Reported);
        }

        [Fact]
        public void MarkWithoutNameReadsAsGenericLandmark()
        {
            using var folder = new TempFolder();
            var path = HarvestLog.Write(folder.Path, dataDelaySeconds: 0);
            AgLVArchive archive;
            using (var file = File.OpenRead(path))
            {
                archive = AgLVArchive.Load(file);
            }
            var mark = new AgLVObjDataMark();
            archive.Objects.Add(mark);
            // The marks stream is tied to the export's only load, and its one mark sits at the
            // harvest's start position and time.
            var marks = new AgLVLogMarksStream { LoadID = archive.Objects.OfType<AgLVObjDataLoad>().Single().ObjectID };
            marks.LogMarksSampleList.Add(new AgLVLogMarksSample { MarkID = mark.ObjectID, TimeStamp = HarvestLog.Start, Position = new AgLVGeodeticPoint(-93, 42, 300) });
            archive.LogMarksData.MarksStreamList.Add(marks);
            archive.Save(path);

            using var summary = new Summary();
            Assert.True(new ALReader().ValidateFolder(folder.Path).ReadFiles(summary));

            var landmark = summary.Fields.Single().Landmarks.Single();
            // A mark with no name reads back with the name "landmark" and the Generic type,
            // attached to the export's one field.
            Assert.Equal("landmark", landmark.Name);
            Assert.Equal(LandmarkType.Generic, landmark.Type);
        }

        [Fact]
        public void FolderWithoutExportsListsNothingAndMissingFolderGivesNoReader()
        {
            using var folder = new TempFolder();
            // The file has the .agdata extension but holds plain text. ValidateFolder must skip it
            // rather than throw.
            System.IO.File.WriteAllText(System.IO.Path.Combine(folder.Path, "broken.agdata"), "not an export");

            Assert.Empty(new ALReader().ValidateFolder(folder.Path).Files);
            // A folder that does not exist gives null instead of a reader with no files.
            Assert.Null(new ALReader().ValidateFolder(System.IO.Path.Combine(folder.Path, "missing")));
        }
    }
}
