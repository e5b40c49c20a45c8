/*
 * Contract that reads one ADAPT implement configuration into setup-model ImplementOffsets; it
 * takes no catalog.
 */
using AgGateway.ADAPT.ApplicationDataModel.Equipment;
using RallaRia.CommonDataFramework.ObjectModel.Setup;

namespace RallaRia.CommonDataFramework.AdaptMapper.Import.Mappers
{
    public interface IImplementOffsetsMapper
    {
        ImplementOffsets Map(ImplementConfiguration implementConfiguration);
    }
}
