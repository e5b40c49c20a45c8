/*
 * Builds display-card folders on disk for the plugin tests: a temp root holding one .jdl log whose
 * records are protobuf-serialized FileRecord messages, each preceded by a serialized RecordLength.
 * Callers pass their own records or get the standard set. The static SessionContext and Chunk
 * builders share SessionGuid and receiver id 7, so a chunk from Chunk fits the context from
 * SessionContext. Dispose removes the whole root, which is why tests wrap cards in using blocks.
 */
using System;
using System.Collections.Generic;
using System.IO;
using ProtoBuf;
using RallaRia.CommonDataFramework.Plugins.Protobuf.GS4_4600Plugin.CardModel.Models.Protobuf;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.GS4_4600Plugin.Tests
{
    /// <summary>
    /// Writes a small display card: one log with a header, a session context (one GPS receiver),
    /// one chunk holding that receiver's position stream, and a footer.
    /// </summary>
    public sealed class TestCard : IDisposable
    {
        /// <summary>
        /// A fixed session GUID shared by the context and by chunks meant to belong to it; tests
        /// pass another GUID to build a foreign chunk.
        /// </summary>
        public const string SessionGuid = "6f1c2a9e-2b7d-4c55-9f43-1d2e3f4a5b6c";

        public TestCard(params FileRecord[] records)
        {
            // Each card gets a fresh random folder, so cards made in parallel or left behind by a
            // failed run do not share a folder.
            CardPath = Path.Combine(Path.GetTempPath(), "gs4card-" + Guid.NewGuid().ToString("N"));
            var logFolder = Path.Combine(CardPath, "JD-Data", "log", "2024");
            Directory.CreateDirectory(logFolder);
            // An empty params array, as from new TestCard(), falls back to StandardRecords; given
            // records are written as they are, so a card may lack a header, footer or context.
            WriteLog(Path.Combine(logFolder, "Session1.jdl"), records.Length > 0 ? records : StandardRecords());
        }

        public string CardPath { get; private set; }

        /// <summary>
        /// Returns header, context, one chunk and footer in file order; each call builds new
        /// objects, so the flag WriteLog sets on them touches no other card.
        /// </summary>
        public static FileRecord[] StandardRecords()
        {
            return new[]
            {
                new FileRecord { file_record_type = EFileRecordType.FRT_FILE_HEADER, header = new FileHeader { proto_major_version = 1 } },
                new FileRecord { file_record_type = EFileRecordType.FRT_SESSION_CONTEXT, context = SessionContext() },
                new FileRecord { file_record_type = EFileRecordType.FRT_CHUNK, chunk = Chunk(SessionGuid) },
                new FileRecord { file_record_type = EFileRecordType.FRT_FILE_FOOTER, file_end_indicator = 1 }
            };
        }

        public static ProtoSessionContext SessionContext()
        {
            var equipment = new ProtoEquipmentModel();
            // Receiver id 7 is the stream id that Chunk gives its position stream.
            equipment.gps_units.Add(new ProtoGPS { id = 7 });
            return new ProtoSessionContext
            {
                proto_major_version = 1,
                session_guid = SessionGuid,
                start_time = 1700000000000,
                source_type = ESourceType.ST_GSix,
                source_serial_number = "PCGU4DA123456",
                source_software_major_version = "10",
                equipment_model = equipment,
                operations_context = new OperationsContext()
            };
        }

        /// <summary>
        /// Receiver 7 starts at 45.000000000 N, 93.000000000 W and moves twice; the first move
        /// adds 0.000001000 degrees north, the second 0.000002000 east. Each move comes 1000 ms
        /// after the one before, unless the first one's time delta is given.
        /// </summary>
        public static ProtoTimeSpaceChunk Chunk(string sessionGuid, int firstTimeDelta = 1000)
        {
            var stream = new LatLonStream
            {
                start_latitude_arcdeg_scale1E9 = 45000000000,
                start_longitude_arcdeg_scale1E9 = -93000000000,
                start_elevation_mm = 250000,
                start_heading_arcdeg_scale10 = 900,
                start_speed_m_per_sec_scale1E3 = 2000,
                start_vertical_accuracy_mm = 10,
                start_delta_distance_mm = 0,
                start_accuracy = 95,
                start_yaw_rate_arcdeg_per_sec_scale10 = 0,
                start_differential_type = EDifferentialType.DT_RTK,
                start_in_reverse = false
            };
            // Every per-sample list below holds two entries, one per move, in step with these two
            // time deltas.
            stream.time_delta_ms.AddRange(new[] { firstTimeDelta, 1000 });
            stream.latitude_delta_arcdeg_scale1E9.AddRange(new long[] { 1000, 0 });
            stream.longitude_delta_arcdeg_scale1E9.AddRange(new long[] { 0, 2000 });
            stream.elevation_delta_mm.AddRange(new[] { 0, 0 });
            stream.heading_delta_arcdeg_scale10.AddRange(new[] { 0, 0 });
            stream.speed_delta_m_per_sec_scale1E3.AddRange(new[] { 0, 0 });
            stream.vertical_accuracy_delta_mm.AddRange(new[] { 0, 0 });
            // Each move also reports 1500 mm of travelled distance.
            stream.delta_distance_delta_mm.AddRange(new[] { 1500, 1500 });
            stream.accuracy.AddRange(new[] { 0, 0 });
            stream.yaw_rate_delta_arcdeg_per_sec_scale10.AddRange(new[] { 0, 0 });
            stream.differential_type.AddRange(new[] { EDifferentialType.DT_RTK, EDifferentialType.DT_RTK });
            stream.epoch_reason.AddRange(new[] { EDataEpochReason.DER_NEW_LOCATION, EDataEpochReason.DER_NEW_LOCATION });
            stream.in_reverse.AddRange(new[] { false, false });

            // stream_type, stream_id and data_byte_array are parallel lists: index 0 of each
            // describes the one stream in this blob.
            var blob = new ProtoStreamsBlob();
            blob.stream_type.Add(E_STREAM_TYPE.ES_LAT_LON_STREAM);
            blob.stream_id.Add(7);
            blob.data_byte_array.Add(ToBytes(stream));
            // The chunk carries the stream blob as serialized bytes rather than as a nested
            // message, and starts at session offset 0 with sequence number 0.
            return new ProtoTimeSpaceChunk
            {
                session_guid = sessionGuid,
                chunk_seq_num = 0,
                delta_time_from_session_start = 0,
                streams_blob = ToBytes(blob)
            };
        }

        /// <summary>
        /// Serializes with protobuf-net and returns a copy of the buffer; the bytes carry no length
        /// prefix of their own, which is why WriteLog adds one.
        /// </summary>
        public static byte[] ToBytes<T>(T message)
        {
            using (var stream = new MemoryStream())
            {
                Serializer.Serialize(stream, message);
                return stream.ToArray();
            }
        }

        /// <summary>
        /// Each record is preceded by its length, itself a 5-byte RecordLength message.
        /// </summary>
        public static void WriteLog(string path, IEnumerable<FileRecord> records)
        {
            using (var file = File.Create(path))
            {
                foreach (var record in records)
                {
                    // Set before serializing so the flag is counted in the measured bytes; this
                    // changes the caller's record objects.
                    record.record_begin_indicator = 1;
                    var bytes = ToBytes(record);
                    // The length counts only the record's own bytes, not the prefix.
                    var length = ToBytes(new RecordLength { length = (uint)bytes.Length });
                    file.Write(length, 0, length.Length);
                    file.Write(bytes, 0, bytes.Length);
                }
            }
        }

        public void Dispose()
        {
            // Deletes recursively, removing the log folders and the file with them.
            Directory.Delete(CardPath, true);
        }
    }
}
