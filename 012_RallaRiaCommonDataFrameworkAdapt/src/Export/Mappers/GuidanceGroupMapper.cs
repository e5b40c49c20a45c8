/*
 * Converts a setup guidance object into a list of ADAPT guidance groups, one per AB curve, circle
 * track, AB line and non-empty curved tracked line. Each group wraps the ids of guidance patterns
 * produced by the injected pattern mappers, carries a unique id mapped from the source object's
 * id, and is added to the catalog as it is built. When the source object is tagged with a setup
 * field, the new group's reference id is also appended to the matching field already present in
 * the catalog, so fields should be exported before guidance.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using AgGateway.ADAPT.ApplicationDataModel.MITEVEX;
using AgGateway.ADAPT.ApplicationDataModel.CommonTypes;
using AgGateway.ADAPT.ApplicationDataModel.Guidance;
using AgGateway.ADAPT.ApplicationDataModel.Logistics;
using RallaRia.CommonDataFramework.AdaptMapper.Extensions;
using Field = RallaRia.CommonDataFramework.ObjectModel.Setup.Field;

namespace RallaRia.CommonDataFramework.AdaptMapper.Export.Mappers
{
    public class GuidanceGroupMapper : IGuidanceGroupMapper
    {
        private readonly IABLineMapper _abLineMapper;
        private readonly IUniqueIdMapper _uniqueIdMapper;
        private readonly IBoundingPolygonMapper _boundingPolygonMapper;
        private readonly IAbCurveMapper _abCurveMapper;
        private readonly ICenterPivotMapper _centerPivotMapper;

        /// <summary>
        /// Wires the default concrete mappers; the second constructor lets callers supply their own
        /// implementations.
        /// </summary>
        public GuidanceGroupMapper()
            :this(new ABLineMapper(), new UniqueIdMapper(), new BoundingPolygonMapper(), new AbCurveMapper(),new CenterPivotMapper())
        {
        }

        public GuidanceGroupMapper(IABLineMapper abLineMapper, IUniqueIdMapper uniqueIdMapper, IBoundingPolygonMapper boundingPolygonMapper,IAbCurveMapper abCurveMapper, ICenterPivotMapper centerPivotMapper)
        {
            _abLineMapper = abLineMapper;
            _uniqueIdMapper = uniqueIdMapper;
            _boundingPolygonMapper = boundingPolygonMapper;
            _abCurveMapper = abCurveMapper;
            _centerPivotMapper = centerPivotMapper;
        }

        /// <summary>
        /// Returns null for null input, otherwise a list that is empty when every source collection
        /// is null or empty. Groups appear in order: AB curves, circle tracks, AB lines, then
        /// curved tracked lines.
        /// </summary>
        public List<GuidanceGroup> Map(ObjectModel.Setup.Guidance guidance, Catalog catalog)
        {
            if (guidance == null)
            {
                return null;
            }

            var guidanceGroups = new List<GuidanceGroup>();
            if(guidance.AbCurves != null)
            {
                // AddRange enumerates the Select at once, so every group is created and added to
                // the catalog during this call rather than lazily.
                guidanceGroups.AddRange(guidance.AbCurves.Select(x =>
                {
                    return CreateGuidanceGroup(x, catalog);
                }));
            }

            if (guidance.CircleTracks != null)
            {
                guidanceGroups.AddRange(guidance.CircleTracks.Select(x =>
                {
                    return CreateGuidanceGroup(x, catalog);
                }));
            }

            if (guidance.ABLines != null)
            {
                guidanceGroups.AddRange(guidance.ABLines.Select(x =>
                {
                    return CreateGuidanceGroup(x, catalog);
                }));
            }

            if (guidance.CurvedTrackedLines != null)
            {
                foreach (var curvedTrackedLine in guidance.CurvedTrackedLines)
                {
                    // A curved tracked line with a null or empty geometry collection yields no
                    // group at all.
                    if (curvedTrackedLine.GeometryCollection != null && curvedTrackedLine.GeometryCollection.Count > 0)
                    {
                        guidanceGroups.Add(CreateGuidanceGroup(curvedTrackedLine, catalog));
                    }
                }
            }

            return guidanceGroups;
        }

        private GuidanceGroup CreateGuidanceGroup(ObjectModel.Setup.CurvedTrackedLine curvedTrackedLine, Catalog catalog)
        {
            // The pattern mapped from the whole line comes first in the id list; one more pattern
            // follows per geometry item, so two geometries give three pattern ids.
            var singleAbLine = _abCurveMapper.Map(curvedTrackedLine, catalog);
            var abCurveIds = new List<int>
            {
                singleAbLine.Id.ReferenceId
            };
            // Each geometry's shape is passed as a MultiPoint along with its parent line, so every
            // sub-pattern shares the line's context.
            var abLines = curvedTrackedLine.GeometryCollection.Select(x =>_abCurveMapper.Map(x.Shape as ObjectModel.Setup.MultiPoint, curvedTrackedLine, catalog));
            abCurveIds.AddRange(abLines.Select(x => x.Id.ReferenceId));

            // Unlike the other overloads, the description comes from the source line's name, not
            // from a mapped pattern.
            var newGuidGroup = new GuidanceGroup
            {
                GuidancePatternIds = abCurveIds,
                Description = curvedTrackedLine.Name,
                BoundingPolygon = _boundingPolygonMapper.MapMultiPolygon(curvedTrackedLine.Mbr)
            };
            // The group's unique id derives from the source line's id, which links the exported
            // group back to its origin.
            newGuidGroup.Id.UniqueIds.Add(_uniqueIdMapper.Map<Guid>(curvedTrackedLine.Id));

            // Uses the reference id just created by the new GuidanceGroup, so this must run after
            // construction.
            UpdateFieldWithGuidanceGroupId(newGuidGroup.Id.ReferenceId,curvedTrackedLine.TaggedEntity, catalog);

            // Adding the group to the catalog makes it visible to later lookups in the same
            // export.
            catalog.AddToCollection(newGuidGroup);

            return newGuidGroup;
        }

        private GuidanceGroup CreateGuidanceGroup(ObjectModel.Setup.ABCurve cdfAbCurve, Catalog catalog)
        {
            var abCurve = _abCurveMapper.Map(cdfAbCurve, catalog);

            // The group holds exactly one pattern id, and its description is copied from the
            // mapped curve.
            var newGuidGroup = new GuidanceGroup
            {
                GuidancePatternIds = new List<int>
                {
                    abCurve.Id.ReferenceId
                },
                Description = abCurve.Description,
                BoundingPolygon = _boundingPolygonMapper.MapMultiPolygon(cdfAbCurve.Mbr)
            };
            newGuidGroup.Id.UniqueIds.Add(_uniqueIdMapper.Map<Guid>(cdfAbCurve.Id));

            UpdateFieldWithGuidanceGroupId(newGuidGroup.Id.ReferenceId, cdfAbCurve.TaggedEntity, catalog);

            catalog.AddToCollection(newGuidGroup);

            return newGuidGroup;
        }

        private GuidanceGroup CreateGuidanceGroup(ObjectModel.Setup.ABLine cdfAbLine, Catalog catalog)
        {
            var guidancePattern = _abLineMapper.Map(cdfAbLine, catalog);

            var newGuidGroup = new GuidanceGroup
            {
                GuidancePatternIds = new List<int>
                {
                    guidancePattern.Id.ReferenceId
                },
                Description = guidancePattern.Description,
                BoundingPolygon = _boundingPolygonMapper.MapMultiPolygon(cdfAbLine.Mbr)
            };
            newGuidGroup.Id.UniqueIds.Add(_uniqueIdMapper.Map<Guid>(cdfAbLine.Id));

            UpdateFieldWithGuidanceGroupId(newGuidGroup.Id.ReferenceId, cdfAbLine.TaggedEntity, catalog);

            catalog.AddToCollection(newGuidGroup);

            return newGuidGroup;
        }

        /// <summary>
        /// Circle tracks get no bounding polygon, unlike the other three source kinds.
        /// </summary>
        private GuidanceGroup CreateGuidanceGroup(ObjectModel.Setup.CircleTrack circleTrack, Catalog catalog)
        {
            var guidancePattern = _centerPivotMapper.Map(circleTrack, catalog);

            var newGuidGroup = new GuidanceGroup
            {
                GuidancePatternIds = new List<int>
                {
                    guidancePattern.Id.ReferenceId
                },
                Description = guidancePattern.Description,
            };
            newGuidGroup.Id.UniqueIds.Add(_uniqueIdMapper.Map<Guid>(circleTrack.Id));

            UpdateFieldWithGuidanceGroupId(newGuidGroup.Id.ReferenceId, circleTrack.TaggedEntity, catalog);

            catalog.AddToCollection(newGuidGroup);

            return newGuidGroup;
        }

        /// <summary>
        /// Does nothing unless the tagged entity is a setup field that already has a matching field
        /// in the catalog.
        /// </summary>
        private void UpdateFieldWithGuidanceGroupId(int id, object taggedEntity, Catalog catalog)
        {
            var taggedField = taggedEntity as Field;
            if (taggedField == null)
            {
                return;
            }

            //a field has a reference to the a guidance group, but the guidance group does not have a reference to the field
            var adaptField = catalog.Fields.FirstOrDefault(f => f.Id.FindRallaRiaId() == taggedField.Id);
            if (adaptField == null)
            {
                return;
            }
            // The list is created lazily so a field with no guidance keeps a null collection; ids
            // are appended without checking for repeats.
            if (adaptField.GuidanceGroupIds == null)
            {
                adaptField.GuidanceGroupIds = new List<int>();
            }
            adaptField.GuidanceGroupIds.Add(id);
        }
    }
}
