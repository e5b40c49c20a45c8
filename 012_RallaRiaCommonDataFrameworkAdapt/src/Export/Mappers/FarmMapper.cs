/*
 * Maps framework farms and clients to ADAPT farms and registers them in the shared catalog. A
 * framework farm is first looked up in catalog.Farms by its id, so mapping the same farm again
 * returns the stored farm instead of adding a duplicate. Otherwise a new farm gets a description,
 * a grower reference from the grower mapper, a modification time scope and a unique id before it
 * is added. The client overload builds a farm without that lookup.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using AgGateway.ADAPT.ApplicationDataModel.MITEVEX;
using AgGateway.ADAPT.ApplicationDataModel.Logistics;
using RallaRia.CommonDataFramework.AdaptMapper.Extensions;
using RallaRia.CommonDataFramework.ObjectModel.Setup;
using Farm = AgGateway.ADAPT.ApplicationDataModel.Logistics.Farm;

namespace RallaRia.CommonDataFramework.AdaptMapper.Export.Mappers
{
    public class FarmMapper : IFarmMapper
    {
        private readonly IUniqueIdMapper _uniqueIdMapper;
        private readonly IGrowerMapper _growerMapper;
        private readonly ITimeScopeMapper _timeScopeMapper;

        public FarmMapper()
            : this(new UniqueIdMapper(), new GrowerMapper(), new TimeScopeMapper())
        {
        }

        public FarmMapper(IUniqueIdMapper uniqueIdMapper, IGrowerMapper growerMapper, ITimeScopeMapper timeScopeMapper)
        {
            _uniqueIdMapper = uniqueIdMapper;
            _growerMapper = growerMapper;
            _timeScopeMapper = timeScopeMapper;
        }

        /// <summary>
        /// A null list gives null rather than an empty list. Null entries map to null and stay in
        /// the result.
        /// </summary>
        public List<Farm> Map(List<ObjectModel.Setup.Farm> farms, Catalog catalog)
        {
            if (farms == null)
            {
                return null;
            }
            return farms.Select(x => Map(x, catalog)).ToList();
        }

        public Farm Map(ObjectModel.Setup.Farm cdfFarm, Catalog catalog)
        {
            if (cdfFarm == null)
            {
                return null;
            }

            // Compares the id that FindRallaRiaId extracts from each catalog farm with cdfFarm.Id.
            // On a hit, Single fetches that farm by calling IsMatchingId with the id's string
            // form. This reuse matters because LoggedDataMapper maps the same session farm once in
            // its setup pass and again per session.
            if (catalog.Farms.Select(x => x.Id.FindRallaRiaId()).ToList().Contains(cdfFarm.Id))
            {
                return catalog.Farms.Single(x => x.Id.IsMatchingId(cdfFarm.Id.ToString()));
            }

            var adaptFarm = new Farm
            {
                Description = cdfFarm.Name,
                GrowerId = FindAndMapGrower(catalog, cdfFarm.Client),
                TimeScopes = FindAndMapTimeScope(cdfFarm.LastModified, catalog)
            };

            // The unique id is added before AddToCollection, so the lookup above can find this
            // farm on later calls.
            adaptFarm.Id.UniqueIds.Add(_uniqueIdMapper.Map<Guid>(cdfFarm.Id));
            catalog.AddToCollection(adaptFarm);

            return adaptFarm;
        }

        /// <summary>
        /// Wraps the modification time scope in a list. When the time scope mapper returns null,
        /// the farm gets an empty list instead.
        /// </summary>
        private List<AgGateway.ADAPT.ApplicationDataModel.Common.TimeScope> FindAndMapTimeScope(DateTime lastModified, Catalog catalog)
        {
            var modified = _timeScopeMapper.Map(lastModified, catalog, AgGateway.ADAPT.ApplicationDataModel.Common.DateContextEnum.Modification);
            if (modified == null)
            {
                return new List<AgGateway.ADAPT.ApplicationDataModel.Common.TimeScope>();
            }
            return new List<AgGateway.ADAPT.ApplicationDataModel.Common.TimeScope>()
            {
                modified
            };
        }

        /// <summary>
        /// Builds a farm from a client alone, with no description or time scopes and a unique id
        /// made from Guid.Empty. It does not search existing farms, so each non-null client adds
        /// another farm to the catalog.
        /// </summary>
        public Farm Map(Client cdfClient, Catalog catalog)
        {
            if (cdfClient == null)
            {
                return null;
            }

            var adaptFarm = new Farm();
            adaptFarm.Id.UniqueIds.Add(_uniqueIdMapper.Map<Guid>(Guid.Empty));
            adaptFarm.GrowerId = FindAndMapGrower(catalog, cdfClient);
            catalog.AddToCollection(adaptFarm);
            return adaptFarm;
        }

        /// <summary>
        /// Returns the mapped grower's reference id, or null when the grower mapper returns no
        /// grower.
        /// </summary>
        private int? FindAndMapGrower(Catalog catalog, Client client)
        {
            var adaptGrower = _growerMapper.Map(client, catalog);
            return adaptGrower?.Id.ReferenceId;
        }
    }
}
