/*
 * Converts framework clients into ADAPT growers in a catalog, returning the catalog's existing
 * grower when one already carries the client's id. Otherwise it creates a grower with the client's
 * name and a unique id from the client's Guid, then adds it to the catalog.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using AgGateway.ADAPT.ApplicationDataModel.MITEVEX;
using AgGateway.ADAPT.ApplicationDataModel.Logistics;
using RallaRia.CommonDataFramework.AdaptMapper.Extensions;
using RallaRia.CommonDataFramework.ObjectModel.Setup;

namespace RallaRia.CommonDataFramework.AdaptMapper.Export.Mappers
{
    public class GrowerMapper : IGrowerMapper
    {
        private readonly IUniqueIdMapper _uniqueIdMapper;

        public GrowerMapper() : this(new UniqueIdMapper())
        {
        }

        public GrowerMapper(IUniqueIdMapper uniqueIdMapper)
        {
            _uniqueIdMapper = uniqueIdMapper;
        }

        /// <summary>
        /// A null list gives null, and null clients map to null entries that stay in the result.
        /// </summary>
        public List<Grower> Map(List<Client> clients, Catalog catalog)
        {
            return clients?.Select(c => Map(c, catalog)).ToList();
        }

        public Grower Map(Client client, Catalog catalog)
        {
            if (client == null) { return null; }
            // Single throws unless exactly one catalog grower matches the id string.
            if (catalog.Growers.Select(x => x.Id.FindRallaRiaId()).ToList().Contains(client.Id))
            {
                return catalog.Growers.Single(x => x.Id.IsMatchingId(client.Id.ToString()));
            }

            var grower = new Grower()
            {
                Name = client.Name
            };

            grower.Id.UniqueIds.Add(_uniqueIdMapper.Map<Guid>(client.Id));

            catalog.AddToCollection(grower, null);
            return grower;
        }
    }
}
