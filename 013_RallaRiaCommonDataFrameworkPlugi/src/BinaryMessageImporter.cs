/*
 * Imports one binary chunk, together with its session context, into a data model that holds a
 * single object model. The bytes are wrapped as log files. The documentation mapper turns those
 * log files into documentation under the given import settings. The result is placed in a new
 * ObjectModel inside a new DataModel.
 */
using System.Collections.Generic;
using RallaRia.CommonDataFramework.ObjectModel;
using RallaRia.CommonDataFramework.ObjectModel.Log;
using RallaRia.CommonDataFramework.Plugins.Protobuf.GS4_4600Plugin.CardModel;
using RallaRia.CommonDataFramework.Plugins.Protobuf.GS4_4600Plugin.Import.Log;
using IObjectModel = RallaRia.CommonDataFramework.ObjectModel.IObjectModel;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.GS4_4600Plugin
{
    public class BinaryMessageImporter : IBlobImporter
    {
        private readonly IDocumentationMapper _documentationMapper;

        public BinaryMessageImporter()
            : this(new DocumentationMapper())
        {
        }

        public BinaryMessageImporter(IDocumentationMapper documentationMapper)
        {
            _documentationMapper = documentationMapper;
        }

        /// <summary>
        /// Every call returns a fresh DataModel with exactly one object model, whose Documentation
        /// is whatever the mapper produced, including null.
        /// </summary>
        public IDataModel Import(byte[] sessionContext, byte[] dataChunk, ImportSettings importSettings = null)
        {
            var logFiles = CreateLogFile(sessionContext, dataChunk);

            var documentations = _documentationMapper.Map(logFiles, importSettings);

            var objectModel = new ObjectModel.ObjectModel
            {
                Documentation = documentations
            };

            var dataModel = new DataModel
            {
                ObjectModels = new List<IObjectModel> {objectModel}
            };

            return dataModel;
        }

        public IDataModel Import(byte[] sessionContext, List<byte[]> dataChunks, ImportSettings importSettings = null)
        {
            throw new System.NotImplementedException();
        }

        /// <summary>
        /// Virtual so that subclasses can supply different log files; by default it yields a single
        /// LogFile built from both arrays.
        /// </summary>
        public virtual IEnumerable<ILogFile> CreateLogFile(byte[] sessionContext, byte[] dataChunk)
        {
            return new[] {new LogFile(sessionContext, dataChunk)};
        }
    }
}
