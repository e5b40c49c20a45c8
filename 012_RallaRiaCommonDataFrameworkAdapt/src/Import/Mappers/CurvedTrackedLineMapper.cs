/*
 * Builds curved tracked lines from ADAPT guidance groups. For each group, the AB curves it
 * references are collected from the catalog. The first curve supplies the reference latitude and
 * longitude and the east and north shift components, and only the remaining curves become the
 * line's geometry collection. The group's bounding polygon becomes the minimum bounding rectangle.
 * The field tag is resolved through the catalog field that lists the group and is then matched by
 * id in the caller's converted fields.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using AgGateway.ADAPT.ApplicationDataModel.MITEVEX;
using AgGateway.ADAPT.ApplicationDataModel.Guidance;
using RallaRia.CommonDataFramework.AdaptMapper.Extensions;
using RallaRia.CommonDataFramework.AdaptMapper.Import.Converters;
using RallaRia.CommonDataFramework.ObjectModel.Setup;
using RallaRia.Representation.RepresentationSystem;
using RallaRia.Representation.UnitSystem;

namespace RallaRia.CommonDataFramework.AdaptMapper.Import.Mappers
{
    public class CurvedTrackedLineMapper : ICurvedTrackedLineMapper
    {
        private readonly IMbrMapper _mbrMapper;
        private readonly IGeometryMapper _geometryMapper;

        public CurvedTrackedLineMapper() : this(new MbrMapper(), new GeometryMapper())
        {
        }

        public CurvedTrackedLineMapper(IMbrMapper mbrMapper, IGeometryMapper geometryMapper)
        {
            _mbrMapper = mbrMapper;
            _geometryMapper = geometryMapper;
        }

        public List<CurvedTrackedLine> Map(List<GuidanceGroup> guidanceGroup, Catalog catalog, List<Field> fields)
        {
            // Groups without curves map to null, and these are filtered out, so the result can be
            // shorter than the input list.
            return guidanceGroup.Select(x => Map(x, catalog, fields)).Where(x => x != null).ToList();
        }

        private CurvedTrackedLine Map(GuidanceGroup guidanceGroup, Catalog catalog, IEnumerable<Field> fields)
        {
            // Curves keep catalog order, not the group's id order. With pattern ids [7, 3] and
            // catalog patterns ordered 3 then 7, curve 3 counts as the first.
            var abCurves = catalog.GuidancePatterns.Where(x => guidanceGroup.GuidancePatternIds.Contains(x.Id.ReferenceId)).OfType<AbCurve>().ToList();

            // A group with no AB curve yields no tracked line. The first curve supplies the reference
            // point, the shift components and the signal source.
            var firstAbCurve = abCurves.FirstOrDefault();
            if (firstAbCurve == null)
            {
                return null;
            }

            var lineStringOfFirstShape = firstAbCurve.Shape != null ? firstAbCurve.Shape.FirstOrDefault() : null;
            // First throws if a line string has an empty point list. A missing shape or point list
            // leaves the reference point null, and then both reference coordinates are null.
            var referencePoint = lineStringOfFirstShape != null && lineStringOfFirstShape.Points != null ? lineStringOfFirstShape.Points.First() : null;
            // Removing the first curve after it has been read keeps it out of the geometry passed
            // to the geometry mapper.
            abCurves.RemoveAt(0);

            var associatedField = catalog.Fields != null
                ? catalog.Fields.Where(x => x.GuidanceGroupIds != null).FirstOrDefault(f => f.GuidanceGroupIds.Contains(guidanceGroup.Id.ReferenceId))
                : null;

            var remainingCurveGeometries = _geometryMapper.Map(abCurves);

            var curvedTrackedLine = new CurvedTrackedLine
            {
                Id = guidanceGroup.Id.FindRallaRiaId(),
                Name = guidanceGroup.Description,
                EastShiftComponent = new VariableNumber(RepresentationInstanceList.vrEastShiftComponent, UnitSystemManager.Instance.UnitOfMeasures["m"], firstAbCurve.EastShiftComponent.GetValueOrDefault()),
                NorthShiftComponent = new VariableNumber(RepresentationInstanceList.vrNorthShiftComponent, UnitSystemManager.Instance.UnitOfMeasures["m"], firstAbCurve.NorthShiftComponent.GetValueOrDefault()),
                Mbr = _mbrMapper.Map(guidanceGroup.BoundingPolygon),
                GeometryCollection = remainingCurveGeometries,
                TaggedEntity = associatedField != null ? fields.FirstOrDefault(f => f.Id == associatedField.Id.FindRallaRiaId()) : null,
                ReferenceLatitude = referencePoint != null ? new VariableNumber(RepresentationInstanceList.vrLatitude, UnitSystemManager.Instance.UnitOfMeasures["arcdeg"], referencePoint.Y) : null,
                ReferenceLongitude = referencePoint != null ? new VariableNumber(RepresentationInstanceList.vrLongitude, UnitSystemManager.Instance.UnitOfMeasures["arcdeg"], referencePoint.X) : null,
                SignalType = firstAbCurve.GpsSource != null ? new SignalTypeConverter().Convert(firstAbCurve.GpsSource.SourceType) : null
            };

            return curvedTrackedLine;
        }
    }
}
