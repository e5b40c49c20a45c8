/*
 * Contract that yields a Log-namespace Offset either from an ADAPT reference point or from a whole
 * machine configuration.
 */
using AgGateway.ADAPT.ApplicationDataModel.Equipment;
using RallaRia.CommonDataFramework.ObjectModel.Log;

namespace RallaRia.CommonDataFramework.AdaptMapper.Import.Mappers
{
    public interface IOffsetMapper
    {
        Offset Map(ReferencePoint referencePoint);
        Offset Map(MachineConfiguration machineConfiguration);
    }
}
