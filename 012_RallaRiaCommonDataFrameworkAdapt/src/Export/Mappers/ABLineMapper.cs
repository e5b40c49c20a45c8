/*
 * Exports a setup AB line as a catalog AB line pattern. A null line gives null, and a pattern
 * already in the catalog with the same id is returned as is. Otherwise a new AbLine is built,
 * tagged with the line's id as a Guid unique id, and added to the catalog so the next call finds
 * it. GetValue converts a VariableNumber to a named unit; AbCurveMapper also calls it for its
 * shifts, headings and reference coordinates.
 */
using System;
using System.Linq;
using AgGateway.ADAPT.ApplicationDataModel.MITEVEX;
using AgGateway.ADAPT.ApplicationDataModel.Guidance;
using AgGateway.ADAPT.ApplicationDataModel.Logistics;
using RallaRia.CommonDataFramework.AdaptMapper.Export.Converters;
using RallaRia.CommonDataFramework.AdaptMapper.Extensions;
using RallaRia.Representation.RepresentationSystem;
using RallaRia.Representation.UnitSystem;

namespace RallaRia.CommonDataFramework.AdaptMapper.Export.Mappers
{
    /// <summary>
    /// Maps a setup AB line into a catalog AB line, reusing the catalog pattern that already carries
    /// the line's id. Shifts are written in metres and the heading in degrees.
    /// </summary>
    public class ABLineMapper : IABLineMapper
    {
        private readonly IUniqueIdMapper _uniqueIdMapper;
        private readonly IBoundingPolygonMapper _boundingPolygonMapper;
        private readonly IGpsSourceTypeConverter _gpsSourceTypeConverter;

        /// <summary>
        /// Wires in the default concrete mappers; the other constructor takes substitutes.
        /// </summary>
        public ABLineMapper()
            : this(new UniqueIdMapper(), new BoundingPolygonMapper(), new GpsSourceTypeConverter())
        {
        }

        public ABLineMapper(IUniqueIdMapper uniqueIdMapper, IBoundingPolygonMapper boundingPolygonMapper, IGpsSourceTypeConverter gpsSourceTypeConverter)
        {
            _uniqueIdMapper = uniqueIdMapper;
            _boundingPolygonMapper = boundingPolygonMapper;
            _gpsSourceTypeConverter = gpsSourceTypeConverter;
        }

        public AbLine Map(ObjectModel.Setup.ABLine cdfAbLine, Catalog catalog)
        {
            if (cdfAbLine == null)
            {
                return null;
            }

            // SingleOrDefault throws InvalidOperationException if two catalog patterns resolve to
            // the same id.
            var existingGuidancePattern = catalog.GuidancePatterns.SingleOrDefault(x => x.Id.FindRallaRiaId() == cdfAbLine.Id);
            if (existingGuidancePattern != null)
            {
                // If the matching pattern is not an AbLine, the cast yields null and no new line
                // is built.
                return existingGuidancePattern as AbLine;
            }

            // Missing A or B points stay null, and a missing heading becomes 0.
            var abLine = new AbLine
            {
                Description = cdfAbLine.Name,
                A = cdfAbLine.APoint != null ? cdfAbLine.APoint.ToAdaptPoint() : null,
                B = cdfAbLine.BPoint != null ? cdfAbLine.BPoint.ToAdaptPoint() : null,
                EastShiftComponent = GetValue(cdfAbLine.EastShiftComponent, "m"),
                NorthShiftComponent = GetValue(cdfAbLine.NorthShiftComponent, "m"),
                Heading = GetValue(cdfAbLine.Heading, "arcdeg") ?? 0,
                BoundingPolygon = _boundingPolygonMapper.MapMultiPolygon(cdfAbLine.Mbr),
                GpsSource = new GpsSource {SourceType = _gpsSourceTypeConverter.Convert(cdfAbLine.SignalType)},
                GuidancePatternType = GuidancePatternTypeEnum.AbLine,
                Extension = GuidanceExtensionEnum.None,
                PropagationDirection = PropagationDirectionEnum.RightOnly,
                OriginalEpsgCode = "WGS84"
            };
            // The line's id is stored as a Guid unique id on the pattern's Id, the same Id the
            // lookup above reads through FindRallaRiaId.
            abLine.Id.UniqueIds.Add(_uniqueIdMapper.Map<Guid>(cdfAbLine.Id));

            catalog.AddToCollection(abLine, null);
            return abLine;
        }

        /// <summary>
        /// A missing number gives null; otherwise the value is converted to the named unit.
        /// </summary>
        internal static double? GetValue(VariableNumber variableNumber, string unitOfMeasure)
        {
            if (variableNumber == null)
            {
                return null;
            }

            // SetTarget changes the passed number's target unit, so the caller's object keeps the
            // new target; for example, a shift held as 250 cm returns 2.5 once the target is m.
            variableNumber.SetTarget(UnitSystemManager.Instance.UnitOfMeasures[unitOfMeasure]);
            return variableNumber.TargetValue;
        }
    }
}
