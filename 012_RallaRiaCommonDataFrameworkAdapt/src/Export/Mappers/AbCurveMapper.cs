/*
 * Exports guidance curves into the catalog in three ways. A setup AB curve becomes one pattern,
 * found again by id if already present. A curved tracked line gives one pattern for the whole
 * line, and the third overload gives one pattern per geometry. All three start from CreateAbCurve
 * for the shared fields, then add their own shape before adding the pattern to the catalog. Only
 * the AB curve overload checks for null input or an existing pattern, and the per-geometry
 * overload adds no unique id.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using AgGateway.ADAPT.ApplicationDataModel.MITEVEX;
using AgGateway.ADAPT.ApplicationDataModel.Guidance;
using AgGateway.ADAPT.ApplicationDataModel.Logistics;
using AgGateway.ADAPT.ApplicationDataModel.Shapes;
using RallaRia.CommonDataFramework.AdaptMapper.Export.Converters;
using RallaRia.CommonDataFramework.AdaptMapper.Extensions;
using RallaRia.Representation.RepresentationSystem;
using CdfPoint = RallaRia.CommonDataFramework.ObjectModel.Setup.Point;
using Point = AgGateway.ADAPT.ApplicationDataModel.Shapes.Point;

namespace RallaRia.CommonDataFramework.AdaptMapper.Export.Mappers
{
    /// <summary>
    /// Maps setup AB curves and curved tracked lines into catalog AB curves. An AB curve's shape
    /// holds one line string per geometry, with the A point first and the B point last, as the
    /// import reads them back.
    /// </summary>
    public class AbCurveMapper : IAbCurveMapper
    {
        private readonly IUniqueIdMapper _uniqueIdMapper;
        private readonly IBoundingPolygonMapper _boundingPolygonMapper;
        private readonly IGpsSourceTypeConverter _gpsSourceTypeConverter;
        private readonly IPointMapper _pointMapper;

        /// <summary>
        /// Wires in the default concrete mappers, including the point mapper.
        /// </summary>
        public AbCurveMapper()
            : this(new UniqueIdMapper(), new BoundingPolygonMapper(), new GpsSourceTypeConverter(), new PointMapper())
        {
        }

        public AbCurveMapper(IUniqueIdMapper uniqueIdMapper, IBoundingPolygonMapper boundingPolygonMapper,
            IGpsSourceTypeConverter gpsSourceTypeConverter, IPointMapper pointMapper)
        {
            _uniqueIdMapper = uniqueIdMapper;
            _boundingPolygonMapper = boundingPolygonMapper;
            _gpsSourceTypeConverter = gpsSourceTypeConverter;
            _pointMapper = pointMapper;
        }

        public AbCurve Map(ObjectModel.Setup.ABCurve cdfAbCurve, Catalog catalog)
        {
            if (cdfAbCurve == null)
            {
                return null;
            }

            // As with AB lines, two patterns with the same id make SingleOrDefault throw, and a
            // match of another pattern type returns null.
            var existingGuidancePattern = catalog.GuidancePatterns.SingleOrDefault(x => x.Id.FindRallaRiaId() == cdfAbCurve.Id);
            if (existingGuidancePattern != null)
            {
                return existingGuidancePattern as AbCurve;
            }

            // A null geometry collection counts as empty; geometries whose shape is not a
            // MultiPoint are dropped, and each remaining one lends its id to its line string.
            var lineStrings = (cdfAbCurve.GeometryCollection ?? new List<ObjectModel.Setup.Geometry>())
                .Select(g => g.Shape as ObjectModel.Setup.MultiPoint)
                .Where(m => m != null)
                .Select(m => new LineString {Id = m.Id, Points = _pointMapper.Map(m.Points)})
                .ToList();
            // With no usable geometry, one empty line string is added so the A and B points still
            // have a line string to go into.
            if (!lineStrings.Any())
            {
                lineStrings.Add(new LineString());
            }
            // A goes before the first line string's points and B after the last one's; with two
            // geometries of three points each, the first holds A plus three points and the second
            // holds three points plus B.
            if (cdfAbCurve.APoint != null)
            {
                lineStrings.First().Points.Insert(0, cdfAbCurve.APoint.ToAdaptPoint());
            }
            if (cdfAbCurve.BPoint != null)
            {
                lineStrings.Last().Points.Add(cdfAbCurve.BPoint.ToAdaptPoint());
            }

            var abCurve = CreateAbCurve(cdfAbCurve.Name, cdfAbCurve.Mbr, cdfAbCurve.SignalType, cdfAbCurve.EastShiftComponent, cdfAbCurve.NorthShiftComponent);
            // Unlike an AB line, a missing heading stays null here.
            abCurve.Heading = ABLineMapper.GetValue(cdfAbCurve.Heading, "arcdeg");
            abCurve.NumberOfSegments = cdfAbCurve.NumberOfSegments;
            abCurve.Shape = lineStrings;
            abCurve.Id.UniqueIds.Add(_uniqueIdMapper.Map<Guid>(cdfAbCurve.Id));

            catalog.AddToCollection(abCurve, null);
            return abCurve;
        }

        /// <summary>
        /// The whole line's pattern has one line string holding the reference point, when the line
        /// has one. Each call adds a new pattern.
        /// </summary>
        public AbCurve Map(ObjectModel.Setup.CurvedTrackedLine curvedTrackedLine, Catalog catalog)
        {
            // No catalog lookup is made, and no heading or segment count is set for the whole
            // line.
            var abCurve = CreateAbCurve(curvedTrackedLine.Name, curvedTrackedLine.Mbr, curvedTrackedLine.SignalType,
                curvedTrackedLine.EastShiftComponent, curvedTrackedLine.NorthShiftComponent);
            // The reference point is added only when both coordinates are present; longitude is
            // passed as the first point argument and latitude as the second, both in degrees.
            if (curvedTrackedLine.ReferenceLatitude != null && curvedTrackedLine.ReferenceLongitude != null)
            {
                var referencePoint = new CdfPoint(ABLineMapper.GetValue(curvedTrackedLine.ReferenceLongitude, "arcdeg").Value,
                    ABLineMapper.GetValue(curvedTrackedLine.ReferenceLatitude, "arcdeg").Value);
                abCurve.Shape.Add(new LineString {Points = new List<Point> {referencePoint.ToAdaptPoint()}});
            }
            abCurve.Id.UniqueIds.Add(_uniqueIdMapper.Map<Guid>(curvedTrackedLine.Id));

            catalog.AddToCollection(abCurve, null);
            return abCurve;
        }

        /// <summary>
        /// The geometry's signal type wins over the line's; a null geometry yields one empty line
        /// string with no id.
        /// </summary>
        public AbCurve Map(ObjectModel.Setup.MultiPoint multiPoint, ObjectModel.Setup.CurvedTrackedLine curvedTrackedLine, Catalog catalog)
        {
            var abCurve = CreateAbCurve(curvedTrackedLine.Name, curvedTrackedLine.Mbr, multiPoint?.SignalType ?? curvedTrackedLine.SignalType,
                curvedTrackedLine.EastShiftComponent, curvedTrackedLine.NorthShiftComponent);
            abCurve.Shape.Add(new LineString
            {
                Id = multiPoint?.Id,
                Points = multiPoint != null ? _pointMapper.Map(multiPoint.Points) : new List<Point>()
            });

            catalog.AddToCollection(abCurve, null);
            return abCurve;
        }

        /// <summary>
        /// Fills the fields the three Map overloads share. The bounding polygon is null when the
        /// rectangle is null or lacks a side, and each caller adds the shape itself.
        /// </summary>
        private AbCurve CreateAbCurve(string description, ObjectModel.Setup.MBR mbr, DefinedTypeValue signalType,
            VariableNumber eastShiftComponent, VariableNumber northShiftComponent)
        {
            return new AbCurve
            {
                Description = description,
                EastShiftComponent = ABLineMapper.GetValue(eastShiftComponent, "m"),
                NorthShiftComponent = ABLineMapper.GetValue(northShiftComponent, "m"),
                BoundingPolygon = _boundingPolygonMapper.MapMultiPolygon(mbr),
                GpsSource = new GpsSource {SourceType = _gpsSourceTypeConverter.Convert(signalType)},
                GuidancePatternType = GuidancePatternTypeEnum.AbCurve,
                Extension = GuidanceExtensionEnum.None,
                PropagationDirection = PropagationDirectionEnum.RightOnly,
                OriginalEpsgCode = "WGS84"
            };
        }
    }
}
