/*
 * Turns ADAPT growers into clients that carry the grower's name and the id found by
 * FindRallaRiaId. Null input yields null for both the list and a single grower, and a null grower
 * inside a list becomes a null entry.
 */
using System.Collections.Generic;
using System.Linq;
using AgGateway.ADAPT.ApplicationDataModel.Logistics;
using RallaRia.CommonDataFramework.AdaptMapper.Extensions;
using RallaRia.CommonDataFramework.ObjectModel.Setup;

namespace RallaRia.CommonDataFramework.AdaptMapper.Import.Mappers
{
    public class ClientMapper : IClientMapper
    {
        public List<Client> Map(List<Grower> growers)
        {
            if (growers == null) return null;

            return growers.Select(Map).ToList();
        }

        public Client Map(Grower grower)
        {
            if (grower == null) return null;
            var client = new Client { Id = grower.Id.FindRallaRiaId(), Name = grower.Name };
            return client;
        }
    }
}
