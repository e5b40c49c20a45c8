/*
 * Reads protobuf log data from a file on disk, or from two in-memory byte arrays when no path is
 * given. In file mode the file is a sequence of records: a 5-byte RecordLength message followed by
 * a FileRecord of that length. ReadAll streams the records of one type. SessionContext caches the
 * single session-context record, and TimeSpaceChunks uses it to keep only chunks with the same
 * session_guid. In blob mode, the arrays are decoded directly.
 */
using System;
using System.IO;
using System.Linq;
using System.Collections.Generic;
using RallaRia.CommonDataFramework.Plugins.Protobuf.GS4_4600Plugin.CardModel.Exceptions;
using RallaRia.CommonDataFramework.Plugins.Protobuf.GS4_4600Plugin.CardModel.Models.Protobuf;
using RallaRia.CommonDataFramework.Plugins.Protobuf.GS4_4600Plugin.CardModel.Serializers;
using ProtoBuf;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.GS4_4600Plugin.CardModel
{
    public class LogFile : ILogFile
    {
        /// <summary>
        /// The size of every length prefix. It is used both to read the prefix and to decide when
        /// the stream is at its end.
        /// </summary>
        private const int RecordLengthSize = 5;

        /// <summary>
        /// Filled on the first read of SessionContext and reused after that.
        /// </summary>
        private ProtoSessionContext _sessionContext;
        private readonly byte[] _blobSessionContext;
        private readonly byte[] _blobDataChunk;
        
        public string LogFilePath { get; private set; }
        public ProtoSessionContext SessionContext
        {
            get { return _sessionContext ?? (_sessionContext = ReadSessionContext()); }
        }
        public IEnumerable<ProtoTimeSpaceChunk> TimeSpaceChunks {
            get 
            {
                // Neither a path nor a chunk blob exists, so no chunks are returned.
                if(LogFilePath == null && _blobDataChunk == null)
                    return Enumerable.Empty<ProtoTimeSpaceChunk>();

                if (LogFilePath == null && _blobDataChunk != null)
                {
                    try
                    {
                        // First tries to read the blob as a set of chunks. On ProtoException it
                        // decodes the blob again as one chunk and returns it in a one-element
                        // list.
                        return ProtobufSerializer.Deserialize<ProtoTimeSpaceChunkSet>(_blobDataChunk).chunks;
                    }
                    catch(ProtoException)
                    {
                        var protoTimeSpaceChunk = ProtobufSerializer.Deserialize<ProtoTimeSpaceChunk>(_blobDataChunk);
                        return new List<ProtoTimeSpaceChunk> { protoTimeSpaceChunk };
                    }
                }
                
                // Lazy: each enumeration reopens the file. The first session_guid comparison reads
                // the whole file once more to load the session context.
                return ReadAll<ProtoTimeSpaceChunk>(EFileRecordType.FRT_CHUNK)
                    .Where(s => s.session_guid == SessionContext.session_guid);
            }
        }

        public LogFile(string logFilePath)
        {
            LogFilePath = logFilePath;
        }

        /// <summary>
        /// LogFilePath stays null, which puts every reader in blob mode.
        /// </summary>
        public LogFile(byte[] blobSessionContext, byte[] blobDataChunk) 
        {
            _blobSessionContext = blobSessionContext;
            _blobDataChunk = blobDataChunk;
        }
        
        private ProtoSessionContext ReadSessionContext()
        {
            if (LogFilePath != null)
            {
                return ReadSessionContextFromFile();
            }

            return ReadSessionContextFromBlob();
        }

        private ProtoSessionContext ReadSessionContextFromBlob()
        {
            return ProtobufSerializer.Deserialize<ProtoSessionContext>(_blobSessionContext);
        }
        
        private ProtoSessionContext ReadSessionContextFromFile()
        {
            // ToList reads the file to its end, so every session-context record is counted.
            var sessionContexts = ReadAll<ProtoSessionContext>(EFileRecordType.FRT_SESSION_CONTEXT).ToList();

            // Exactly one session context is required; two or more, or none, throw.
            if (sessionContexts.Count > 1)
            {
                throw new MultipleSessionContextException(LogFilePath);
            }

            if (!sessionContexts.Any())
            {
                throw new MissingSessionContextException(LogFilePath);
            }

            return sessionContexts.First();
        }

        /// <summary>
        /// An iterator: the file opens when enumeration starts and closes when it ends or is
        /// disposed. Records of other types are read and skipped.
        /// </summary>
        private IEnumerable<T> ReadAll<T>(EFileRecordType recordType) where T : class
        {
            using (var stream = File.OpenRead(LogFilePath))
            {
                while (!IsEndOfStream(stream))
                {
                    var fileRecord = ReadNextFileRecord(stream);

                    if (fileRecord.file_record_type == recordType)
                    {
                        yield return GetValue<T>(fileRecord, recordType);
                    }
                }
            }
        }

        /// <summary>
        /// Stops when 5 or fewer bytes remain. With Length 100, position 95 gives 100 ≥ 100 and
        /// stops; position 94 goes on.
        /// </summary>
        private static bool IsEndOfStream(Stream stream) { return stream.Position + RecordLengthSize >= stream.Length; }

        private static FileRecord ReadNextFileRecord(Stream stream)
        {
            RecordLength recordLength = ReadNextRecordLength(stream);

            // The length is checked before the buffer is allocated. With 40 bytes left and a
            // length of 50, InvalidDataException is thrown.
            var length = (long)recordLength.length.Value;
            if (length < 0 || length > stream.Length - stream.Position)
            {
                throw new InvalidDataException("Record length exceeds the remaining size of the log file.");
            }

            var messageBuffer = new byte[(int)length];
            stream.Read(messageBuffer, 0, (int)length);
            return ProtobufSerializer.Deserialize<FileRecord>(messageBuffer);
        }

        private static RecordLength ReadNextRecordLength(Stream stream)
        {
            var recordLengthBuff = new byte[RecordLengthSize];
            stream.Read(recordLengthBuff, 0, RecordLengthSize);
            // The prefix is itself a protobuf message, decoded from exactly RecordLengthSize
            // bytes.
            RecordLength recordLength = ProtobufSerializer.Deserialize<RecordLength>(recordLengthBuff);
            return recordLength;
        }

        private static T GetValue<T>(FileRecord record, EFileRecordType recordType) where T : class
        {
            // Picks the FileRecord field that matches the type. The as cast gives null when that
            // field is not a T. Header and footer give null, and any other type throws.
            switch (recordType)
            {
                case EFileRecordType.FRT_SESSION_CONTEXT:
                    return record.context as T;
                case EFileRecordType.FRT_CHUNK:
                    return record.chunk as T;
                case EFileRecordType.FRT_FILE_HEADER:
                    return null;
                case EFileRecordType.FRT_FILE_FOOTER:
                    return null;
                default:
                    throw new ArgumentOutOfRangeException("recordType");
            }
        }
    }
}
