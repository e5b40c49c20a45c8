/*
 * Maps ADAPT farms to farms. Each farm gets the client mapped from the catalog grower whose
 * reference id matches its GrowerId, and a last-modified time taken from its time scopes.
 */
using System.Collections.Generic;
using System.Linq;
using AgGateway.ADAPT.ApplicationDataModel.MITEVEX;
using AgGateway.ADAPT.ApplicationDataModel.Logistics;
using RallaRia.CommonDataFramework.AdaptMapper.Extensions;
using AdaptFarm = AgGateway.ADAPT.ApplicationDataModel.Logistics.Farm;
using Farm = RallaRia.CommonDataFramework.ObjectModel.Setup.Farm;

namespace RallaRia.CommonDataFramework.AdaptMapper.Import.Mappers
{
    public class FarmMapper : IFarmMapper
    {
        private readonly IClientMapper _clientMapper;

        public FarmMapper()
            : this(new ClientMapper())
        {
        }

        public FarmMapper(IClientMapper clientMapper)
        {
            _clientMapper = clientMapper;
        }

        public List<Farm> Map(Catalog catalog, List<AdaptFarm> farms)
        {
            if (farms == null)
            {
                return null;
            }

            // Skipped farms stay in the list as null elements, so the result has the same count as
            // the input; a null input list gives null, not an empty list.
            return farms.Select(x => Map(catalog, x)).ToList();
        }

        public Farm Map(Catalog catalog, AdaptFarm farm)
        {
            // A farm without an id resolvable by FindRallaRiaId is skipped by returning null.
            if (farm == null || farm.Id.FindRallaRiaId() == System.Guid.Empty)
            {
                return null;
            }

            // No matching grower passes null to the client mapper; duplicate grower reference ids
            // make SingleOrDefault throw.
            var grower = catalog.Growers.SingleOrDefault(x => x.Id.ReferenceId == farm.GrowerId);
            var timeScopes = farm.TimeScopes;

            return new Farm
            {
                Id = farm.Id.FindRallaRiaId(),
                Name = farm.Description,
                Client = _clientMapper.Map(grower),
                LastModified = timeScopes.GetLastModified()
            };
        }
    }
}
