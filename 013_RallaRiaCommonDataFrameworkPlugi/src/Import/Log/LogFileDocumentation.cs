/*
 * Wraps one parsed log file as an import document that exposes its session, identity, field and
 * task. GetSessions builds a stream factory from the file's time-space chunks. It passes that
 * factory, the session context and the import settings to the session mapper. Field is mapped from
 * the context's field, farm and client when first read, then cached. Id is parsed from the
 * context's session GUID.
 */
using System;
using System.Collections.Generic;
using RallaRia.CommonDataFramework.ObjectModel;
using RallaRia.CommonDataFramework.ObjectModel.Log;
using RallaRia.CommonDataFramework.ObjectModel.Setup;
using RallaRia.CommonDataFramework.Plugins.Protobuf.GS4_4600Plugin.CardModel;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.GS4_4600Plugin.Import.Log
{
    public class LogFileDocumentation : IDocumentation
    {
        private readonly ILogFile _logFile;
        private readonly ISessionContextMapper _sessionContextMapper;
        private readonly IFieldMapper _fieldMapper;
        private readonly ImportSettings _importSettings;
        private readonly Task _task;
        private Field _field;

        /// <summary>
        /// Uses the default session and field mappers; the other constructor accepts replacements
        /// for both.
        /// </summary>
        public LogFileDocumentation(ILogFile logFile, ImportSettings importSettings) : this(logFile, new SessionContextMapper(), new FieldMapper(), importSettings)
        {
        }

        public LogFileDocumentation(ILogFile logFile, ISessionContextMapper sessionContextMapper, IFieldMapper fieldMapper, ImportSettings importSettings)
        {
            _logFile = logFile;
            _sessionContextMapper = sessionContextMapper;
            _fieldMapper = fieldMapper;
            _importSettings = importSettings;

            // Each instance creates a new task with a fresh random Id, so two documents over the
            // same file report different task Ids.
            _task = new Task
            {
                Name = "TaskName",
                Id = Guid.NewGuid()
            };
        }

        public void Dispose()
        {
            // Nothing to dispose
        }

        /// <summary>
        /// Returns a session for each Protobuf log file
        /// </summary>
        /// <returns>Enumeration of Session, one for each Protobuf log file</returns>
        public IEnumerable<SessionContext> GetSessions()
        {
            // This iterator body runs only when enumeration starts. Each enumeration builds a new
            // factory and maps the session again, and it yields exactly one session.
            var streamFactory = new StreamFactory(_logFile.TimeSpaceChunks);

            yield return _sessionContextMapper.Map(_logFile.SessionContext, streamFactory, _importSettings);
        }

        public Guid Id { get { return Guid.Parse(_logFile.SessionContext.session_guid); } set { } }

        public Field Field { get { return _field ?? (_field = MapField()); } set { } }

        public Task Task { get { return _task; } set { } }

        public DisplayInformation DisplayInformation { get; set; }

        private Field MapField()
        {
            return _fieldMapper.Map(
                _logFile.SessionContext.field,
                _logFile.SessionContext.farm,
                _logFile.SessionContext.client);
        }
    }
}
