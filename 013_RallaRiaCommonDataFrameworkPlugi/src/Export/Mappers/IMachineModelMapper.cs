using RallaRia.CommonDataFramework.Plugins.Protobuf.GS4_4600Plugin.CardModel.Models;
using System.Collections.Generic;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.GS4_4600Plugin.Export.Mappers
{
    /// <summary>
    /// Maps a CDF Machine to a Card MachineModel.
    /// </summary>
    public interface IMachineModelMapper
    {
        /// <summary>
        /// Maps the specified machine models.
        /// </summary>
        /// <param name="machineModels">The machine models.</param>
        /// <returns></returns>
        IEnumerable<MachineModel> Map(IEnumerable<ObjectModel.Setup.MachineModel> machineModels);

        /// <summary>
        /// Maps the specified machine model.
        /// </summary>
        /// <param name="machineModel">The machine model.</param>
        /// <returns></returns>
        MachineModel Map(ObjectModel.Setup.MachineModel machineModel);
    }
}
