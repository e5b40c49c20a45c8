/*
 * Contract for turning ADAPT logistics fields into setup-model Field objects, as a list or singly.
 * Both overloads also take the catalog.
 */
using AgGateway.ADAPT.ApplicationDataModel.MITEVEX;
using RallaRia.CommonDataFramework.ObjectModel.Setup;
using System.Collections.Generic;

namespace RallaRia.CommonDataFramework.AdaptMapper.Import.Mappers
{
    public interface IFieldMapper
    {
        List<Field> Map(Catalog catalog, List<AgGateway.ADAPT.ApplicationDataModel.Logistics.Field> fields);

        Field Map(Catalog catalog, AgGateway.ADAPT.ApplicationDataModel.Logistics.Field fields);
    }
}
