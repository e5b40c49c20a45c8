using System.Collections.Generic;
using AgGateway.ADAPT.ApplicationDataModel.Representations;
using RallaRia.CommonDataFramework.ObjectModel.Setup;

namespace RallaRia.CommonDataFramework.AdaptMapper.Export.Converters
{
    /// <summary>
    /// Converts internal machine and implement types into exchange device classifications.
    /// </summary>
    public interface IOutOfBoxConverter
    {
        EnumeratedValue ConvertImplementType(ImplementType implementType);
        EnumeratedValue ConvertMachineType(MachineType machineType);
        void ConvertMachineTypes(IEnumerable<MachineType> machineTypes);
    }
}
