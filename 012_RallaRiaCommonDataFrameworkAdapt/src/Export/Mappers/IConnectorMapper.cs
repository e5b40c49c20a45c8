using AgGateway.ADAPT.ApplicationDataModel.MITEVEX;
using AgGateway.ADAPT.ApplicationDataModel.Equipment;
using RallaRia.Representation.RepresentationSystem;

namespace RallaRia.CommonDataFramework.AdaptMapper.Export.Mappers
{
    /// <summary>
    /// Creates the connector of a machine or implement configuration for a hitch type.
    /// </summary>
    public interface IConnectorMapper
    {
        Connector Map(Catalog catalog, DefinedTypeValue hitchType, MachineConfiguration machineConfiguration);
        Connector Map(Catalog catalog, DefinedTypeValue hitchType, ImplementConfiguration implementConfiguration);
    }
}
