/*
 * Converts ADAPT center-pivot guidance patterns into circle tracks. The public list method maps
 * each pivot in order. For each pivot, the catalog is searched for the first guidance group that
 * names the pivot, and then for the first catalog field that lists that group. That field's mapped
 * id picks the matching entry from the caller's already-converted fields as the tagged entity. The
 * radius comes from the pivot's center and end point, and the swath width passes through the
 * shared number mapper.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using AgGateway.ADAPT.ApplicationDataModel.MITEVEX;
using AgGateway.ADAPT.ApplicationDataModel.Guidance;
using RallaRia.CommonDataFramework.AdaptMapper.Extensions;
using RallaRia.CommonDataFramework.ObjectModel.Setup;
using RallaRia.CommonDataFramework.ObjectModel.Setup.Gis;
using RallaRia.Representation.RepresentationSystem;
using RallaRia.Representation.UnitSystem;

namespace RallaRia.CommonDataFramework.AdaptMapper.Import.Mappers
{
    public class CircleTrackMapper : ICircleTrackMapper
    {
        private readonly IVariableNumberMapper _variableNumberMapper;

        public CircleTrackMapper() : this(new VariableNumberMapper())
        {
        }

        public CircleTrackMapper(IVariableNumberMapper variableNumberMapper)
        {
            _variableNumberMapper = variableNumberMapper;
        }

        public List<CircleTrack> Map(List<CenterPivot> centerPivots, Catalog catalog, List<Field> fields)
        {
            // A null pivot list gives null rather than an empty list, while an empty list gives an
            // empty list.
            if (centerPivots == null) return null;

            return centerPivots.Select(x => Map(x, catalog, fields)).ToList();
        }

        private CircleTrack Map(CenterPivot centerPivot, Catalog catalog, IEnumerable<Field> fields)
        {
            var guidanceGroup = catalog.GuidanceGroups != null
                ? catalog.GuidanceGroups.FirstOrDefault(gg => gg.GuidancePatternIds.Contains(centerPivot.Id.ReferenceId))
                : null;
            // The field is sought only when a group was found. Catalog fields without group ids
            // are filtered out first, so Contains is never called on a null id list.
            var associatedField = guidanceGroup != null && catalog.Fields != null
                ? catalog.Fields.Where(x => x.GuidanceGroupIds != null).FirstOrDefault(f => f.GuidanceGroupIds.Contains(guidanceGroup.Id.ReferenceId))
                : null;

            var circleTrack = new CircleTrack
            {
                CenterPoint = centerPivot.Center != null ? centerPivot.Center.ToCdfPoint() : null,
                CircleEdgeRadius = new VariableNumber(RepresentationInstanceList.vrCircleEdgeRadius.DomainId, "m"),

                Id = centerPivot.Id.FindRallaRiaId(),
                LastModified = DateTime.Today,
                Name = centerPivot.Description,
                RadialHeading = new VariableNumber(RepresentationInstanceList.vrRadialHeading.DomainId, "arcdeg"),
                RadiusOffset = GetRadius(centerPivot),
                RadialShift = _variableNumberMapper.Map(centerPivot.SwathWidth),
                SaveMethod = new DefinedTypeValue(RepresentationInstanceList.dtCircleSaveMethod, DefinedTypeEnumerationInstanceList.dtiCircleMethodDriving),
                TaggedEntity = associatedField != null ? fields.FirstOrDefault(f => f.Id == associatedField.Id.FindRallaRiaId()) : null,
            };
            return circleTrack;
        }

        private VariableNumber GetRadius(CenterPivot centerPivot)
        {
            if (centerPivot.EndPoint == null || centerPivot.Center == null) return null;

            // Only the difference in easting after UTM projection is used. A center at easting
            // 500100 and an end point at 500350 give a radius of 250 m.
            var radius = Math.Abs(centerPivot.EndPoint.ToCdfPoint().ToUtmPoint().Easting -
                                  centerPivot.Center.ToCdfPoint().ToUtmPoint().Easting);
            return new VariableNumber(RepresentationInstanceList.vrRadiusOffset.DomainId, "m", radius);
        }
    }
}
