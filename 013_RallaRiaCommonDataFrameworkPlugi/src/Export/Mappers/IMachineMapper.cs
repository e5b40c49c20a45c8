using RallaRia.CommonDataFramework.Plugins.Protobuf.GS4_4600Plugin.CardModel.Models;
using System.Collections.Generic;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.GS4_4600Plugin.Export.Mappers
{
    /// <summary>
    /// Maps a CDF Machine to a Card Machine
    /// </summary>
    public interface IMachineMapper
    {
        /// <summary>
        /// Maps the specified machine.
        /// </summary>
        /// <param name="machine">The machine.</param>
        /// <returns></returns>
        Machine Map(ObjectModel.Setup.Machine machine);

        /// <summary>
        /// Maps a collection of machines.
        /// </summary>
        /// <param name="cdfMachines">The machines.</param>
        /// <returns></returns>
        IEnumerable<Machine> Map(IEnumerable<ObjectModel.Setup.Machine> cdfMachines);
    }
}
