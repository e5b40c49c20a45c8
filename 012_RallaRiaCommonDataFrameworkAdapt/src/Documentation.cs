/*
 * Wraps one ADAPT logged-data record, together with its catalog and documents, as an
 * IDocumentation. The constructor resolves the field straight away: it picks the catalog field
 * whose reference id equals the logged data's field id and maps it through the field mapper.
 * GetSessions lazily yields exactly one session context, which the session context mapper builds
 * from the same three inputs. That mapping runs again each time the sequence is enumerated. Id and
 * Task are not set here.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using AgGateway.ADAPT.ApplicationDataModel.MITEVEX;
using AgGateway.ADAPT.ApplicationDataModel.LoggedData;
using AgGateway.ADAPT.ApplicationDataModel.Logistics;
using RallaRia.CommonDataFramework.AdaptMapper.Import.Mappers;
using RallaRia.CommonDataFramework.ObjectModel.Log;
using RallaRia.CommonDataFramework.ObjectModel.Setup;
using RallaRia.CommonDataFramework.ObjectModel.Utilities.Spatial;

namespace RallaRia.CommonDataFramework.AdaptMapper
{
    public class Documentation : IDocumentation, IDisposable
    {
        private readonly LoggedData _loggedData;
        private readonly Catalog _catalog;
        private readonly Documents _documents;
        private readonly ISessionContextMapper _sessionContextMapper;
        private readonly IFieldMapper _fieldMapper;

        public Documentation(LoggedData loggedData, Catalog catalog, Documents documents) : this(loggedData, catalog, documents, new SessionContextMapper(), new FieldMapper())
        {
        }

        public Documentation(LoggedData loggedData, Catalog catalog, Documents documents, ISessionContextMapper sessionContextMapper, IFieldMapper fieldMapper)
        {
            _loggedData = loggedData;
            _catalog = catalog;
            _documents = documents;
            _sessionContextMapper = sessionContextMapper;
            _fieldMapper = fieldMapper;
            // This call must stay after the assignments above, because FindAndMapField reads
            // _catalog, _loggedData and _fieldMapper.
            Field = FindAndMapField();
            DisplayInformation = null;
        }

        public void Dispose()
        {
        }

        public IEnumerable<SessionContext> GetSessions()
        {
            yield return _sessionContextMapper.Map(_catalog, _documents, _loggedData);
        }

        private RallaRia.CommonDataFramework.ObjectModel.Setup.Field FindAndMapField()
        {
            // SingleOrDefault throws if two catalog fields share the id. If no field matches, null
            // is passed to the field mapper.
            var adaptField = _catalog.Fields.SingleOrDefault(x => x.Id.ReferenceId == _loggedData.FieldId);
            return _fieldMapper.Map(_catalog, adaptField);
        }

        public Guid Id { get; set; }

        public ObjectModel.Setup.Field Field { get; set; }

        public Task Task { get; set; }

        public DisplayInformation DisplayInformation { get; set; }
    }
}
