using System.Collections.Generic;
using RallaRia.CommonDataFramework.Plugins.Protobuf.GS4_4600Plugin.CardModel.Models;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.GS4_4600Plugin.Export.Mappers
{
    /// <summary>
    /// Maps a CDF MachineType to a Card MachineType.
    /// </summary>
    public interface IMachineTypeMapper
    {
        /// <summary>
        /// Maps the specified machine types.
        /// </summary>
        /// <param name="machineTypes">The machine types.</param>
        /// <returns></returns>
        IEnumerable<MachineType> Map(IEnumerable<ObjectModel.Setup.MachineType> machineTypes);

        /// <summary>
        /// Maps the specified machine type.
        /// </summary>
        /// <param name="machineType">Type of the machine.</param>
        /// <returns></returns>
        MachineType Map(ObjectModel.Setup.MachineType machineType);
    }
}
