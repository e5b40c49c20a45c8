using AgGateway.ADAPT.ApplicationDataModel.Equipment;
using RallaRia.Representation.RepresentationSystem;

namespace RallaRia.CommonDataFramework.AdaptMapper.Export.Mappers
{
    /// <summary>
    /// Maps an internal connection type into an exchange connector type.
    /// </summary>
    public interface IConnectorTypeMapper
    {
        ConnectorTypeEnum Map(DefinedTypeValue connectionType);
    }
}
