/*
 * Converts ADAPT AB guidance lines into the framework's ABLine objects, one per input line. For
 * each line it finds the guidance group that lists the line. It then finds the catalog field that
 * lists that group, and tags the result with the matching entry from the already-converted field
 * list, so fields must be mapped before AB lines. The A and B points are converted and projected
 * to UTM to derive the slope. Heading, shift components, bounding box and signal type go through
 * shared helpers and the injected collaborators.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using AgGateway.ADAPT.ApplicationDataModel.MITEVEX;
using AgGateway.ADAPT.ApplicationDataModel.Guidance;
using RallaRia.CommonDataFramework.AdaptMapper.Extensions;
using RallaRia.CommonDataFramework.AdaptMapper.Import.Converters;
using RallaRia.CommonDataFramework.ObjectModel.Setup;
using RallaRia.CommonDataFramework.ObjectModel.Setup.Gis;
using RallaRia.CommonDataFramework.ObjectModel.Utilities.Spatial;
using RallaRia.Representation.RepresentationSystem;

namespace RallaRia.CommonDataFramework.AdaptMapper.Import.Mappers
{
    public class AbLineMapper : IAbLineMapper
    {
        private readonly IMbrMapper _mbrMapper;
        private readonly ISignalTypeConverter _signalTypeConverter;
        private readonly IHeadingCalculator _headingCalculator;

        /// <summary>
        /// Wires up default collaborators; the other constructor lets callers inject their own.
        /// </summary>
        public AbLineMapper()
            : this(new MbrMapper(), new SignalTypeConverter(), new HeadingCalculator())
        {
        }

        public AbLineMapper(IMbrMapper mbrMapper, ISignalTypeConverter signalTypeConverter, IHeadingCalculator headingCalculator)
        {
            _mbrMapper = mbrMapper;
            _signalTypeConverter = signalTypeConverter;
            _headingCalculator = headingCalculator;
        }

        public List<ABLine> Map(List<AbLine> adaptAbLines, Catalog catalog, List<Field> fields)
        {
            // A null input yields an empty list rather than null.
            if (adaptAbLines == null)
            {
                return new List<ABLine>();
            }

            return adaptAbLines.Select(l => Map(l, catalog, fields)).ToList();
        }

        public ABLine Map(AbLine adaptAbLine, Catalog catalog, List<Field> fields)
        {
            // If the catalog has no guidance groups, or no group lists this line's reference id,
            // the line is left untagged.
            var guidanceGroup = catalog.GuidanceGroups != null
                ? catalog.GuidanceGroups.FirstOrDefault(gg => gg.GuidancePatternIds.Contains(adaptAbLine.Id.ReferenceId))
                : null;

            // Catalog fields with no guidance group ids are skipped before matching, and the first
            // field listing the group wins.
            var associatedField = guidanceGroup != null && catalog.Fields != null
                ? catalog.Fields.Where(x => x.GuidanceGroupIds != null).FirstOrDefault(f => f.GuidanceGroupIds.Contains(guidanceGroup.Id.ReferenceId))
                : null;


            var apoint = adaptAbLine.A.ToCdfPoint();
            var bpoint = adaptAbLine.B.ToCdfPoint();

            var aPointUtm = apoint.ToUtmPoint();
            var bpointUtm = bpoint.ToUtmPoint();

            // Slope is rise over run in UTM coordinates, e.g. A at easting 100, northing 200 and B
            // at easting 110, northing 230 give 30 / 10 = 3.
            var slope = (bpointUtm.Northing - aPointUtm.Northing) / (bpointUtm.Easting - aPointUtm.Easting);

            return new ABLine
            {
                Id = adaptAbLine.Id.FindRallaRiaId(),
                Active = true,
                APoint = apoint,
                BPoint = bpoint,
                EastShiftComponent = SharedGuidanceMappers.GetEastShiftComponent(adaptAbLine.EastShiftComponent),
                Heading = SharedGuidanceMappers.GetHeading(_headingCalculator, adaptAbLine.Heading, adaptAbLine.A, adaptAbLine.B, RepresentationInstanceList.vrABLineHeading),
                LastModified = DateTime.Now,
                Mbr = _mbrMapper.Map(adaptAbLine.BoundingPolygon),
                Name = adaptAbLine.Description,
                NorthShiftComponent = SharedGuidanceMappers.GetNorthShiftComponent(adaptAbLine.NorthShiftComponent),
                SaveMethod = new DefinedTypeValue(RepresentationInstanceList.dtABLineSaveMethod, DefinedTypeEnumerationInstanceList.dtiABLineMethodBPoint),
                SignalType = SharedGuidanceMappers.GetSignalType(_signalTypeConverter, adaptAbLine.GpsSource),
                TaggedEntity = associatedField != null ? fields.FirstOrDefault(f => f.Id == associatedField.Id.FindRallaRiaId()) : null,
                Slope = slope
            };
        }
    }
}
