// Stand-in for the display maker's archive reader (AgLVFileReader): it opens an archive written
// by this stand-in (see AgLVArchive) and serves its objects, logged data and field files.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.Json;
using System.Threading;

using AgLeader.VersaComponent.BaseTypes;

namespace AgLeader.VersaComponent
{
    /// <summary>Working folder the maker's reader unpacks into; this stand-in needs none.</summary>
    public class AgLVTemporaryDirectory
    {
    }

    public class AgLVFileReader : IDisposable
    {
        private readonly Stream _stream;
        private readonly List<AgLVErrorItem> _errors = new List<AgLVErrorItem>();
        private AgLVArchive _archive = new AgLVArchive();
        private Dictionary<Guid, AgLVObjBase> _objects = new Dictionary<Guid, AgLVObjBase>();

        public AgLVFileReader(FileStream stream)
        {
            _stream = stream;
        }

        public bool ReadSuccessful { get; private set; }

        public IEnumerable<AgLVErrorItem> ReadFileErrorList => _errors;

        public IEnumerable<AgLVLogFile> LogFileList => _archive.LogFiles;

        public AgLVLogMarksData LogMarksData => _archive.LogMarksData;

        public IEnumerable<AgLVBoundaryFile> BoundaryFileList => _archive.BoundaryFiles;

        public IEnumerable<AgLVPatternFile> PatternFileList => _archive.PatternFiles;

        public IEnumerable<AgLVPatternGroupFile> PatternGroupFileList => _archive.PatternGroupFiles;

        public IEnumerable<AgLVHeadlandsFile> HeadlandsFileList => _archive.HeadlandsFiles;

        public bool ReadFile()
        {
            return ReadFile(CancellationToken.None, null);
        }

        /// <summary>
        /// Parses the stream from its start; on a stream that is not an archive the lists stay
        /// empty and an error is listed.
        /// </summary>
        public bool ReadFile(CancellationToken cancellationToken, AgLVTemporaryDirectory temporaryDirectory)
        {
            if (cancellationToken.IsCancellationRequested)
            {
                throw new CanceledException();
            }

            _errors.Clear();
            ReadSuccessful = false;
            try
            {
                _stream.Position = 0;
                _archive = AgLVArchive.Load(_stream) ?? new AgLVArchive();
                _objects = new Dictionary<Guid, AgLVObjBase>();
                foreach (var obj in _archive.Objects)
                {
                    _objects[obj.ObjectID] = obj;
                }

                Link();
                ReadSuccessful = true;
            }
            catch (JsonException ex)
            {
                _archive = new AgLVArchive();
                _errors.Add(new AgLVErrorItem(AgLVErrorTypesEnum.kFileReadError, ex.Message));
            }

            return ReadSuccessful;
        }

        public AgLVObjBase FindObject(Guid objectId)
        {
            return _objects.TryGetValue(objectId, out var obj) ? obj : null;
        }

        public AgLVObjBase FindObject(Guid objectId, AgLVObjectType objectType)
        {
            var obj = FindObject(objectId);
            return obj != null && obj.ObjectType == objectType ? obj : null;
        }

        /// <summary>Objects of the type; Product stands for every kind of product.</summary>
        public IEnumerable<AgLVObjBase> FindListOfObjects(AgLVObjectType objectType)
        {
            return _archive.Objects.Where(o => o.ObjectType == objectType || (objectType == AgLVObjectType.Product && o is AgLVObjMgmtProduct));
        }

        public void Close()
        {
            _stream.Close();
        }

        public void Dispose()
        {
            Close();
        }

        /// <summary>Sets the back references the file does not store.</summary>
        private void Link()
        {
            foreach (var logGroup in _archive.LogFiles.SelectMany(f => f.LogGroupList))
            {
                foreach (var context in logGroup.LogContextList)
                {
                    context.LogGroup = logGroup;
                    context.Reader = this;
                    foreach (var stream in context.LogDataStreamList)
                    {
                        stream.LogContext = context;
                    }
                }
            }

            foreach (var sample in _archive.LogMarksData.MarksStreamList.SelectMany(s => s.LogMarksSampleList))
            {
                sample.Reader = this;
            }
        }
    }
}
