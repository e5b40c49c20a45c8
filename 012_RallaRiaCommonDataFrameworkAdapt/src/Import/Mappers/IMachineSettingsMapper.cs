/*
 * Contract that turns one ADAPT machine configuration into setup-model MachineSettings. Here the
 * catalog comes second, not first.
 */
using AgGateway.ADAPT.ApplicationDataModel.MITEVEX;
using AgGateway.ADAPT.ApplicationDataModel.Equipment;
using RallaRia.CommonDataFramework.ObjectModel.Setup;

namespace RallaRia.CommonDataFramework.AdaptMapper.Import.Mappers
{
    public interface IMachineSettingsMapper
    {
        MachineSettings Map(MachineConfiguration machineConfiguration, Catalog catalog);
    }
}
