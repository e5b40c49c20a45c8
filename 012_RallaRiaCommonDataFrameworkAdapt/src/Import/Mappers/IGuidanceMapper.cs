/*
 * Contract that builds one Guidance from the catalog and a list of setup-model Field objects
 * rather than ADAPT fields.
 */
using AgGateway.ADAPT.ApplicationDataModel.MITEVEX;
using RallaRia.CommonDataFramework.ObjectModel.Setup;
using System.Collections.Generic;

namespace RallaRia.CommonDataFramework.AdaptMapper.Import.Mappers
{
    public interface IGuidanceMapper
    {
        Guidance Map(Catalog catalog, List<Field> fields);
    }
}
