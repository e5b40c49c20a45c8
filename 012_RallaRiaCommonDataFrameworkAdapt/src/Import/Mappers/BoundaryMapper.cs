/*
 * Converts ADAPT field boundaries into framework Boundary objects of the field-boundary type. Each
 * boundary looks up its owning field in the catalog by reference id. It hands headlands, interior
 * attributes, geometry, bounding box, field tag and signal type to the injected mappers and
 * converter, and reads its last-modified value from the boundary's time scopes. Headlands feed
 * both the headland groups and the boundary attributes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using AgGateway.ADAPT.ApplicationDataModel.MITEVEX;
using AgGateway.ADAPT.ApplicationDataModel.FieldBoundaries;
using AgGateway.ADAPT.ApplicationDataModel.Logistics;
using RallaRia.CommonDataFramework.AdaptMapper.Extensions;
using RallaRia.CommonDataFramework.AdaptMapper.Import.Converters;
using RallaRia.CommonDataFramework.ObjectModel.Setup;
using RallaRia.Representation.RepresentationSystem;

namespace RallaRia.CommonDataFramework.AdaptMapper.Import.Mappers
{
    public class BoundaryMapper : IBoundaryMapper
    {
        private readonly IFieldMapper _fieldMapper;
        private readonly IHeadlandGroupMapper _headlandGroupMapper;
        private readonly IBoundaryAttributeMapper _boundaryAttributeMapper;
        private readonly IGeometryMapper _geometryMapper;
        private readonly IMbrMapper _mbrMapper;
        private readonly ISignalTypeConverter _signalTypeConverter;

        /// <summary>
        /// Builds default collaborators; the other constructor accepts injected ones for
        /// substitution.
        /// </summary>
        public BoundaryMapper()
            : this(new FieldMapper(), new HeadlandGroupMapper(), new BoundaryAttributeMapper(), new GeometryMapper(), new MbrMapper(), new SignalTypeConverter())
        {
        }

        public BoundaryMapper(IFieldMapper fieldMapper, IHeadlandGroupMapper headlandGroupMapper, IBoundaryAttributeMapper boundaryAttributeMapper, IGeometryMapper geometryMapper, IMbrMapper mbrMapper, ISignalTypeConverter signalTypeConverter)
        {
            _fieldMapper = fieldMapper;
            _headlandGroupMapper = headlandGroupMapper;
            _boundaryAttributeMapper = boundaryAttributeMapper;
            _geometryMapper = geometryMapper;
            _mbrMapper = mbrMapper;
            _signalTypeConverter = signalTypeConverter;
        }

        public List<Boundary> Map(Catalog catalog, List<FieldBoundary> fieldBoundaries)
        {
            if (fieldBoundaries == null)
            {
                // Unlike the AB line mapper, a null input yields null, not an empty list.
                return null;
            }

            return fieldBoundaries.Select(x => Map(catalog, x)).ToList();
        }

        private Boundary Map(Catalog catalog, FieldBoundary fieldBoundary)
        {
            // SingleOrDefault throws if two catalog fields share the reference id; with no match,
            // null is passed on to the field mapper.
            var tableField = catalog.Fields.SingleOrDefault(x => x.Id.ReferenceId == fieldBoundary.FieldId);
            var timeScopes = fieldBoundary.TimeScopes;
            var boundary = new Boundary
            {
                Id = fieldBoundary.Id.FindRallaRiaId(),
                Name = fieldBoundary.Description,
                HeadlandGroups = _headlandGroupMapper.Map(fieldBoundary.Headlands),
                Active = true,
                LastModified = timeScopes.GetLastModified(),
                TaggedEntity = _fieldMapper.Map(catalog, tableField),
                GeometryCollection = _geometryMapper.Map(fieldBoundary.SpatialData, fieldBoundary.GpsSource),
                BoundaryAttributes = _boundaryAttributeMapper.Map(fieldBoundary.InteriorBoundaryAttributes, fieldBoundary.Headlands),
                BoundaryType = BoundaryType.FieldBoundary,
                Mbr = _mbrMapper.Map(fieldBoundary.SpatialData),
                SignalType = GetSignalType(fieldBoundary)
            };

            return boundary;
        }

        private DefinedTypeValue GetSignalType(FieldBoundary fieldBoundary)
        {
            // A missing GPS source is converted as Unknown, so every boundary gets a signal type
            // from the converter.
            return fieldBoundary.GpsSource != null ? _signalTypeConverter.Convert(fieldBoundary.GpsSource.SourceType) : _signalTypeConverter.Convert(GpsSourceEnum.Unknown);
        }
    }
}
