/*
 * Converts ADAPT AB curves into framework ABCurve objects. Each curve is tagged with a field found
 * in two steps: the first catalog guidance group that lists the curve's id, then the first catalog
 * field that lists that group. The match is resolved against the framework fields passed in, by
 * framework id. The curve's overall first point becomes the A point and its overall last point the
 * B point. Its line strings become multipoint geometries with those two end points removed. The
 * bounding rectangle, signal type and heading come from the injected mapper, converter and
 * calculator. The heading is taken through the shared guidance helper from the input heading and
 * the A and B points.
 */
using AgGateway.ADAPT.ApplicationDataModel.MITEVEX;
using AgGateway.ADAPT.ApplicationDataModel.Guidance;
using AgGateway.ADAPT.ApplicationDataModel.Logistics;
using AgGateway.ADAPT.ApplicationDataModel.Shapes;
using RallaRia.CommonDataFramework.AdaptMapper.Extensions;
using RallaRia.CommonDataFramework.AdaptMapper.Import.Converters;
using RallaRia.CommonDataFramework.ObjectModel.Setup;
using RallaRia.CommonDataFramework.ObjectModel.Utilities.Spatial;
using System;
using System.Collections.Generic;
using System.Linq;
using MultiPoint = RallaRia.CommonDataFramework.ObjectModel.Setup.MultiPoint;
using Field = RallaRia.CommonDataFramework.ObjectModel.Setup.Field;
using Point = AgGateway.ADAPT.ApplicationDataModel.Shapes.Point;
using LineString = AgGateway.ADAPT.ApplicationDataModel.Shapes.LineString;

namespace RallaRia.CommonDataFramework.AdaptMapper.Import.Mappers
{
    public class AbCurveMapper : IAbCurveMapper
    {
        private readonly IHeadingCalculator _headingCalculator;
        private readonly IMbrMapper _mbrMapper;
        private readonly ISignalTypeConverter _signalTypeConverter;

        public AbCurveMapper() : this(new MbrMapper(), new SignalTypeConverter(), new HeadingCalculator())
        {
        }

        public AbCurveMapper(IMbrMapper mbrMapper, ISignalTypeConverter signalTypeConverter, IHeadingCalculator headingCalculator)
        {
            _mbrMapper = mbrMapper;
            _signalTypeConverter = signalTypeConverter;
            _headingCalculator = headingCalculator;
        }

        /// <summary>
        /// A null list yields an empty list. Otherwise each curve maps to one ABCurve, in input
        /// order.
        /// </summary>
        public List<ABCurve> Map(List<AbCurve> adaptAbCurve, Catalog catalog, List<Field> fields)
        {
            return adaptAbCurve == null ? new List<ABCurve>() : adaptAbCurve.Select(c => Map(c, catalog, fields)).ToList();
        }

        public ABCurve Map(AbCurve adaptAbCurve, Catalog catalog, List<Field> fields)
        {
            // A null GuidanceGroups leaves the curve untagged. When several groups list the curve,
            // only the first is used.
            var guidanceGroup = catalog.GuidanceGroups?.FirstOrDefault(gg => gg.GuidancePatternIds.Contains(adaptAbCurve.Id.ReferenceId));
            // Fields with null GuidanceGroupIds are filtered out before Contains is called on
            // them.
            var associatedField = guidanceGroup != null && catalog.Fields != null
                ? catalog.Fields.Where(x => x.GuidanceGroupIds != null).FirstOrDefault(f => f.GuidanceGroupIds.Contains(guidanceGroup.Id.ReferenceId))
                : null;

            // LastModified is the time of mapping, not a value from the input, and Active is
            // always true. TaggedEntity stays null when the catalog field's framework id is not
            // among the fields passed in.
            var abCurve = new ABCurve
            {
                Mbr = _mbrMapper.Map(adaptAbCurve.Shape),
                Name = adaptAbCurve.Description,
                Id = adaptAbCurve.Id.FindRallaRiaId(),
                NorthShiftComponent = SharedGuidanceMappers.GetNorthShiftComponent(adaptAbCurve.NorthShiftComponent),
                EastShiftComponent = SharedGuidanceMappers.GetEastShiftComponent(adaptAbCurve.EastShiftComponent),
                Active = true,
                LastModified = DateTime.Now,
                NumberOfSegments = adaptAbCurve.NumberOfSegments,
                TaggedEntity = associatedField != null ? fields.FirstOrDefault(f => f.Id == associatedField.Id.FindRallaRiaId()) : null,
                SignalType = SharedGuidanceMappers.GetSignalType(_signalTypeConverter, adaptAbCurve.GpsSource)
            };

            // This must run after the initializer, because each geometry copies the curve's
            // SignalType.
            abCurve.GeometryCollection = MapShapeLayer(abCurve, adaptAbCurve);

            // First and Last here have no default, so this throws when no line string in the shape
            // has any points.
            var firstPoint = GetFirstPoint(adaptAbCurve);

            var lastPoint = GetLastPoint(adaptAbCurve);

            abCurve.APoint = firstPoint.ToCdfPoint();
            abCurve.BPoint = lastPoint.ToCdfPoint();
            abCurve.Heading = SharedGuidanceMappers.GetHeading(_headingCalculator, adaptAbCurve.Heading, firstPoint, lastPoint, RallaRia.Representation.RepresentationSystem.RepresentationInstanceList.vrHeading);

            return abCurve;
        }

        private static Point GetLastPoint(AbCurve adaptAbCurve)
        {
            // Trailing line strings that are null or have no points are passed over when looking
            // for the B point.
            return adaptAbCurve.Shape.Last(s => s.Points != null && s.Points.Any()).Points.Last();
        }

        private static Point GetFirstPoint(AbCurve adaptAbCurve)
        {
            return adaptAbCurve.Shape.First(s => s.Points != null && s.Points.Any()).Points.First();
        }

        private List<Geometry> MapShapeLayer(ABCurve abCurve, AbCurve adaptAbCurve)
        {
            var shapes = new List<Geometry>();

            var lineStrings = adaptAbCurve.Shape;

            // The loop uses an index because a line string's position decides which of its points
            // are trimmed.
            for (var i = 0; i < lineStrings.Count; i++)
            {
                var lineString = lineStrings[i];

                // Example: two line strings of 3 points each keep points 2–3 and points 1–2. A
                // single line string of 3 points keeps only its middle point.
                var points = ExcludeFirstAndLastPoint(lineStrings, lineString, i);

                // A line string left with no points, such as a lone two-point line, adds no
                // geometry.
                if (points.Any())
                {
                    var multiPoint = new MultiPoint
                    {
                        Id = lineString.Id,
                        Points = points.Select(p => p.ToCdfPoint()).ToList(),
                        SignalType = abCurve.SignalType
                    }.ToGeometry();

                    shapes.Add(multiPoint);
                }
            }

            return shapes;
        }

        private static IEnumerable<Point> ExcludeFirstAndLastPoint(List<LineString> shape, LineString lineString, int i)
        {
            IEnumerable<Point> points = lineString.Points ?? Enumerable.Empty<Point>();

            if (i == 0)
                points = points.Skip(1);

            // Count() is taken after any Skip. So a single four-point line becomes 3 points after
            // Skip(1), then Take(2) keeps the middle two. An empty sequence gives Take(-1), which
            // yields nothing.
            if (i == shape.Count - 1) //last one
                points = points.Take(points.Count() - 1);
            return points;
        }
    }
}
