/*
 * Contract that turns a list of ADAPT logistics fields, given the catalog, into a list of
 * setup-model FieldDefinition objects.
 */
using AgGateway.ADAPT.ApplicationDataModel.MITEVEX;
using RallaRia.CommonDataFramework.ObjectModel.Setup;
using System.Collections.Generic;

namespace RallaRia.CommonDataFramework.AdaptMapper.Import.Mappers
{
    public interface IFieldDefinitionMapper
    {
        List<FieldDefinition> Map(Catalog catalog, List<AgGateway.ADAPT.ApplicationDataModel.Logistics.Field> fields);
    }
}
