/*
 * Wraps each ADAPT field, after mapping it with the field mapper, in a FieldDefinition that has a
 * zero planned area and empty notes.
 */
using System.Collections.Generic;
using System.Linq;
using AgGateway.ADAPT.ApplicationDataModel.MITEVEX;
using AgGateway.ADAPT.ApplicationDataModel.Logistics;
using RallaRia.CommonDataFramework.AdaptMapper.Extensions;
using RallaRia.Representation.RepresentationSystem;
using FieldDefinition = RallaRia.CommonDataFramework.ObjectModel.Setup.FieldDefinition;
using JDField = RallaRia.CommonDataFramework.ObjectModel.Setup.Field;

namespace RallaRia.CommonDataFramework.AdaptMapper.Import.Mappers
{
    public class FieldDefinitionMapper : IFieldDefinitionMapper
    {
        private readonly IFieldMapper _fieldMapper;

        public FieldDefinitionMapper()
            : this(new FieldMapper())
        {
        }

        public FieldDefinitionMapper(IFieldMapper fieldMapper)
        {
            _fieldMapper = fieldMapper;
        }

        public List<FieldDefinition> Map(Catalog catalog, List<AgGateway.ADAPT.ApplicationDataModel.Logistics.Field> fields)
        {
            if (fields == null)
            {
                // A null list yields an empty list, so callers never receive null here.
                return new List<FieldDefinition>();
            }

            return fields.Select(x => Map(catalog, x)).ToList();
        }

        private FieldDefinition Map(Catalog catalog, AgGateway.ADAPT.ApplicationDataModel.Logistics.Field field)
        {
            // A null field still reaches the field mapper, and the definition carries whatever
            // that mapper returns.
            var jdField = _fieldMapper.Map(catalog, field);

            // The planned area is not read from the field: it is always 0 in "ac" under the
            // vrSpatialFieldArea domain id, and Notes is always an empty string.
            return new FieldDefinition
            {
                Field = jdField,
                PlannedFieldArea = new VariableNumber(RepresentationInstanceList.vrSpatialFieldArea.DomainId,"ac",0),
                Notes = ""
            };
        }
    }
}
