/*
 * Converts framework boundaries into ADAPT field boundaries, returning the catalog's existing
 * boundary when one already carries the boundary's id. A new boundary gets its headlands, interior
 * attributes, geometry and GPS source type from the injected mappers and converter, plus one
 * modification time scope. The boundary's tagged entity, when it is a framework Field, is then
 * mapped through the field mapper. That field's ActiveBoundaryId is pointed at this boundary, and
 * the field's reference id is stored back on the boundary. Only after that is the boundary added
 * to the catalog.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using AgGateway.ADAPT.ApplicationDataModel.MITEVEX;
using AgGateway.ADAPT.ApplicationDataModel.Common;
using AgGateway.ADAPT.ApplicationDataModel.FieldBoundaries;
using AgGateway.ADAPT.ApplicationDataModel.Logistics;
using RallaRia.CommonDataFramework.AdaptMapper.Export.Converters;
using RallaRia.CommonDataFramework.AdaptMapper.Extensions;
using RallaRia.CommonDataFramework.ObjectModel.Setup;
using RallaRia.Representation.RepresentationSystem;
using Field = RallaRia.CommonDataFramework.ObjectModel.Setup.Field;

namespace RallaRia.CommonDataFramework.AdaptMapper.Export.Mappers
{
    public class FieldBoundaryMapper : IFieldBoundaryMapper
    {
        private readonly IUniqueIdMapper _uniqueIdMapper;
        private readonly IInteriorBoundaryAttributeMapper _interiorBoundaryAttributeMapper;
        private readonly ISpatialDataMapper _spatialDataMapper;
        private readonly IHeadlandMapper _headlandMapper;
        private readonly IFieldMapper _fieldMapper;
        private readonly IGpsSourceTypeConverter _gpsSourceTypeConverter;
        /// <summary>
        /// Created in the constructor rather than injected, so even the injecting constructor
        /// always uses a plain TimeScopeMapper.
        /// </summary>
        private readonly TimeScopeMapper _timeScopeMapper;

        public FieldBoundaryMapper() :
            this(new UniqueIdMapper(), new InteriorBoundaryAttributeMapper(), new SpatialDataMapper(), new HeadlandMapper(), new FieldMapper(), new GpsSourceTypeConverter())
        {
        }

        public FieldBoundaryMapper(IUniqueIdMapper uniqueIdMapper,
            IInteriorBoundaryAttributeMapper interiorBoundaryAttributeMapper,
            ISpatialDataMapper spatialDataMapper,
            IHeadlandMapper headlandMapper,
            IFieldMapper fieldMapper,
            IGpsSourceTypeConverter gpsSourceTypeConverter)
        {
            _uniqueIdMapper = uniqueIdMapper;
            _interiorBoundaryAttributeMapper = interiorBoundaryAttributeMapper;
            _spatialDataMapper = spatialDataMapper;
            _headlandMapper = headlandMapper;
            _fieldMapper = fieldMapper;
            _gpsSourceTypeConverter = gpsSourceTypeConverter;
            _timeScopeMapper = new TimeScopeMapper();
        }

        /// <summary>
        /// A null list gives null, not an empty list, and null boundaries map to null entries that
        /// stay in the result.
        /// </summary>
        public List<FieldBoundary> Map(List<Boundary> boundaries, Catalog catalog)
        {
            return boundaries?.Select(x => Map(x, catalog)).ToList();
        }

        public FieldBoundary Map(Boundary boundary, Catalog catalog)
        {
            if (boundary == null) { return null; }
            // Single throws unless exactly one catalog boundary matches the id string.
            if (catalog.FieldBoundaries.Select(x => x.Id.FindRallaRiaId()).ToList().Contains(boundary.Id))
            {
                return catalog.FieldBoundaries.Single(x => x.Id.IsMatchingId(boundary.Id.ToString()));
            }

            // The spatial reference is always recorded as "WGS84". The only time scope comes from
            // the last-modified time, with the Modification date context.
            var fieldBoundary = new FieldBoundary
            {
                Description = boundary.Name,
                Headlands = _headlandMapper.Map(boundary.HeadlandGroups),
                InteriorBoundaryAttributes = _interiorBoundaryAttributeMapper.Map(boundary.BoundaryAttributes),
                OriginalEpsgCode = "WGS84",
                SpatialData = _spatialDataMapper.Map(boundary.GeometryCollection),
                GpsSource = GetGPS(boundary.SignalType),
                TimeScopes = MapTimeScopes(boundary.LastModified, catalog)
            };

            // The unique id must be added before the field lookup. FindAndMapField receives this
            // boundary's ReferenceId and writes it into the field's ActiveBoundaryId.
            fieldBoundary.Id.UniqueIds.Add(_uniqueIdMapper.Map<Guid>(boundary.Id));
            // The as cast yields null when the tagged entity is not a framework Field, and the
            // field mapper is then called with null. With the default FieldMapper that returns
            // null, so FieldId becomes 0.
            fieldBoundary.FieldId = FindAndMapField(catalog, boundary.TaggedEntity as Field, fieldBoundary.Id.ReferenceId);

            catalog.AddToCollection(fieldBoundary, null);

            return fieldBoundary;
        }

        /// <summary>
        /// Builds a GpsSource whose only field set here is SourceType, taken from the converter's
        /// result for the signal type.
        /// </summary>
        private GpsSource GetGPS(DefinedTypeValue signalType)
        {
            var gpsSource = new GpsSource
            {
                SourceType = _gpsSourceTypeConverter.Convert(signalType),
            };

            return gpsSource;
        }

        /// <summary>
        /// Wraps the single mapped time scope in a new one-element list.
        /// </summary>
        private List<TimeScope> MapTimeScopes(DateTime lastModified, Catalog catalog)
        {
            var timeScope = _timeScopeMapper.Map(lastModified, catalog, DateContextEnum.Modification);
            return new List<TimeScope> { timeScope };
        }

        /// <summary>
        /// The field may already be in the catalog. When it is, the field mapper returns that
        /// stored instance, so its ActiveBoundaryId is overwritten with this boundary's reference
        /// id.
        /// </summary>
        private int FindAndMapField(Catalog catalog, Field field, int fieldBoundaryReferenceId)
        {
            var adaptField = _fieldMapper.Map(field, catalog);
            if (adaptField == null) { return 0; }

            adaptField.ActiveBoundaryId = fieldBoundaryReferenceId;

            return adaptField.Id.ReferenceId;
        }
    }
}
