using RallaRia.CommonDataFramework.Plugins.Protobuf.GS4_4600Plugin.CardModel.Models;
using System.Collections.Generic;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.GS4_4600Plugin.Export.Mappers
{
    /// <summary>
    /// Maps a CDF Client to a Card Client.
    /// </summary>
    public interface IClientMapper
    {
        /// <summary>
        /// Maps the specified client.
        /// </summary>
        /// <param name="client">The client.</param>
        /// <returns>a Card Client</returns>
        Client Map(ObjectModel.Setup.Client client);

        /// <summary>
        /// Maps the specified clients.
        /// </summary>
        /// <param name="clients">The clients.</param>
        /// <returns>A card Client</returns>
        List<Client> Map(List<ObjectModel.Setup.Client> clients);
    }
}
