/*
 * Sorts the catalog's guidance patterns by type into AB lines, AB curves, center-pivot circle
 * tracks and curved tracked lines, and maps each group with its own mapper. Any guidance group
 * holding more than one pattern id is treated as a curved tracked line. Its pattern ids are then
 * kept out of the AB curve list, so a curve in such a group is not also mapped as a standalone AB
 * curve. When the catalog has no guidance patterns, the sub-mappers receive null lists.
 */
using System.Collections.Generic;
using System.Linq;
using AgGateway.ADAPT.ApplicationDataModel.MITEVEX;
using AgGateway.ADAPT.ApplicationDataModel.Guidance;
using RallaRia.CommonDataFramework.ObjectModel.Setup;
using RallaRia.CommonDataFramework.ObjectModel.Utilities;

namespace RallaRia.CommonDataFramework.AdaptMapper.Import.Mappers
{
    public class GuidanceMapper : IGuidanceMapper
    {
        private readonly IAbCurveMapper _abCurveMapper;
        private readonly IAbLineMapper _abLineMapper;
        private readonly ICurvedTrackedLineMapper _curvedTrackedLineMapper;
        private readonly ICircleTrackMapper _circleTrackMapper;

        public GuidanceMapper()
            : this(new AbCurveMapper(), new AbLineMapper(), new CurvedTrackedLineMapper(), new CircleTrackMapper())
        {
        }

        public GuidanceMapper(IAbCurveMapper abCurveMapper, IAbLineMapper abLineMapper,
            ICurvedTrackedLineMapper curvedTrackedLineMapper, ICircleTrackMapper circleTrackMapper)
        {
            _abCurveMapper = abCurveMapper;
            _abLineMapper = abLineMapper;
            _curvedTrackedLineMapper = curvedTrackedLineMapper;
            _circleTrackMapper = circleTrackMapper;
        }

        public Guidance Map(Catalog catalog, List<Field> fields)
        {
            // Starts empty so that the Contains check in the AB curve filter works when the
            // catalog has no guidance groups.
            var curvedTrackGuidancePatternIds = new List<int>();
            // Stays null when GuidanceGroups is null, and that null is stored directly in
            // CurvedTrackedLines.
            List<CurvedTrackedLine> curvedTrackedLines = null;
            if (catalog.GuidanceGroups != null)
            {
                // A group with a single pattern id is not a curved track. Its pattern is mapped
                // only through its own type below.
                var curvedTrackGuidanceGroup =
                    catalog.GuidanceGroups.Where(x => x.GuidancePatternIds.Count > 1).ToList();
                curvedTrackedLines = _curvedTrackedLineMapper.Map(curvedTrackGuidanceGroup, catalog, fields);
                curvedTrackGuidancePatternIds = curvedTrackGuidanceGroup.SelectMany(y => y.GuidancePatternIds).ToList();
            }

            var abLines = catalog.GuidancePatterns != null ? catalog.GuidancePatterns.OfType<AbLine>().ToList() : null;
            // Only AB curves are filtered by group membership; AB lines and center pivots in
            // multi-pattern groups are still mapped on their own.
            var abCurves = catalog.GuidancePatterns != null ? catalog.GuidancePatterns.OfType<AbCurve>().Where(x => !curvedTrackGuidancePatternIds.Contains(x.Id.ReferenceId)).ToList() : null;
            var circleTrackPatterns = catalog.GuidancePatterns != null ? catalog.GuidancePatterns.OfType<CenterPivot>().ToList() : null;
            return new Guidance
            {
                AbCurves = _abCurveMapper.Map(abCurves, catalog, fields),
                ABLines = _abLineMapper.Map(abLines, catalog, fields),
                CurvedTrackedLines = curvedTrackedLines,
                CircleTracks =_circleTrackMapper.Map(circleTrackPatterns, catalog, fields)
            };
        }
    }
}
