/*
 * Builds one documentation record per ADAPT logged data entry. For each entry it resolves the
 * field from the catalog, maps the implements of its equipment configuration group, and builds a
 * task from the first referenced work item. The public Map delegates each entry to the private
 * Map, which calls the field, implement and task mappers in turn. The result is a Documentation
 * that also wraps the source logged data, catalog and documents.
 */
using System.Collections.Generic;
using System.Linq;
using AgGateway.ADAPT.ApplicationDataModel.MITEVEX;
using AgGateway.ADAPT.ApplicationDataModel.Documents;
using AgGateway.ADAPT.ApplicationDataModel.Equipment;
using AgGateway.ADAPT.ApplicationDataModel.Logistics;
using AgGateway.ADAPT.ApplicationDataModel.LoggedData;
using RallaRia.CommonDataFramework.AdaptMapper.Extensions;
using AdaptWorkItem = AgGateway.ADAPT.ApplicationDataModel.Documents.WorkItem;
using Documentation = RallaRia.CommonDataFramework.AdaptMapper.Documentation;
using IDocumentation = RallaRia.CommonDataFramework.ObjectModel.Log.IDocumentation;
using Task = RallaRia.CommonDataFramework.ObjectModel.Setup.Task;

namespace RallaRia.CommonDataFramework.AdaptMapper.Import.Mappers
{
    public class DocumentationMapper : IDocumentationMapper
    {
        private readonly IFieldMapper _fieldMapper;
        private readonly IImplementMapper _implementMapper;
        private readonly ITaskMapper _taskMapper;

        public DocumentationMapper()
            : this(new FieldMapper(), new ImplementMapper(), new TaskMapper())
        {
        }

        public DocumentationMapper(IFieldMapper fieldMapper, IImplementMapper implementMapper, ITaskMapper taskMapper)
        {
            _fieldMapper = fieldMapper;
            _implementMapper = implementMapper;
            _taskMapper = taskMapper;
        }

        public IEnumerable<IDocumentation> Map(Catalog catalog, Documents documents, IEnumerable<LoggedData> loggedData)
        {
            if (loggedData == null)
            {
                // A null logged data collection yields an empty list rather than null.
                return new List<Documentation>();
            }

            // Select is deferred, so each entry is mapped, implement mapping included, every time
            // the result is enumerated; a null entry yields a null element.
            return loggedData.Select(x => Map(catalog, documents, x));
        }

        private IDocumentation Map(Catalog catalog, Documents documents, LoggedData loggedData)
        {
            if (loggedData == null)
            {
                return null;
            }

            // SingleOrDefault throws if two catalog fields share the reference id; no match gives
            // null, which is passed on to the field mapper.
            var field = catalog.Fields.SingleOrDefault(x => x.Id.ReferenceId == loggedData.FieldId);
            FindAndMapImplements(catalog, loggedData.EquipmentConfigurationGroup);
            Task task = null;
            if (loggedData.WorkItemIds != null)
            {
                // Only the first work item id is used; when no work item matches, the task mapper
                // receives null.
                var workItem = documents.WorkItems.SingleOrDefault(x => x.Id.ReferenceId == loggedData.WorkItemIds.FirstOrDefault());
                task = _taskMapper.Map(documents, catalog, workItem);
            }

            return new Documentation(loggedData, catalog, documents)
            {
                Id = loggedData.Id.FindRallaRiaId(),
                Field = _fieldMapper.Map(catalog, field),
                Task = task
            };
        }

        /// <summary>
        /// Returns early when the group has no configurations; otherwise it resolves the implements
        /// through the catalog and hands them to the implement mapper, and nothing from that call
        /// is stored in the Documentation.
        /// </summary>
        private void FindAndMapImplements(Catalog catalog, EquipmentConfigurationGroup equipmentConfigurationGroup)
        {
            if (equipmentConfigurationGroup == null || equipmentConfigurationGroup.EquipmentConfigurations == null || !equipmentConfigurationGroup.EquipmentConfigurations.Any())
            {
                return;
            }

            var implements = equipmentConfigurationGroup.EquipmentConfigurations.GetImplements(catalog);
            _implementMapper.Map(catalog, implements);
        }
    }
}
