/*
 * Converts setup-model boundaries into card-model Boundary objects. Each boundary starts as the
 * object built by the spatial item mapper. It then gets its boundary type by enum name, its
 * attribute list and headland groups from their mappers, and a tagged entity resolved by runtime
 * type to the field, farm or client mapper. Unlike the AB mappers, the single-boundary Map is
 * public, so callers can convert one boundary directly.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using RallaRia.CommonDataFramework.Plugins.Protobuf.GS4_4600Plugin.CardModel.Models;
using ODM = RallaRia.CommonDataFramework.ObjectModel.Setup;
using PM = RallaRia.CommonDataFramework.Plugins.Protobuf.GS4_4600Plugin.CardModel.Models;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.GS4_4600Plugin.Export.Mappers
{
    public class BoundaryMapper : IBoundaryMapper
    {
        private readonly ISpatialItemMapper _spatialItemMapper;
        private readonly IBoundaryAttributeMapper _boundaryAttributeMapper;
        private readonly IClientMapper _clientMapper;
        private readonly IFarmMapper _farmMapper;
        private readonly IFieldMapper _fieldMapper;
        private readonly IHeadlandGroupMapper _headlandGroupMapper;

        public BoundaryMapper() : this(new SpatialItemMapper(), new BoundaryAttributeMapper(), new ClientMapper(), new FarmMapper(), new FieldMapper(), new HeadlandGroupMapper())
        {
        }

        public BoundaryMapper(ISpatialItemMapper spatialItemMapper, IBoundaryAttributeMapper boundaryAttributeMapper, IClientMapper clientMapper, IFarmMapper farmMapper, IFieldMapper fieldMapper, IHeadlandGroupMapper headlandGroupMapper)
        {
            _spatialItemMapper = spatialItemMapper;
            _boundaryAttributeMapper = boundaryAttributeMapper;
            _clientMapper = clientMapper;
            _farmMapper = farmMapper;
            _fieldMapper = fieldMapper;
            _headlandGroupMapper = headlandGroupMapper;
        }

        public List<Boundary> Map(List<ODM.Boundary> boundaries)
        {
            // A null list gives an empty list. Otherwise each boundary is mapped in input order.
            return boundaries == null ? new List<Boundary>() : boundaries.Select(Map).ToList();
        }

        public Boundary Map(ODM.Boundary boundary)
        {
            var mapped = _spatialItemMapper.Map<ODM.Boundary, Boundary>(boundary);
            mapped.BoundaryType = MapBoundaryType(boundary.BoundaryType);
            mapped.BoundaryAttributes = _boundaryAttributeMapper.Map(boundary.BoundaryAttributes);
            mapped.TaggedEntity = MapTaggeEntity(boundary.TaggedEntity);
            mapped.HeadlandGroups = _headlandGroupMapper.Map(boundary.HeadlandGroups);
            return mapped;
        }

        /// <summary>
        /// Converts between the two enums by member name, not by numeric value. If the setup
        /// value's name has a counterpart in BoundaryType, that member is returned. If parsing
        /// fails, TryParse leaves the result at the default BoundaryType value, so no exception
        /// reaches the caller.
        /// </summary>
        private BoundaryType MapBoundaryType(ODM.BoundaryType boundaryType)
        {
            BoundaryType result;
            Enum.TryParse(boundaryType.ToString(), out result);
            return result;
        }

        /// <summary>
        /// Checks Field first, then Farm, then Client, and returns the first match mapped by its
        /// own mapper. A null entity or any other type gives null.
        /// </summary>
        private UniqueEntity MapTaggeEntity(ODM.UniqueEntity entity)
        {
            var field = entity as ODM.Field;
            if (field != null) return _fieldMapper.Map(field);

            var farm = entity as ODM.Farm;
            if (farm != null) return _farmMapper.Map(farm);

            var client = entity as ODM.Client;
            return client != null ? _clientMapper.Map(client) : null;
        }
    }
}
