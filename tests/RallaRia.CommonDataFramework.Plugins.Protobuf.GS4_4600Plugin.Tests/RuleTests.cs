/*
 * Checks the plugin's log-reading and export rules against small cards written by TestCard. Each
 * test builds records or protobuf messages in memory, passes them to CardModelFactory, LogFile or
 * a mapper, and asserts on the result. Cards live in temp folders and are removed by their using
 * blocks, and the exporter test cleans up its own folder in a finally block. SingleLog expects a
 * card to hold exactly one log file, which is what TestCard writes.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using RallaRia.CommonDataFramework.ObjectModel.Setup;
using RallaRia.CommonDataFramework.Plugins.Protobuf.GS4_4600Plugin.CardModel;
using RallaRia.CommonDataFramework.Plugins.Protobuf.GS4_4600Plugin.CardModel.Exceptions;
using RallaRia.CommonDataFramework.Plugins.Protobuf.GS4_4600Plugin.CardModel.Models.Protobuf;
using RallaRia.CommonDataFramework.Plugins.Protobuf.GS4_4600Plugin.Export;
using RallaRia.CommonDataFramework.Plugins.Protobuf.GS4_4600Plugin.Export.Mappers;
using RallaRia.CommonDataFramework.Plugins.Protobuf.GS4_4600Plugin.Import.Log;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.GS4_4600Plugin.Tests
{
    /// <summary>
    /// The rules the jobs rest on: how a log file is framed and checked, which chunks belong to a
    /// session, the two blob forms of a chunk, the times of a stream's first samples, what a field
    /// definition takes to the card, and which locator layers are written.
    /// </summary>
    public class RuleTests
    {
        /// <summary>
        /// Builds a session-context record with the shared session GUID; each call returns a new
        /// record, so two calls give two separate records with equal content.
        /// </summary>
        private static FileRecord ContextRecord()
        {
            return new FileRecord { file_record_type = EFileRecordType.FRT_SESSION_CONTEXT, context = TestCard.SessionContext() };
        }

        /// <summary>
        /// Reads the card from its root folder; Single throws unless the factory finds exactly one
        /// log, so a change in card layout fails here first.
        /// </summary>
        private static ILogFile SingleLog(TestCard card)
        {
            return new CardModelFactory().Create(card.CardPath).LogFiles.Single();
        }

        [Fact]
        public void LogFile_NeedsExactlyOneSessionContext_AndLengthsWithinTheFile()
        {
            // This chunk belongs to the card's own session, so the only fault in the second card
            // is the missing context.
            var chunk = new FileRecord { file_record_type = EFileRecordType.FRT_CHUNK, chunk = TestCard.Chunk(TestCard.SessionGuid) };
            // With no records, TestCard writes its standard header, context, chunk and footer, and
            // this test then cuts that file short.
            using (var twoContexts = new TestCard(ContextRecord(), ContextRecord()))
            using (var noContext = new TestCard(chunk))
            using (var truncated = new TestCard())
            {
                Assert.Throws<MultipleSessionContextException>(() => SingleLog(twoContexts).SessionContext);
                Assert.Throws<MissingSessionContextException>(() => SingleLog(noContext).SessionContext);

                // The log is the only .jdl file under the card folder, and the search is recursive
                // because the file sits several folders deep.
                var path = Directory.GetFiles(truncated.CardPath, "*.jdl", SearchOption.AllDirectories).Single();
                var bytes = File.ReadAllBytes(path);
                // Dropping the last 20 bytes leaves a record whose declared length runs past the
                // end of the file.
                File.WriteAllBytes(path, bytes.Take(bytes.Length - 20).ToArray());
                // ToList forces the whole sequence to be read inside the lambda; without it, an
                // error raised only while enumerating would escape Assert.Throws.
                Assert.Throws<InvalidDataException>(() => SingleLog(truncated).TimeSpaceChunks.ToList());
            }
        }

        [Fact]
        public void TimeSpaceChunks_OfAnotherSessionInTheFile_AreLeftOut()
        {
            // This chunk has the same content under a fresh random GUID and is placed before the
            // card's own chunk, so the session filter decides which chunk is kept, not the
            // position in the file.
            var other = new FileRecord { file_record_type = EFileRecordType.FRT_CHUNK, chunk = TestCard.Chunk(Guid.NewGuid().ToString()) };
            var own = new FileRecord { file_record_type = EFileRecordType.FRT_CHUNK, chunk = TestCard.Chunk(TestCard.SessionGuid) };
            using (var card = new TestCard(ContextRecord(), other, own))
            {
                var chunk = Assert.Single(SingleLog(card).TimeSpaceChunks);
                Assert.Equal(TestCard.SessionGuid, chunk.session_guid);
            }
        }

        [Fact]
        public void InMemoryChunk_IsReadAsAChunkSet_OrAsOneChunk()
        {
            // A chunk set holding two chunks is serialized as one blob; a single serialized chunk
            // is used below, and both byte forms are passed as LogFile's second argument.
            var set = new ProtoTimeSpaceChunkSet();
            set.chunks.Add(TestCard.Chunk(TestCard.SessionGuid));
            set.chunks.Add(TestCard.Chunk(TestCard.SessionGuid));
            var context = TestCard.ToBytes(TestCard.SessionContext());

            Assert.Equal(2, new LogFile(context, TestCard.ToBytes(set)).TimeSpaceChunks.Count());
            Assert.Single(new LogFile(context, TestCard.ToBytes(TestCard.Chunk(TestCard.SessionGuid))).TimeSpaceChunks);
            // A null chunk blob yields no chunks rather than an error.
            Assert.Empty(new LogFile(context, null).TimeSpaceChunks);
        }

        [Fact]
        public void WorkStates_ANegativeFirstTimeDelta_MovesTheStartStateOnly()
        {
            // A work-state stream with a start state and two samples whose time deltas are -200
            // and 50 ms.
            var stream = new StatusStream { start_workstate = new ProtoWorkStateStatus() };
            stream.time_delta_ms.AddRange(new[] { -200, 50 });
            stream.workstate.AddRange(new[] { new ProtoWorkStateStatus(), new ProtoWorkStateStatus() });
            var blob = new ProtoStreamsBlob();
            blob.stream_type.Add(E_STREAM_TYPE.ES_WORKSTATE_STREAM);
            // Stream id 3 matches the Id of the ConsolidatedWorkingState handed to the mapper.
            blob.stream_id.Add(3);
            blob.data_byte_array.Add(TestCard.ToBytes(stream));
            var chunk = new ProtoTimeSpaceChunk { delta_time_from_session_start = 1000, streams_blob = TestCard.ToBytes(blob) };

            var items = new StateItemMapper().Map(new ObjectModel.Log.ConsolidatedWorkingState { Id = 3 }, new[] { chunk });
            // The chunk offset 1000 plus -200 puts the start state at 800; the first sample stays
            // at 800 and the second adds 50 to reach 850, so the negative delta is counted once,
            // on the start state.
            Assert.Equal(new[] { 800, 800, 850 }, items.Select(i => i.SessionElapsedTime));
        }

        [Fact]
        public void FieldDefinitionExport_KeepsItsJobPrescriptionLayer()
        {
            // One operation id and one rate are enough to show whether the mapped definition
            // carries the same layer through.
            var layer = new JobPrescriptionLayer { Operation = new Operation { Id = 4 }, PrescriptionLayer = new PrescriptionLayer { GeometryCollection = new List<Geometry>(), Rates = new List<double> { 80.0 } } };
            var mapped = new FieldDefinitionMapper().Map(new List<FieldDefinition> { new FieldDefinition { JobPrescriptionLayer = layer } }).Single();
            Assert.Equal(4, mapped.JobPrescriptionLayer.Operation.Id);
            Assert.Equal(new[] { 80.0 }, mapped.JobPrescriptionLayer.PrescriptionLayer.Rates);
        }

        [Fact]
        public void VarietyLocatorExport_SkipsLayersWithoutVarieties_AndModelsWithoutLayers()
        {
            var folder = Path.Combine(Path.GetTempPath(), "gs4export-" + Guid.NewGuid().ToString("N"));
            try
            {
                // A setup model with no variety locators must not create the output folder at all.
                new VarietyLocatorVarietyLocatorObjectModelExporter().Export(new ObjectModel.ObjectModel { SetupModel = new SetupModel() }, folder);
                Assert.False(Directory.Exists(folder));

                // A locator with geometry but an empty variety list, plus a null entry: neither
                // may produce a file, yet ProductLayers must exist, or Directory.GetFiles would
                // throw.
                var bare = new VarietyLocator { Id = Guid.NewGuid(), GeometryCollection = new List<Geometry> { new Geometry() }, Varieties = new List<VarietyInfo>() };
                var model = new ObjectModel.ObjectModel { SetupModel = new SetupModel { VarietyLocator = new List<VarietyLocator> { bare, null } } };
                new VarietyLocatorVarietyLocatorObjectModelExporter().Export(model, folder);
                Assert.Empty(Directory.GetFiles(Path.Combine(folder, "ProductLayers")));
            }
            finally
            {
                // Cleanup runs even when an assertion fails, because this folder is not owned by
                // any TestCard.
                if (Directory.Exists(folder))
                {
                    Directory.Delete(folder, true);
                }
            }
        }
    }
}
