/*
 * Builds one documentation object per log file. Each one gets the field, farm and client from that
 * file's session context, plus the display information for the source.
 */
namespace RallaRia.CommonDataFramework.Plugins.Protobuf.GS4_4600Plugin.Import.Log
{
    using System.Collections.Generic;
    using System.Linq;
    using CardModel;
    using ObjectModel;
    using ObjectModel.Log;

    public class DocumentationMapper : IDocumentationMapper
    {
        private readonly IFieldMapper _fieldMapper;
        private readonly IDisplayInformationMapper _displayInformationMapper;

        public DocumentationMapper()
            : this(new FieldMapper(), new DisplayInformationMapper())
        {
        }

        public DocumentationMapper(IFieldMapper fieldMapper, IDisplayInformationMapper displayInformationMapper)
        {
            _fieldMapper = fieldMapper;
            _displayInformationMapper = displayInformationMapper;
        }

        /// <summary>
        /// A null sequence gives an empty list, and null files are dropped. The result is deferred,
        /// so each enumeration maps the files again and creates new documentation objects.
        /// </summary>
        public IEnumerable<IDocumentation> Map(IEnumerable<ILogFile> logFiles, ImportSettings importSettings)
        {
            if (logFiles == null)
            {
                return new List<IDocumentation>();
            }

            return
                logFiles
                    .Select(x => Map(x, importSettings))
                    .Where(d => d != null);
        }

        private IDocumentation Map(ILogFile logFile, ImportSettings importSettings)
        {
            if (logFile == null)
            {
                return null;
            }
            // The session context must be present, because the field, farm and client are all read
            // from it.
            var sessionContext = logFile.SessionContext;
            
            return new LogFileDocumentation(logFile, importSettings)
            {
                Field = _fieldMapper.Map(sessionContext.field, sessionContext.farm, sessionContext.client),
                DisplayInformation = _displayInformationMapper.Map(logFile)
             };
        }
    }
}
