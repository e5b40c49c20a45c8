/*
 * Contract that turns one ADAPT implement configuration, given the catalog, into a setup-model
 * ImplementDefinition.
 */
using AgGateway.ADAPT.ApplicationDataModel.MITEVEX;
using AgGateway.ADAPT.ApplicationDataModel.Equipment;
using RallaRia.CommonDataFramework.ObjectModel.Setup;

namespace RallaRia.CommonDataFramework.AdaptMapper.Import.Mappers
{
    public interface IImplementDefinitionMapper
    {
       ImplementDefinition Map(Catalog catalog, ImplementConfiguration implementConfiguration);
    }
}
